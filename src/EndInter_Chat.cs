using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class EndInter_Chat : MonoBehaviour
{
    public TextMeshProUGUI textMeshPro;
    public string[] sentences;
    public GameObject uiImage;
    public string sceneName;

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
        // CHANGES DIALOGUE
        if (Input.GetKeyDown(KeyCode.I) && isDisplaying)
        {
            DisplayNextSentence();
        }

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
            // Last sentence displayed, load the next scene
            Debug.Log("All sentences displayed. Loading scene: " + sceneName);
            SceneManager.LoadScene(sceneName);
        }
    }
}
