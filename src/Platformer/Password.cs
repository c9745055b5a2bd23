/*
 * Checks a typed answer when the button is clicked. If it matches, the code plays a sound, shows
 * object1 and hides object2; otherwise it plays a different sound.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Platformer
{
    public class Password : MonoBehaviour
    {
        public TMP_InputField inputField; 
        public Button button;
        public string correctText = "PURE";
        public GameObject object1;
        public GameObject object2;
        public AudioSource correctSound;  
        public AudioSource wrongSound;    

        void Start()
        {
            // The listener is added once in Start, so each click runs exactly one check.
            button.onClick.AddListener(CheckText);
        }

        void CheckText()
        {
            // The comparison is exact and case-sensitive, so "pure" or "PURE " with a trailing
            // space counts as wrong. Both sounds and both objects are optional.
            if (inputField.text == correctText)
            {
                if (correctSound != null)
                {
                    correctSound.Play(); 
                }
                if (object1 != null)
                {
                    object1.SetActive(true); 
                }
                if (object2 != null)
                {
                    object2.SetActive(false);
                }
            }
            else
            {
                if (wrongSound != null)
                {
                    wrongSound.Play();
                }
            }
        }
    }
}
