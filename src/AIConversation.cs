using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class AIConversation : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public GameObject uiImage1; // on glass Must be active in inspector
    public GameObject uiImage2; // on glass Must be not-active in inspector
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
        if (Input.GetMouseButtonDown(1))
        {
            ConversationEffect.Play();
            if (isLastSentence)
            {
                HideUIImage2();
                UnhideUIImage1();
                
                return;
            }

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
