using UnityEngine;
using UnityEngine.Windows.Speech;
using UnityEngine.SceneManagement;

public class SpeechRecognition : MonoBehaviour
{
    private KeywordRecognizer keywordRecognizer;
    public string keyword = "jump"; // Change this to your desired keyword
    public UnityEngine.UI.Button startButton;

    void Start()
    {
        // Initialize the keyword recognizer with the desired keyword
        keywordRecognizer = new KeywordRecognizer(new string[] { keyword }, ConfidenceLevel.Low);
        keywordRecognizer.OnPhraseRecognized += OnPhraseRecognized;

        startButton.onClick.AddListener(StartListening);
    }

    private void OnPhraseRecognized(PhraseRecognizedEventArgs args)
    {
        // Check if the recognized phrase contains the keyword
        if (args.text == keyword)
        {
            // Simulate keyboard input (e.g., space key press)
            SimulateKeyPress(KeyCode.Space);
        }
    }

    public void StartListening()
    {
        if (!keywordRecognizer.IsRunning)
        {
            keywordRecognizer.Start();
            Debug.Log("Speech recognition started.");
            startButton.interactable = false; // Disable button after starting
        }
    }

    private void SimulateKeyPress(KeyCode key)
    {
        // For simplicity, we'll just log the key press in this example
        Debug.Log($"Simulated key press: {key}");
    }

    private void OnDestroy()
    {
        // Unsubscribe from events and stop the recognizer when the script is destroyed
        if (keywordRecognizer != null)
        {
            keywordRecognizer.OnPhraseRecognized -= OnPhraseRecognized;
            if (keywordRecognizer.IsRunning)
            {
                keywordRecognizer.Stop();
            }
            keywordRecognizer.Dispose();
        }
    }
}
