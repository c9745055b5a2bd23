/*
 * Performs the same look-ahead camera follow between two transforms, but the Tab key switches the
 * target inside Update instead of an outside call. On each switch FindPlayer snaps the camera to
 * the new target. Every frame, rounded x movement sets faceLeft, and the camera eases toward a
 * point offset to that side.
 */
using UnityEngine;

namespace Platformer
{
    public class CameraController2 : MonoBehaviour
    {
        public Transform object1;
        public Transform object2;
        public float damping = 1.5f;
        public Vector2 offset = new Vector2(0f, 0f);
        private Transform currentPlayer;
        public bool faceLeft = false;
        private int lastX;
        void Start()
        {
            // Making offset.x positive leaves faceLeft alone to choose the side.
            offset = new Vector2(Mathf.Abs(offset.x), offset.y);
            currentPlayer = object1;
            FindPlayer(faceLeft);
        }

        void Update()
        {
            // ObjectSwapper also reacts to Tab, so in the same frame the active character is
            // swapped and the camera switches between object1 and object2.
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                currentPlayer = currentPlayer == object1 ? object2 : object1;
                FindPlayer(faceLeft);
            }
            
            if (currentPlayer)
            {
                // Comparing rounded x values: going from 7.6 to 6.4 rounds 8 to 6 and sets
                // faceLeft true; an unchanged rounded value keeps the previous facing.
                int currentX = Mathf.RoundToInt(currentPlayer.position.x);
                if (currentX > lastX) faceLeft = false;
                else if (currentX < lastX) faceLeft = true;
                lastX = Mathf.RoundToInt(currentPlayer.position.x);
                Vector3 target;

                if (faceLeft)
                {
                    target = new Vector3(currentPlayer.position.x - offset.x, currentPlayer.position.y + offset.y, transform.position.z);
                }
                else
                {
                    target = new Vector3(currentPlayer.position.x + offset.x, currentPlayer.position.y + offset.y, transform.position.z);
                }

                // A factor of damping * deltaTime moves a fixed fraction of the remaining distance
                // each frame, so the camera slows as it nears the target.
                transform.position = Vector3.Lerp(transform.position, target, damping * Time.deltaTime);
            }
        }

        public void FindPlayer(bool playerFaceLeft)
        {
            if (currentPlayer == null)
            {
                Debug.LogWarning("Current player object is not assigned!");
                return;
            }

            // Syncing lastX with the new target prevents the switch itself from flipping faceLeft.
            lastX = Mathf.RoundToInt(currentPlayer.position.x);
            if (playerFaceLeft)
            {
                transform.position = new Vector3(currentPlayer.position.x - offset.x, currentPlayer.position.y + offset.y, transform.position.z);
            }
            else
            {
                transform.position = new Vector3(currentPlayer.position.x + offset.x, currentPlayer.position.y + offset.y, transform.position.z);
            }
        }
    }
}
