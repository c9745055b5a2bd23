/*
 * Checks each frame how close object1 and object2 are to this object, and blocks control for
 * whichever one comes within interactionDistance. Start fetches the PlayerController on object1
 * and the PlayerController2 on object2. Update measures both distances and sends each close object
 * to HideObject3AndDisablePlayerController. That method hides object3, disables the matching
 * controller and uses Invoke to enable it again after delayBeforeEnable seconds. Two flags stop a
 * new Invoke from being queued on every frame while a player stays close.
 */
using UnityEngine;

namespace Platformer
{
    public class Ghost : MonoBehaviour
    {
        public GameObject object1;
        public GameObject object2;
        public GameObject object3;

        public float interactionDistance = 2f;

        public float delayBeforeEnable = 3f;

        private PlayerController playerController1;
        private PlayerController2 playerController2;

        /// <summary>
        /// True while the controller is enabled. It is cleared when the controller is disabled and
        /// set again by EnablePlayerController1, so only one re-enable is pending at a time.
        /// </summary>
        private bool enablePlayerController1 = true;
        private bool enablePlayerController2 = true;

        void Start()
        {
            playerController1 = object1.GetComponent<PlayerController>();
            playerController2 = object2.GetComponent<PlayerController2>();
        }

        void Update()
        {
            // Hiding object3 does not make it null, so this check still passes after the first
            // contact.
            if (object1 != null && object2 != null && object3 != null)
            {
                float distanceToObject1 = Vector3.Distance(transform.position, object1.transform.position);
                float distanceToObject2 = Vector3.Distance(transform.position, object2.transform.position);

                // Both checks run independently, so both players can be caught in the same frame.
                if (distanceToObject1 <= interactionDistance)
                {
                    HideObject3AndDisablePlayerController(object1);
                }

                if (distanceToObject2 <= interactionDistance)
                {
                    HideObject3AndDisablePlayerController(object2);
                }
            }
        }

        void HideObject3AndDisablePlayerController(GameObject obj)
        {
            if (object3 != null)
            {
                // Called on every frame that a player is in range, not only on the first contact.
                object3.SetActive(false);
            }

            // Example with the defaults: the player comes within 2 units, its controller is
            // disabled, and it is enabled again 3 s later in scaled time. If it is still in range,
            // the next frame disables it again.
            if (obj == object1 && enablePlayerController1)
            {
                playerController1.enabled = false;
                enablePlayerController1 = false;
                Invoke("EnablePlayerController1", delayBeforeEnable);
            }

            if (obj == object2 && enablePlayerController2)
            {
                playerController2.enabled = false;
                enablePlayerController2 = false;
                Invoke("EnablePlayerController2", delayBeforeEnable);
            }
        }

        void EnablePlayerController1()
        {
            playerController1.enabled = true;
            enablePlayerController1 = true;
        }

        void EnablePlayerController2()
        {
            playerController2.enabled = true;
            enablePlayerController2 = true;
        }
    }
}
