using UnityEngine;
using TMPro;

public class Conversation : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public GameObject uiImage1; // on glass MUST BE THE ONE THATS ACTIVE IN INSPECTOR
    public GameObject uiImage2; // on glass MUST BE THE ONE THATS not ACTIVE IN INSPECTOR
    public string[] sentences;
    private int index;
    private bool isLastSentence; // for whether or not two uiimages are displayed or not boolean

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
            
            if (!isLastSentence)
            {
                if (index < sentences.Length)
                {
                    ShowNextSentence();
                }
                else
                {
                    isLastSentence = true; // goes to last index = true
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
