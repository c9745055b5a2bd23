/*
 * Steps through story sentences on any key, playing ConversationEffect with every press. Start
 * shows sentence 0, and presses advance while index is below sentences.Length. The press after the
 * last sentence hides uiImage1 and shows uiImage2. Every later press hides uiImage2 and shows
 * uiImage1 without changing the text.
 */
using UnityEngine;
using TMPro;

public class StoryConversations : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public GameObject uiImage1;
    public GameObject uiImage2;
    public string[] sentences;
    int index = 0;
    /// <summary>
    /// Once set it never clears, so the text does not advance again.
    /// </summary>
    private bool isLastSentence = false;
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
            if (!isLastSentence)
            {
                if (index < sentences.Length)
                {
                    ShowNextSentence();
                }
                else
                {
                    isLastSentence = true;
                    HideUIImage1();
                    UnhideUIImage2();
                }
            }
            else
            {
                HideUIImage2();
                UnhideUIImage1();
            }
        }
    }

    /// <summary>
    /// index is left pointing at the next sentence to show.
    /// </summary>
    void ShowNextSentence()
    {
        textMeshPro.text = sentences[index];
        index++;
    }

    void HideUIImage1()
    {
        uiImage1.SetActive(false);
    }

    void UnhideUIImage1()
    {
        uiImage1.SetActive(true);
    }

    void HideUIImage2()
    {
        uiImage2.SetActive(false);
    }

    void UnhideUIImage2()
    {
        uiImage2.SetActive(true);
    }
}
