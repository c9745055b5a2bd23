/*
 * Cycles a TextMeshPro label through the words array, typing each word out letter by letter. Start
 * shows the first word, Update moves to the next word every changeInterval seconds and wraps to
 * the start, and UpdateText clears the label and starts a coroutine that appends one character at
 * a time.
 */
using UnityEngine;
using TMPro;

public class TextChange : MonoBehaviour
{
    public TextMeshProUGUI textMesh;  // Assign the Text component in the Inspector
    public string[] words;            // Add your words to this array in the Inspector
    public float animationDuration = 0.5f; // Time to animate the word (how long each letter appears)
    public float changeInterval = 5f;      // Time between word changes
    private int currentIndex = 0;          // To keep track of the current word
    private float timer = 0f;

    void Start()
    {
        // Ensure the textMesh is assigned
        if (textMesh == null)
        {
            textMesh = GetComponent<TextMeshProUGUI>();
        }

        // Set the first word
        UpdateText();
    }

    void Update()
    {
        timer += Time.deltaTime;

        // If the timer reaches the changeInterval, update the word
        if (timer >= changeInterval)
        {
            // Guard needed because the modulo below would divide by zero for an empty array.
            if (words.Length > 0)
            {
                // Wraps around: with three words the index runs 0, 1, 2, 0.
                currentIndex = (currentIndex + 1) % words.Length;
            }
            UpdateText();
            timer = 0f; // Reset the timer
        }
    }

    void UpdateText()
    {
        if (words.Length == 0)
        {
            Debug.LogWarning("No words defined in the array.");
            return;
        }

        // Get the current word from the array
        string word = words[currentIndex];

        // Clear the text before animating
        textMesh.text = "";

        // Start the coroutine to animate the text
        StartCoroutine(AnimateText(word));
    }

    System.Collections.IEnumerator AnimateText(string word)
    {
        // Animate each letter one by one
        for (int i = 0; i < word.Length; i++)
        {
            textMesh.text += word[i]; // Add one letter at a time
            // Each word takes animationDuration in total: 0.5 s over a five-letter word gives 0.1
            // s per letter. An empty word adds nothing and leaves the label blank.
            yield return new WaitForSeconds(animationDuration / word.Length); // Wait for the next letter animation
        }
    }
}
