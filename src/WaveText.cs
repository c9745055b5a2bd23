/*
 * Makes a TextMeshPro label wave: Start stores the label's text and clears it, and every Update
 * rebuilds the whole string with each character wrapped in a voffset tag set by a sine of elapsed
 * time and character index.
 */
using System.Globalization;
using UnityEngine;
using TMPro;

public class WaveText : MonoBehaviour
{
    public TextMeshProUGUI textMesh;  // Assign the Text component in the Inspector
    public float waveSpeed = 1f;      // How fast the wave moves
    public float waveHeight = 0.1f;   // Maximum height of the wave in local space

    private string originalText;      // Store the original text
    private float timeElapsed;

    void Start()
    {
        if (textMesh == null)
        {
            textMesh = GetComponent<TextMeshProUGUI>();
        }
        originalText = textMesh.text;
        textMesh.text = ""; // Clear initial text so we can build the wave effect
    }

    void Update()
    {
        // Update the time for wave motion
        timeElapsed += Time.deltaTime;

        // Apply wave effect to each letter
        string waveText = "";
        for (int i = 0; i < originalText.Length; i++)
        {
            // The phase shifts by waveSpeed per character while time runs half a cycle per second;
            // with waveSpeed 1 each character is half a cycle behind the previous one, so
            // neighbours move in opposite directions.
            char letter = originalText[i];

            // Calculate the wave offset using a sine function, adjusted for a smoother effect
            float offset = Mathf.Sin((timeElapsed + i * waveSpeed) * Mathf.PI) * waveHeight;

            // Use <voffset> for both positive and negative vertical offsets
            waveText += $"<voffset={offset.ToString(CultureInfo.InvariantCulture)}>{letter}</voffset>";
        }

        // Update the text mesh with the modified text
        textMesh.text = waveText;
    }
}
