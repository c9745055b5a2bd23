/*
 * Runs one playable character. Update moves the transform from horizontal input, jumps with an
 * impulse on Space, sets the Player1State animator integer and starts invincibility on Z.
 * FixedUpdate refreshes isGrounded, which both the keyboard jump and the spoken-keyword jump read.
 * Collisions tagged Enemy, Rocket or Suriken take a life, knock the body away from the hitter and
 * update lifeText. At zero lives the object is deactivated and a reload of sceneName is queued.
 * Speech recognition is built in Start but only starts listening after startButton is clicked.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Windows.Speech;
using UnityEngine.UI;

namespace Platformer
{
    public class PlayerCopy : MonoBehaviour
    {
        public float movingSpeed;
        public float jumpForce;
        /// <summary>
        /// Every hit path subtracts only while life is above zero, so damage never drives it
        /// negative.
        /// </summary>
        private int life = 3;
        private float hurtForce = 6f;
        private float moveInput;
        private bool facingRight = false;
        private bool isGrounded = false;
        public Transform groundCheck;
        private Rigidbody2D rb;
        private Animator animator;
        public string sceneName;
        [SerializeField] private AudioSource JumpEffect;
        [SerializeField] private AudioSource InvincibleEffect;
        [SerializeField] private AudioSource BloodEffect;
        [SerializeField] private AudioSource HurtEffect;
        [SerializeField] private AudioSource LifeEffect;
        [SerializeField] private AudioSource BoomEffect;
        public GameObject object1;  // Make this public so it can be assigned in the Inspector
        private Coroutine unhideCoroutine;  // Declare the Coroutine variable
        [SerializeField] private TextMeshProUGUI lifeText, cooldownText;
        public ParticleSystem deathPlayer, deathEnemy;
        private bool isInvincible;
        private bool invincibleReady = true;
        /// <summary>
        /// With these values, Z gives 0.5 s of invincibility inside a 2 s cooldown; the timer is
        /// set to the full cooldown and counted down by Update for display.
        /// </summary>
        private float invincibilityTimer = 0;
        private float invincibilityDuration = 0.5f;
        private float invincibleCooldown = 2;
        private KeywordRecognizer keywordRecognizer;
        public string keyword = "jump";  // Set your desired trigger keyword
        public Button startButton;
        void Start()
        {
            rb = GetComponent<Rigidbody2D>();
            animator = GetComponent<Animator>();
            // The recognizer knows only the single keyword and stays idle until StartListening
            // runs.
            keywordRecognizer = new KeywordRecognizer(new string[] { keyword }, ConfidenceLevel.Medium);
            keywordRecognizer.OnPhraseRecognized += OnPhraseRecognized;
            startButton.onClick.AddListener(StartListening);
        }

        void FixedUpdate()
        {
            CheckGround();
        }

        void Update()
        {
            if (!invincibleReady)
            {
                invincibilityTimer -= Time.deltaTime;

                // Rounding up keeps the shown value whole: a timer of 1.3 shows "2s", and 0.2
                // shows "1s".
                cooldownText.text = Mathf.CeilToInt(invincibilityTimer).ToString() + "s";
            }
            else
            {
                cooldownText.text = "Ready !!";
            }

            // moveInput is only written here, so after release it keeps the last axis value, and
            // the flip check below still reads it.
            if (Input.GetButton("Horizontal"))
            {
                moveInput = Input.GetAxis("Horizontal");
                Vector3 movement = transform.right * moveInput;
                // MoveTowards caps each step at movingSpeed * deltaTime, so with input 1, speed 5
                // and a 0.02 s frame the body slides 0.1 units. This moves the transform directly
                // rather than through the rigidbody's velocity.
                transform.position = Vector3.MoveTowards(transform.position, transform.position + movement, movingSpeed * Time.deltaTime);
                animator.SetInteger("Player1State", 1);
            }
            else if (isGrounded)
            {
                animator.SetInteger("Player1State", 0);
            }

            if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
            {
                rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
                JumpEffect.Play();
            }

            // This runs after the run/idle branch, so state 2 overrides state 1 whenever the
            // character is airborne.
            if (!isGrounded)
            {
                animator.SetInteger("Player1State", 2);
            }

            // Flip toggles facingRight, so each branch fires once per direction change rather than
            // every frame.
            if (!facingRight && moveInput < 0)
            {
                Flip();
            }
            else if (facingRight && moveInput > 0)
            {
                Flip();
            }
            // The coroutine clears invincibleReady at once, so repeated Z presses within the
            // cooldown do nothing; state 3 is overwritten on later frames by the movement
            // branches.
            if (Input.GetKeyDown(KeyCode.Z) && invincibleReady)
            {
                animator.SetInteger("Player1State", 3);
                StartCoroutine(InvincibilityCooldown());
            }
        }

        void Flip()
        {
            facingRight = !facingRight;
            Vector3 localScale = transform.localScale;
            localScale.x *= -1;
            transform.localScale = localScale;
        }

        void CheckGround()
        {
            Collider2D[] colliders = Physics2D.OverlapCircleAll(groundCheck.transform.position, 0.01f);
            // A single overlapping collider does not count as ground; grounded needs at least two
            // colliders inside the 0.01 radius.
            isGrounded = colliders.Length > 1;
        }

        /// <summary>
        /// Timeline from a Z press: at 0 s invincible and the timer set to 2; at 0.5 s vulnerable
        /// again; at 2 s ready again, matching the countdown shown in cooldownText.
        /// </summary>
        private IEnumerator InvincibilityCooldown()
        {
            // Make the player invincible
            isInvincible = true;
            InvincibleEffect.Play();
            invincibleReady = false;

            // Wait for the invincibility duration
            invincibilityTimer = invincibleCooldown;
            yield return new WaitForSeconds(invincibilityDuration);

            // Make the player vulnerable again
            isInvincible = false;
            InvincibleEffect.Stop();

            // Wait for the cooldown duration
            yield return new WaitForSeconds(invincibleCooldown - invincibilityDuration);

            invincibleReady = true;
        }

        /// <summary>
        /// Only the Enemy path checks isInvincible; rockets and Suriken hits cost a life even
        /// during invincibility. Knockback replaces the x velocity with ±6 while keeping y, and the
        /// sign pushes away from the other object's x position.
        /// </summary>
        void OnCollisionEnter2D(Collision2D other)
        {
            if (other.gameObject.tag == "Enemy")
            {
                if (isInvincible)
                {
                    // Player is invincible, destroy the enemy
                    Instantiate(deathEnemy, transform.position, Quaternion.identity);
                    BloodEffect.Play();
                    Destroy(other.gameObject);
                }
                else
                {
                    if (life > 0)
                    {
                        life -= 1;
                        lifeText.text = "X " + life;
                        HurtEffect.Play();

                        if (other.gameObject.transform.position.x > transform.position.x)
                        {
                            rb.velocity = new Vector2(-hurtForce, rb.velocity.y);
                        }
                        else
                        {
                            rb.velocity = new Vector2(hurtForce, rb.velocity.y);
                        }

                        // Nested inside the life > 0 branch, so this runs only on the hit that
                        // takes life from 1 to 0.
                        if (life == 0)
                        {
                            Instantiate(deathPlayer, transform.position, Quaternion.identity);
                            gameObject.SetActive(false);
                            BloodEffect.Play();
                            Invoke("LoadLevelGame", 2);
                        }
                    }
                }
            }
            else if (other.gameObject.tag == "Rocket")
            {
                BoomEffect.Play();
                if (life > 0)
                {
                    life -= 1;
                    lifeText.text = "X " + life;
                    HurtEffect.Play();

                    if (other.gameObject.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(-hurtForce, rb.velocity.y);
                    }
                    else
                    {
                        rb.velocity = new Vector2(hurtForce, rb.velocity.y);
                    }

                    // Trigger the coroutine to unhide the object
                    if (unhideCoroutine != null)
                    {
                        StopCoroutine(unhideCoroutine);
                    }

                    unhideCoroutine = StartCoroutine(UnhideAndHideObject1());
                }

                if (life == 0)
                {
                    Instantiate(deathPlayer, transform.position, Quaternion.identity);
                    gameObject.SetActive(false);
                    BloodEffect.Play();
                    Invoke("LoadLevelGame", 2);
                }
                // The rocket is destroyed on every contact, whether or not a life was taken; one with
                // RocketSmoke destroys itself once its smoke is hidden.
                if (other.gameObject.GetComponent<RocketSmoke>() == null)
                {
                    Destroy(other.gameObject);
                }
            }
            else if (other.gameObject.tag == "Suriken")
            {
                if (life > 0)
                {
                    life -= 1;
                    lifeText.text = "X " + life;
                    HurtEffect.Play();

                    if (other.gameObject.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(-hurtForce, rb.velocity.y);
                    }
                    else
                    {
                        rb.velocity = new Vector2(hurtForce, rb.velocity.y);
                    }
                }
                if (life == 0)
                {
                    Instantiate(deathPlayer, transform.position, Quaternion.identity);
                    gameObject.SetActive(false);
                    BloodEffect.Play();
                    Invoke("LoadLevelGame", 2);
                }
            }
        }

        private IEnumerator UnhideAndHideObject1()
        {
            // Unhide the object
            object1.SetActive(true);

            // Wait for 1.5 seconds
            yield return new WaitForSeconds(1.5f);

            // Hide the object again
            object1.SetActive(false);
        }

        public void LoadLevelGame()
        {
            SceneManager.LoadScene(sceneName);
        }

        /// <summary>
        /// Lets other objects add lives; the sum has no upper limit.
        /// </summary>
        public void IncreaseLife(int amount)
        {
            LifeEffect.Play();
            life += amount;

            lifeText.text = "X " + life;
        }

        private void OnPhraseRecognized(PhraseRecognizedEventArgs args)
        {
            // The spoken jump applies the same grounded rule and impulse as the Space key.
            if (args.text == keyword && isGrounded)
            {
                rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
                JumpEffect.Play();
            }
        }
        private void StartListening()
        {
            // Starting only when the recognizer is not running, and then disabling the button,
            // makes this a one-time action.
            if (keywordRecognizer != null && !keywordRecognizer.IsRunning)
            {
                keywordRecognizer.Start();
                Debug.Log("Speech recognition started.");

                // Disable the button after it has been clicked
                startButton.interactable = false;
            }
        }

        /// <summary>
        /// Unsubscribing, stopping and disposing here releases the recognizer together with this
        /// object.
        /// </summary>
        void OnDestroy()
        {
            if (keywordRecognizer != null)
            {
                keywordRecognizer.OnPhraseRecognized -= OnPhraseRecognized;
                if (keywordRecognizer.IsRunning)
                {
                    keywordRecognizer.Stop();
                }
                keywordRecognizer.Dispose();
            }
        }
    }
}
