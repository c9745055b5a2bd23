/*
 * When it hits an Enemy- or Player-tagged collider, the rocket moves object1 to the impact point
 * and shows it, spawns rocketExplosionEffect there, and hides itself. HideObject1 is scheduled
 * to hide object1 after delayBeforeHide seconds and then destroy the rocket.
 */
using UnityEngine;

public class RocketSmoke : MonoBehaviour
{
    public GameObject object1;
    public GameObject rocketExplosionEffect;
    public float delayBeforeHide = 1.5f;

    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.CompareTag("Enemy") || other.CompareTag("Player"))
        {
            object1.SetActive(true);
            object1.transform.position = transform.position;
            Invoke("HideObject1", delayBeforeHide);
            Instantiate(rocketExplosionEffect, transform.position, Quaternion.identity);
            gameObject.SetActive(false);
        }
    }

    void HideObject1()
    {
        object1.SetActive(false);
        Destroy(gameObject);
    }
}
