using UnityEngine;

public class Enemy : MonoBehaviour
{
    public float speed;
    
    public Rigidbody2D rb;
    
    private bool facingLeft = true;
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(Vector2.left * speed * Time.deltaTime);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.collider.CompareTag("Ground"))
        {
            Flip();
        }
    }

    private void Flip()
    {
        // Switch the way the enemy is labeled as facing.
        facingLeft = !facingLeft;

        if (facingLeft)
        {
            transform.rotation = Quaternion.Euler(0f, 0f, 0f); // Face left
        }
        else
        {
            transform.rotation = Quaternion.Euler(0f, 180f, 0f); // Face right
        }
    }
}
