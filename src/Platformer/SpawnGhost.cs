/*
 * Whenever object1 is found inactive, brings it back after delayBeforeUnhide seconds at the
 * position of object2. Update checks the active state each frame and queues one delayed call;
 * isWaiting keeps more calls from being queued until that call has run.
 */
using UnityEngine;

namespace Platformer
{
    public class SpawnGhost : MonoBehaviour
    {
        public GameObject object1; 
        public GameObject object2; 

        public float delayBeforeUnhide = 8f;

        private Vector3 object1InitialPosition;
        private bool isWaiting = false;

        void Start()
        {
            if (object1 != null)
            {
                object1InitialPosition = object1.transform.position;
            }
        }

        void Update()
        {
            if (object1 != null && !object1.activeSelf && !isWaiting)
            {
                // Set before Invoke so later frames, where object1 is still inactive, do not queue
                // more calls.
                isWaiting = true;
                Invoke("UnhideObject1", delayBeforeUnhide);
            }
        }

        void UnhideObject1()
        {
            if (object1 != null && object2 != null)
            {
                // Moved before it is activated, so it appears at object2's current position.
                // isWaiting is cleared either way, even if object2 is null.
                object1.transform.position = object2.transform.position;
                object1.SetActive(true);
            }
            isWaiting = false;
        }
    }
}
