using UnityEngine;
using TMPro;

public class AIInter_Chat : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public string[] sentences;
    public GameObject uiImage;

    private int currentSentenceIndex;
    private bool isDisplaying;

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

        // Display the first sentence
        DisplayNextSentence();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(1) && isDisplaying)
        {
            DisplayNextSentence();
        }

        // Check if the UI image is set to inactive
        if (!isDisplaying && uiImage != null && !uiImage.activeSelf)
        {
            // If the UI image is set to inactive and no dialogue is displayed, show the dialogue again from the beginning
            currentSentenceIndex = 0;
            DisplayNextSentence();
        }
    }

    private void DisplayNextSentence()
    {
        if (currentSentenceIndex < sentences.Length)
        {
            textMeshPro.text = sentences[currentSentenceIndex];
            currentSentenceIndex++;
            isDisplaying = true;
        }
        else
        {
            // Last sentence displayed, close the UI image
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
