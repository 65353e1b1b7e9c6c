/*
 * Drives mario in the first stage: each frame that neither Isfreeze nor IsLevelUp is set, it reads
 * the arrow keys and Space, moves within x bounds, jumps through the Rigidbody2D, sets the
 * animator flags and refreshes the points text. Ground contact is sampled in FixedUpdate and read
 * in Update, and the first frozen frame plays the death sound once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public class MarioScript : MonoBehaviour
{
    Animator anim;//Lets create object of animator
    public float jumpForce;
    bool isGrounded;
    public Transform groundCheck;
    public float checkRadius;
    public LayerMask whatIsGround;
    int extraJumps;
    public int extraJumpsValue;
    Rigidbody2D rb;

    AudioSource audio;
    public AudioClip jumpSound;
    public AudioClip dieSound;

    public Text PointsText;

    string ReqCoin = "/10";

    /// <summary>
    /// Cleared after the death sound plays, so the sound plays only once per script instance.
    /// </summary>
    bool playAudio = true;

    // Start is called before the first frame update
    void Start()
    {
        extraJumps = extraJumpsValue;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        audio = GetComponent<AudioSource>();

        PointsText.text = Attributes.Points + ReqCoin;
    }

    void FixedUpdate()
    {
        // True when any collider on the whatIsGround layers lies within checkRadius of
        // groundCheck.
        isGrounded = Physics2D.OverlapCircle(groundCheck.position, checkRadius, whatIsGround);

    }

    void OnBecameInvisible()//when mario is out of vision to camera, the game ends
    {
        MarioDeathSound();
        // Leaving every camera's view plays the death sound and loads StopGame three seconds
        // later.
        Invoke("LoadScene", 3f);
    }


    // Update is called once per frame
    void Update()
    {
        //if game is freeze, dont update mario position
        if (!Attributes.Isfreeze && !Attributes.IsLevelUp)
        {
            UpdatePlayerPosition();

            if (isGrounded)
            {
                // Refilled on every frame that the last FixedUpdate sample reported ground, so a
                // count spent on take-off can come back if that sample still shows ground on the
                // next frame.
                extraJumps = extraJumpsValue;
            }

            // Space is ignored once mario's y reaches 0 or more.
            if (gameObject.transform.position.y < 0)//if you are more straight to z- axis, you can't jump
            {
                if (Input.GetKeyDown(KeyCode.Space) && extraJumps > 0)
                {
                    rb.velocity = Vector2.up * jumpForce;
                    extraJumps -= 1;
                    jump_parameters();

                    audio.PlayOneShot(jumpSound);
                }
                else if (Input.GetKeyDown(KeyCode.Space) && extraJumps == 0 && isGrounded)
                {
                    print("qq");
                    // Reached only with no extra jumps left and ground underfoot; this gives the
                    // ground jump when extraJumpsValue is 0, and nothing is subtracted.
                    rb.velocity = Vector2.up * jumpForce;
                    jump_parameters();

                    audio.PlayOneShot(jumpSound);
                }
            }
            PointsText.text = Attributes.Points.ToString() + ReqCoin;
        }

        // Runs even while frozen, so the death sound follows whatever set Isfreeze.
        if (Attributes.Isfreeze && playAudio)
        {
            MarioDeathSound();
            playAudio = false;
        }
    }

    void MarioDeathSound()
    {
        audio.Stop();
        audio.PlayOneShot(dieSound);
    }

    void UnActivateObj()
    {
        this.gameObject.SetActive(false);
    }

    void LoadScene()
    {
        SceneManager.LoadScene("StopGame");
    }

    private void jump_parameters()
    {
        anim.SetBool("IsWalking", false);
        anim.SetBool("IsStanding", false);
        anim.SetBool("IsJumping", true);


    }

    private void walk_parameters()
    {
        anim.SetBool("IsWalking", true);
        anim.SetBool("IsStanding", false);
        anim.SetBool("IsJumping", false);
    }

    private void stand_parameters()
    {
        anim.SetBool("IsWalking", false);
        anim.SetBool("IsStanding", true);
        anim.SetBool("IsJumping", false);
    }


    private void UpdatePlayerPosition()//update mario position while going left and right
    {

        bool key_left, key_right;
        key_left = Input.GetKey(KeyCode.LeftArrow);
        key_right = Input.GetKey(KeyCode.RightArrow);

        // Bounds are reset every frame and written to shared Attributes fields; reaching ReqPoints
        // widens the right bound from -1 to 250.
        Attributes.MarioLeftpositionX = -17;
        Attributes.MarioRightpositionX = -1;

        if (Attributes.Points >= Attributes.ReqPoints)
        {
            Attributes.MarioRightpositionX = 250;
        }
        Vector3 scale = transform.localScale;

        // The bound is tested before moving, so a step can pass it: at x = -1.1 a right step of
        // 0.2 ends at -0.9. Steps are per frame, not scaled by Time.deltaTime, and left wins when
        // both keys are held.
        if (key_left && transform.position.x > Attributes.MarioLeftpositionX)
        {
 
            transform.Translate(-Attributes.MarioSpeed, 0.0f, 0.0f);
            // The sign of the x scale mirrors the sprite to face the direction of travel.
            scale.x = -0.3811013f;
            walk_parameters();
        }
        else if (key_right && transform.position.x < Attributes.MarioRightpositionX)
        {
            transform.Translate(Attributes.MarioSpeed, 0.0f, 0.0f);
            scale.x = 0.3811013f;
            walk_parameters();
        }
        else
        {
            stand_parameters();
        }

        transform.localScale = scale;
    }
}
