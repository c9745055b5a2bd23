/*
 * Shows sentence 0 in Start, then one more sentence per key press, playing ConversationEffect each
 * time. It loads sceneToLoad on the press after the last sentence.
 * index always holds the position of the next sentence.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class StoryEndConversation : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public string[] sentences;
    public string sceneToLoad;
    int index = 0;
    [SerializeField] private AudioSource ConversationEffect;
    void Start()
    {
        ShowNextSentence();
    }

    void Update()
    {
        if (Input.anyKeyDown)
        {
            ConversationEffect.Play();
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
