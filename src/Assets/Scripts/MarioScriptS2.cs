/*
 * Drives mario in the second stage and reacts to what he touches. While neither Isfreeze nor
 * IsLevelUp is set, Update handles arrow-key movement inside x bounds, Space jumps and the points
 * text. The trigger handler scores points, freezes the stage or ends it. Freezing resets Points
 * and leads to StopGameV2 after three seconds, while touching the princess leads to EndGame after
 * 25.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public class MarioScriptS2 : MonoBehaviour
{
    Animator anim;//Lets create object of animator
    public float jumpForce;
    bool IsGrounded;
    public Transform groundCheck;
    public float checkRadius;
    public LayerMask whatIsGround;
    int extraJumps;
    public int extraJumpsValue;
    Rigidbody2D rb;
    public GameObject myHaubitsa;
    int haubitsaCounter;

    public Text PointsText;

    AudioSource audio;
    public AudioClip coinSound;
    public AudioClip matchSound;
    public AudioClip PrincessSound;
    public AudioClip dieSound;
    public AudioClip jumpSound;

    bool playAudio = true;

    // Start is called before the first frame update
    void Start()
    {

        audio = GetComponent<AudioSource>();

        extraJumps = extraJumpsValue;
        rb = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // The "/11" suffix matches the 11 points that widen the right bound in
        // UpdatePlayerPosition.
        PointsText.text = Attributes.Points + "/11";
    }

    void FixedUpdate()
    {
        IsGrounded = Physics2D.OverlapCircle(groundCheck.position, checkRadius, whatIsGround);
    }

    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        if (collisionBody.gameObject.tag == "match")
        {
            // Setting isMatchTouched starts the match animation in MatchScript; the match itself
            // is removed 0.4 seconds later.
            startSound(matchSound);
            Attributes.isMatchTouched = true;
            Destroy(collisionBody.gameObject, 0.4f);

            // The loop leaves haubitsaCounter at 1000, and it stays there on later touches, so the
            // check below holds and a projectile is spawned at a fixed spot on every match touch.
            while (haubitsaCounter != 1000)
            {
                haubitsaCounter += 1;
            }

            if (haubitsaCounter == 1000)
            {
                Instantiate(myHaubitsa, new Vector3(162.7009f, -2.77984f, 0), Quaternion.identity);
            }
        } 

        else if (collisionBody.gameObject.tag == "question")
        {
            audio.PlayOneShot(coinSound);
            // isBlockHitted drives the QuestionScript animation and is cleared by SetBoolBack
            // after one second; the block is removed after 0.3 seconds and scores one point.
            Attributes.isBlockHitted = true;
            Invoke("SetBoolBack", 1f);

            Destroy(collisionBody.gameObject, 0.3f);
            Attributes.Points += 1;
        }
        else if (collisionBody.gameObject.tag == "rocket")
        {
            FreezeScene();
            Destroy(collisionBody.gameObject);
        }
        else if (collisionBody.gameObject.tag == "dragon")
        {
            FreezeScene();
            // mario is destroyed three seconds after the dragon hit, the same delay as the
            // scheduled scene load.
            Destroy(gameObject, 3);
        }
        else if (collisionBody.gameObject.tag == "princess")
        {
            // IsLevelUp halts input here and rockets in RocketScript; the walk flags stay set
            // until EndGame loads after 25 seconds.
            Attributes.IsLevelUp = true;
            startSound(PrincessSound);
            walk_parameters();
            Invoke("EndScene", 25f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (!Attributes.Isfreeze && !Attributes.IsLevelUp)
        {
            UpdatePlayerPosition();//update mario position while going left and right

            if (IsGrounded)
            {
                extraJumps = extraJumpsValue;
            }

            if (gameObject.transform.position.y < 0)//if you are more straight to z- axis, you can't jump
            {
                if (Input.GetKeyDown(KeyCode.Space) && extraJumps > 0)
                {
                    rb.velocity = Vector2.up * jumpForce;
                    extraJumps -= 1;
                    jump_parameters();

                    audio.PlayOneShot(jumpSound);
                }
                else if (Input.GetKeyDown(KeyCode.Space) && extraJumps == 0)
                {
                    // This jump needs no ground contact, so with extraJumps at 0 Space keeps
                    // launching mario while his y is below 0.
                    rb.velocity = Vector2.up * jumpForce;
                    jump_parameters();

                    audio.PlayOneShot(jumpSound);
                }
            }

            PointsText.text = Attributes.Points + "/11";
        }

        // Runs while frozen, so the death sound plays once before playAudio is cleared.
        if (Attributes.Isfreeze && playAudio)
        {
            startSound(dieSound);
            playAudio = false;
        }
    }

    void startSound(AudioClip sound)
    {
        // Stopping first cuts off any clip still playing, so the new one is heard alone.
        audio.Stop();
        audio.PlayOneShot(sound);
    }

    void FreezeScene()
    {
        // Points are zeroed as soon as the stage freezes; UnActivateObj and LoadScene both fire
        // three seconds later.
        Attributes.Points = 0;
        Attributes.Isfreeze = true;
        Invoke("UnActivateObj", 3f);
        Invoke("LoadScene", 3f);
    }

    void UnActivateObj()
    {
        this.gameObject.SetActive(false);
    }

    void LoadScene()
    {
        SceneManager.LoadScene("StopGameV2");
    }

    void EndScene()
    {
        SceneManager.LoadScene("EndGame");
    }

    void SetBoolBack()
    {
        Attributes.isBlockHitted = false;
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

        // Bounds are reset each frame: x runs from -6 to 138, with the right bound moved to 179
        // once Points reaches 11.
        Attributes.MarioLeftpositionX = -6;
        Attributes.MarioRightpositionX = 138;

        if (Attributes.Points >= 11)
        {
            Attributes.MarioRightpositionX = 179;
        }
        Vector3 scale = transform.localScale;

        // The bound is tested before stepping, so at x = 137.9 one right step of 0.2 ends at
        // 138.1.
        if (key_left && transform.position.x > Attributes.MarioLeftpositionX)
        {
            transform.Translate(-Attributes.MarioSpeed, 0.0f, 0.0f);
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
