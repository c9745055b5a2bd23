// Stand-in for the Dialogue Editor asset (DialogueEditor): a conversation component and the
// manager that makes it the current conversation; no dialogue window is shown.
using UnityEngine;

namespace DialogueEditor
{
    public class NPCConversation : MonoBehaviour
    {
    }

    public class ConversationManager : MonoBehaviour
    {
        public static ConversationManager Instance { get; private set; }

        public NPCConversation currentConversation { get; private set; }

        void Awake()
        {
            Instance = this;
        }

        public void StartConversation(NPCConversation conversation)
        {
            currentConversation = conversation;
        }
    }
}
