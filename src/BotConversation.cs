using DialogueEditor;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotConversation : MonoBehaviour
{
    [SerializeField] private NPCConversation myConversation;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    
    void Update()
    {
    }


    public void Conversation()
    {
        ConversationManager.Instance.StartConversation(myConversation);
        
    }
}
