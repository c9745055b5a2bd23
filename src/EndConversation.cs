using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class EndConversation : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public string[] sentences;
    public string sceneToLoad;
    private int index;
    
    [SerializeField] private AudioSource ConversationEffect;

    void Start()
    {
        ShowNextSentence();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I))
        {
            ConversationEffect.Play();
            // Example with three sentences: Start shows the first, the first two presses show the
            // other two, and the third press loads the scene.
            if (index < sentences.Length)
            {
                ShowNextSentence();
            }
            else
            {
                ChangeScene();
            }
        }
    }

    void ShowNextSentence()
    {
        textMeshPro.text = sentences[index];
        index++;
    }

    void ChangeScene()
    {
        SceneManager.LoadScene(sceneToLoad);
    }
}
