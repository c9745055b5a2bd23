/*
 * Watches the behaviour in script1 and, when it finds that behaviour turned off, schedules it to
 * be turned back on after reEnableDelay seconds and shows object1 for unhideDuration seconds.
 */
using UnityEngine;

namespace Platformer
{
     public class Able : MonoBehaviour
     {
        public float unhideDuration = 3f;   // Time to keep the object unhidden in seconds
        public float reEnableDelay = 3f;    // Delay before re-enabling the script in seconds
        public GameObject object1;           // Reference to the object to hide and unhide
        public MonoBehaviour script1;        // Reference to the script to disable and enable

        private bool isDisabled = false;

        void Update()
        {
            // The isDisabled latch makes this run once per disabling; without it every frame would
            // queue another pair of Invokes for as long as script1 stays off.
            if (!script1.enabled && !isDisabled)
            {
                // Script is disabled, schedule to re-enable it after delay
                Invoke("ReEnableScript1", reEnableDelay);
                isDisabled = true;

                // Unhide the object
                if (object1 != null)
                {
                    object1.SetActive(true);
                    Invoke("HideObject1", unhideDuration);
                }
            }
        }

        void ReEnableScript1()
        {
            // Re-enable the script
            script1.enabled = true;
            // Clearing the latch only here means the next disabling is caught again.
            isDisabled = false;
        }

        void HideObject1()
        {
            // Hide the object
            if (object1 != null)
            {
                object1.SetActive(false);
            }
        }
    }
}
