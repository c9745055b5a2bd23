/*
 * An extra-life pickup. When player1 or player2 enters its trigger, each player's controller that
 * is present receives IncreaseLife(lifeIncreaseAmount), and then the pickup destroys itself.
 * Either player touching it rewards both players.
 */
using Platformer;
using UnityEngine;

public class Life : MonoBehaviour
{
    public int lifeIncreaseAmount = 1;
    public GameObject player1;
    public GameObject player2;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject == player1 || other.gameObject == player2)
        {
            PlayerController playerController1 = player1.GetComponent<PlayerController>();
            PlayerController2 playerController2 = player2.GetComponent<PlayerController2>();
            if (playerController1 != null)
            {
                playerController1.IncreaseLife(lifeIncreaseAmount);
            }

            if (playerController2 != null)
            {
                playerController2.IncreaseLife(lifeIncreaseAmount);
            }

            Destroy(gameObject);
        }
    }
}
