/*
 * Keeps the camera ahead of whichever of two transforms is current. It shifts offset.x to the side
 * the target last moved toward and eases toward that point each frame. SwitchCameraTarget toggles
 * the target when called from outside, and FindPlayer snaps the camera to the new target at once.
 */
using UnityEngine;

namespace Platformer
{
    public class CameraController : MonoBehaviour
    {
        public Transform object1;
        public Transform object2;
        public float damping = 1.5f;
        public Vector2 offset = new Vector2(0f, 0f);
        private Transform currentPlayer;
        public bool faceLeft = false;
        private int lastX;
        private void Start()
        {
            // The sign of offset.x is stripped so that the direction comes only from faceLeft.
            offset = new Vector2(Mathf.Abs(offset.x), offset.y);
            currentPlayer = object1;
            FindPlayer(faceLeft);
        }

        public void SwitchCameraTarget()
        {
            currentPlayer = currentPlayer == object1 ? object2 : object1;
            FindPlayer(faceLeft);
        }

        void Update()
        {
            if (currentPlayer)
            {
                // Direction comes from whole-unit x changes: moving from 3.4 to 3.6 rounds 3 to 4
                // and sets faceLeft false, while drift within one rounded unit keeps the last
                // direction.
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

                // The lerp factor is damping * deltaTime, so with 1.5 and a 0.016 s frame the
                // camera closes about 2.4% of the remaining gap each frame.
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

            // Resetting lastX to the new target stops the jump between targets from being read as
            // movement on the next frame.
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
