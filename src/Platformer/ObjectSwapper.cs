/*
 * Each Tab press inverts the active state of two objects and plays a sound; if they start
 * opposite, exactly one stays active.
 */
using UnityEngine;

namespace Platformer
{
    public class ObjectSwapper : MonoBehaviour
    {
        public GameObject object1;
        public GameObject object2;
        [SerializeField] private AudioSource ChangeEffect;
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Tab))
            {
                object1.SetActive(!object1.activeSelf);
                object2.SetActive(!object2.activeSelf);
                ChangeEffect.Play();
            }
        }

    }
}
