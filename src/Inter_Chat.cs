using UnityEngine;
using TMPro;

public class Inter_Chat : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public string[] sentences;
    public GameObject uiImage; 
    private int currentSentenceIndex = 0;
    private bool isDisplaying = false;
    void Start()
    {
        if (textMeshPro == null)
        {
            Debug.LogError("TextMeshPro component not assigned!");
            return;
        }
        if (sentences == null || sentences.Length == 0)
        {
            Debug.LogError("No sentences to display!");
            return;
        }
        DisplayNextSentence();
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.I) && isDisplaying)
        {
            DisplayNextSentence();
        }
        // Runs on the frame after the dialogue ends, when uiImage is hidden. It rewinds to
        // sentence 0 so the text is ready when something shows uiImage again; with uiImage null it
        // never runs.
        if (!isDisplaying && uiImage != null && !uiImage.activeSelf)
        {
            currentSentenceIndex = 0;
            DisplayNextSentence();
        }
    }

    /// <summary>
    /// currentSentenceIndex is the next sentence to show. With 3 sentences, the fourth call finds
    /// index 3 and closes uiImage instead of writing text.
    /// </summary>
    void DisplayNextSentence()
    {
        if (currentSentenceIndex < sentences.Length)
        {
            textMeshPro.text = sentences[currentSentenceIndex];
            currentSentenceIndex++;
            isDisplaying = true;
        }
        else
        {
            Debug.Log("All sentences displayed. Closing UI image.");
            if (uiImage != null)
            {
                uiImage.SetActive(false);
            }
            else
            {
                Debug.LogWarning("UI image reference not set!");
            }
            isDisplaying = false;
        }
    }
}
