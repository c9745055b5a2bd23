/*
 * Drives one player character from keyboard input or from spoken keywords, and handles its health,
 * knockback, death reload and a timed invincibility. Start wires up the keyword recognizer and the
 * UI buttons. StartListening and StopListening switch Update between the keyboard path in
 * HandleMovement and a voice path that reads direction flags set by OnPhraseRecognized.
 * FixedUpdate refreshes isGrounded, which controls jumping and the animator state.
 * InvincibilityCooldown sets the invincible and ready flags that OnCollisionEnter2D and Update
 * read. The life counter is shared by the collision handler and IncreaseLife, and both rewrite the
 * life text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Windows.Speech; 

namespace Platformer
{     
    public class PlayerController : MonoBehaviour
    {
        //Speed Move, Move1 Voice
        public float movingSpeed;
        /// <summary>
        /// Speed for the voice branch of Update; HandleMovement uses movingSpeed instead.
        /// </summary>
        public float movingSpeed1;

        //JumpForce
        public float jumpForce;

        //moveInput, facingRight, isGrounded
        private float moveInput;

        /// <summary>
        /// Starts false. A left move flips the sprite and sets it to true, and a right move flips
        /// it back to false.
        /// </summary>
        private bool facingRight = false;
        private bool isGrounded;
        /// <summary>
        /// Each damaging hit removes one life, and reaching 0 starts the death sequence and the
        /// scene reload.
        /// </summary>
        private int life = 3; 
        /// <summary>
        /// Horizontal speed written straight into the velocity on a hit; the vertical speed is
        /// kept.
        /// </summary>
        private float hurtForce = 6f;

        //GroundCheck
        public Transform groundCheck;

        private Rigidbody2D rb;
        // Animator Component
        private Animator animator;

        //SceneName
        public string sceneName;

        //Animation Switch
        public GameObject mom; 
        public GameObject momGem; 
        public GameObject dad; 
        public GameObject dadGem; 

        //Effect
        [SerializeField]
        private AudioSource JumpEffect;
        [SerializeField]
        private AudioSource InvincibleEffect;
        [SerializeField]
        private AudioSource BloodEffect;
        [SerializeField]
        private AudioSource HurtEffect;
        [SerializeField]
        private AudioSource LifeEffect;
        [SerializeField]
        private AudioSource BoomEffect;
        [SerializeField]
        private AudioSource SwitchEffect;

        // Object Of Password
        public GameObject object1;
        public GameObject switchRequest;

        void Start()
        {
            rb = GetComponent<Rigidbody2D>();
            animator = GetComponent<Animator>();

            // Listens only for the strings in keywords, at medium confidence or above. It does not
            // listen until StartListening calls Start.
            keywordRecognizer = new KeywordRecognizer(keywords, ConfidenceLevel.Medium);
            keywordRecognizer.OnPhraseRecognized += OnPhraseRecognized;

            // Both start buttons call StartListening, which does nothing if the recognizer is
            // already running.
            startButton.onClick.AddListener(StartListening);
            startButton1.onClick.AddListener(StartListening);
            stopButton.onClick.AddListener(StopListening);

            // Found once here and used by the switch keyword.
            cameraController = FindObjectOfType<CameraController>();
        }
        void FixedUpdate()
        {
            // Ground is sampled in the physics step; Update and OnPhraseRecognized only read the
            // result.
            CheckGround();
        }
        void Update()
        {
            // While speech recognition is active, all keyboard input is ignored, including Space
            // and Z. Movement then comes only from the flags set by OnPhraseRecognized.
            if (!isMicrophoneActive)
            {
                HandleMovement();
            }
            else
            {
                // OnPhraseRecognized always clears the opposite flag, so at most one of the two is
                // true.
                if (isMovingRight)
                {
                    moveInput = 1f;
                }
                else if (isMovingLeft)
                {
                    moveInput = -1f;
                }
                else
                {
                    moveInput = 0f;
                }

                if (moveInput != 0)
                {
                    // Flipping changes only the scale, not transform.right. The target is one unit
                    // away, so each frame moves movingSpeed1 * deltaTime, for example 5 * 0.02 =
                    // 0.1 units.
                    Vector3 movingValue = transform.right * moveInput;
                    transform.position = Vector3.MoveTowards(transform.position, transform.position + movingValue, movingSpeed1 * Time.deltaTime);
                    // Later assignments override earlier ones: 1 while moving or 0 when still on
                    // the ground, then 2 when airborne, then 3 while invincible. Invincible
                    // therefore takes priority over airborne, and airborne over moving.
                    animator.SetInteger("Player1State", 1);
                }
                else if (isGrounded)
                {
                    animator.SetInteger("Player1State", 0);
                }

                if (!isGrounded)
                {
                    animator.SetInteger("Player1State", 2);
                }
                if(isInvincible)
                {
                    animator.SetInteger("Player1State", 3);
                }
            }

            // Counts the cooldown down with scaled frame time and updates the text.
            // InvincibilityCooldown also sets invincibleReady at its end, so whichever path comes
            // first makes the ability ready again.
            if (!invincibleReady)
            {
                invincibilityTimer -= Time.deltaTime;
                if (invincibilityTimer <= 0f)
                {
                    invincibleReady = true;
                    cooldownText.text = "Ready !!";
                }
                else
                {
                    // Rounded up so the text never shows 0s while the cooldown is still running:
                    // 1.3 s left shows 2s, and 0.2 s shows 1s.
                    cooldownText.text = Mathf.CeilToInt(invincibilityTimer).ToString() + "s";
                }
            }
            else
            {
                cooldownText.text = "Ready !!";
            }
        }
        void HandleMovement()
        {
          if (Input.GetButton("Horizontal"))
          {
              // The sign sets the direction of the step and drives the facing check below.
              moveInput = Input.GetAxis("Horizontal");
              Vector3 movingValue = transform.right * moveInput;
              transform.position = Vector3.MoveTowards(transform.position, transform.position + movingValue, movingSpeed * Time.deltaTime);
              animator.SetInteger("Player1State", 1);
          }
          else if(isGrounded)
          {
                animator.SetInteger("Player1State", 0);
          }
          // isGrounded comes from the last physics step, so a jump cannot start in mid-air. The
          // height depends on jumpForce and the body's mass.
          if (Input.GetKeyDown(KeyCode.Space) && isGrounded)
          {
              rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
              JumpEffect.Play();
          }
          if (!isGrounded)
          {
              animator.SetInteger("Player1State", 2);
          }
          // Flips when moveInput points against the current flag. moveInput keeps its last value
          // after the key is released, so releasing the key does not flip the sprite back.
          if (!facingRight && moveInput < 0)
          {
              Flip();
          }
          else if (facingRight && moveInput > 0)
          {
              Flip();
          }
          // State 3 is set only on this frame; on the next frame the checks above replace it.
          if (Input.GetKeyDown(KeyCode.Z) && invincibleReady)
          {
              animator.SetInteger("Player1State", 3);
              StartCoroutine(InvincibilityCooldown());
          }
        }
        void Flip()
        {
            facingRight = !facingRight;
            Vector3 scale = transform.localScale;
            // Negating the x scale mirrors the sprite and all of its children.
            scale.x *= -1;
            transform.localScale = scale;
        }

        void CheckGround()
        {
            // Collects every collider within a 0.01 radius of groundCheck. More than one must
            // overlap for isGrounded to be true, so a single collider is not enough.
            Collider2D[] colliders = Physics2D.OverlapCircleAll(groundCheck.transform.position, 0.01f);
            isGrounded = colliders.Length > 1;
        }
        //Immortal Animation
        IEnumerator InvincibilityCooldown()
        {
            // The player is invincible for invincibilityDuration (0.5 s), then waits the rest of
            // invincibleCooldown (2 - 0.5 = 1.5 s) before the ability is ready. WaitForSeconds
            // uses scaled time, so a voice pause freezes both waits.
            isInvincible = true;
            InvincibleEffect.Play();
            invincibleReady = false;
            // Starts Update's countdown text at the full 2 s cycle, measured from when
            // invincibility begins.
            invincibilityTimer = invincibleCooldown;
            yield return new WaitForSeconds(invincibilityDuration);
            isInvincible = false;
            InvincibleEffect.Stop();
            yield return new WaitForSeconds(invincibleCooldown - invincibilityDuration);
            invincibleReady = true;
        }
        //Boost Effect
        public void LoadLevelGame()
        {
            // Reloads sceneName; it is called two seconds after the player dies.
            SceneManager.LoadScene(sceneName);
        }
        public void IncreaseLife(int amount)
        {
            LifeEffect.Play();
            // No upper limit is applied, and the text uses the same format as the damage path.
            life += amount; 
            lifeText.text = "X " + life.ToString();  
        }
        [SerializeField]
        private TextMeshProUGUI lifeText; 
        [SerializeField]
        private TextMeshProUGUI cooldownText; 

        //Particle System
        public ParticleSystem deathPlayer;
        public ParticleSystem deathEnemy;
        private bool isInvincible = false;
        private float invincibilityTimer = 0f;

        //Speech Recognition
        private CameraController cameraController;
        private KeywordRecognizer keywordRecognizer;
        public Button startButton;
        public Button startButton1;
        public Button stopButton;
        private bool isMicrophoneActive = false;
        private bool isMovingRight = false;
        private bool isMovingLeft = false;
        /// <summary>
        /// OnPhraseRecognized matches these exact strings, so a keyword added here needs its own
        /// branch there to do anything.
        /// </summary>
        public string[] keywords = new string[] { "jump", "right", "left", "stop", "switch", "punch" }; // Define các từ khóa bạn muốn sử dụng

        void OnCollisionEnter2D(Collision2D other)
        {
            // While invincible, enemies are destroyed on contact; otherwise the player loses a
            // life and is knocked back.
            if(other.gameObject.tag == "Enemy")
            {
                if (isInvincible)
                {
                    Instantiate(deathEnemy, transform.position, Quaternion.identity);
                    BloodEffect.Play();
                    Destroy(other.gameObject);
                    
                }
                else
                {
                    if (life > 0)
                    {
                        life--;
                        lifeText.text = "X " + life.ToString();  
                        HurtEffect.Play();
                        // Pushes the player away from the attacker: an attacker with a larger x
                        // sends the player left at -hurtForce (-6). When the x values are equal,
                        // the push goes right.
                        if (other.gameObject.transform.position.x > transform.position.x)
                        {
                            rb.velocity = new Vector2(-hurtForce, rb.velocity.y);
                        }
                        else
                        {
                            rb.velocity = new Vector2(hurtForce, rb.velocity.y);
                        }
                        // Death deactivates the player and queues LoadLevelGame to run 2 s later.
                        if (life == 0)
                        {
                            Instantiate(deathPlayer, transform.position, Quaternion.identity);
                            gameObject.SetActive(false);
                            BloodEffect.Play();
                            Invoke("LoadLevelGame", 2f);
                        }
                    }
                }
            }
            else if(other.gameObject.tag == "Rocket" )
            {
                // The explosion sound plays on every rocket contact.
                BoomEffect.Play();
                if (life > 0)
                {
                    life--;
                    lifeText.text = "X " + life.ToString();  
                    HurtEffect.Play();
                    if (other.gameObject.transform.position.x > transform.position.x)
                    {
                        rb.velocity = new Vector2(-hurtForce, rb.velocity.y);
                    }
                    else
                    {
                        rb.velocity = new Vector2(hurtForce, rb.velocity.y);
                    }

                    // Restarting the coroutine keeps object1 shown for a full 1.5 s after the
                    // latest hit; otherwise the older coroutine would hide it early. For example,
                    // hits at t=0 and t=1 keep object1 visible until t=2.5.
                    if (unhideCoroutine != null)
                    {
                        StopCoroutine(unhideCoroutine);
                    }
                    unhideCoroutine = StartCoroutine(UnhideAndHideObject1());
                }
                // This check comes after the decrement, so the hit that takes life from 1 to 0
                // starts the death sequence.
                if (life == 0)
                {
                    Instantiate(deathPlayer, transform.position, Quaternion.identity);
                    gameObject.SetActive(false);
                    BloodEffect.Play();
                    Invoke("LoadLevelGame", 2f);
                }
                // A rocket with RocketSmoke destroys itself once its smoke is hidden.
                if (other.gameObject.GetComponent<RocketSmoke>() == null)
                {
                    Destroy(other.gameObject);
                }
            }
            else if(other.gameObject.tag == "Suriken" )
            {
                // Shuriken hits have no invincibility check, and the shuriken is not destroyed
                // here.
                if (life > 0)
                {
                    life--;
                    lifeText.text = "X " + life.ToString();  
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
                    Invoke("LoadLevelGame", 2f);
                }
            }
        }

        void OnPhraseRecognized(PhraseRecognizedEventArgs args)
        {
            if (args.text == "jump")
            {
                // A voice jump uses the same grounded rule and force as Space.
                if (isGrounded)
                {
                    rb.AddForce(transform.up * jumpForce, ForceMode2D.Impulse);
                    JumpEffect.Play();
                }
            }
            else if (args.text == "right")
            {
                isMovingRight = true;
                isMovingLeft = false;
                // Flips only when the flag shows the sprite was last turned by a left move, so
                // saying right twice does not flip it again.
                if (facingRight == true)
                {
                    Flip();
                }
            }
            else if (args.text == "left")
            {
                isMovingRight = false;
                isMovingLeft = true;
                if (facingRight == false)
                {
                    Flip();
                }
            }
            else if (args.text == "stop")
            {
                isMovingRight = false;
                isMovingLeft = false;
            }
            else if (args.text == "switch")
            {
                SwitchEffect.Play();
                // Toggles the time scale between 1 and 0; any value other than exactly 1 counts as
                // paused and is set back to 1. At scale 0 deltaTime is 0, so movement and the
                // cooldown countdown stop.
                if (Time.timeScale == 1)
                {
                    Time.timeScale = 0;
                    Debug.Log("Game Paused");
                }
                else
                {
                    Time.timeScale = 1;
                    Debug.Log("Game Unpaused");
                }
                // Each object's active state is inverted, so two switches restore the original
                // layout.
                switchRequest.SetActive(!switchRequest.activeSelf);
                mom.SetActive(!mom.activeSelf);
                momGem.SetActive(!momGem.activeSelf);
                dad.SetActive(!dad.activeSelf);
                dadGem.SetActive(!dadGem.activeSelf);
                // Chuyển đổi GameObject
                cameraController.SwitchCameraTarget();
            }
            else if (args.text == "punch")
            {
                // Starts the same invincibility as Z but sets no animator state here; the voice
                // branch of Update shows state 3 while isInvincible is true.
                if (invincibleReady)
                {
                     StartCoroutine(InvincibilityCooldown());
                }
                
            }
        }
        void StartListening()
        {
            // A second press while the recognizer is running does nothing.
            if (keywordRecognizer != null && !keywordRecognizer.IsRunning)
            {
                keywordRecognizer.Start();
                Debug.Log("Speech recognition started.");
                isMicrophoneActive = true;
                // Only startButton is made non-interactable; StopListening enables it again.
                startButton.interactable = false;
            }
        }
        void OnDestroy()
        {
            // Removes the handler, stops the recognizer if it is running and then disposes it, in
            // that order.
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

        void StopListening()
        {
            if (keywordRecognizer != null && keywordRecognizer.IsRunning)
            {
                keywordRecognizer.Stop();
                // Clearing the flag returns control to HandleMovement. The voice direction flags
                // keep their values until the next command is spoken.
                isMicrophoneActive = false;
                startButton.interactable = true;
            }
        }
        //object1
        private Coroutine unhideCoroutine;

        /// <summary>
        /// The second wait in InvincibilityCooldown is invincibleCooldown minus this value.
        /// </summary>
        private float invincibilityDuration = 0.5f; 
        private float invincibleCooldown = 2f;
        private bool invincibleReady = true;

        IEnumerator UnhideAndHideObject1()
        {
            // Shows object1 for 1.5 s of scaled time after a rocket hit, then hides it.
            object1.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            object1.SetActive(false);
        }
    }
}
