/*
 * Handles what mario touches in the first stage: coins score, red coins cost a life and a heart,
 * question blocks score and animate, bricks break, mushrooms add 30 seconds and the castle moves
 * on to SecondMainStage. It also polls the IsGumbaTouched flag set by ChildGumbaScript each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public class MarioTouch : MonoBehaviour
{
    public GameObject[] Hearts;

    AudioSource audio;
    public AudioClip coinSound;
    public AudioClip redCoinSound;
    public AudioClip blockBreakSound;
    public AudioClip castleTouchSound;
    public AudioClip mashroomTouchSound;

    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        if (collisionBody.gameObject.tag == "coins")
        {
            Destroy(collisionBody.gameObject);
            Attributes.Points += 1;
            audio.PlayOneShot(coinSound);
        }
        else if (collisionBody.gameObject.tag == "RedCoins")
        {
            Destroy(collisionBody.gameObject);
            audio.PlayOneShot(redCoinSound);
            // Hearts is indexed by the remaining life: from 3, the first red coin hides Hearts[2]
            // and the second hides Hearts[1]; the third brings life to 0, which freezes the stage
            // and loads StopGame three seconds later instead.
            Attributes.life -= 1;
            if (Attributes.life <= 0)
            {
                Attributes.Isfreeze = true;
                Invoke("LoadEndingScene", 3f);
            }
            else
            {
                Hearts[Attributes.life].SetActive(false);
            }

        }
        else if (collisionBody.gameObject.tag == "question")
        {
            audio.PlayOneShot(coinSound);
            Attributes.isBlockHitted = true;
            Invoke("SetBoolBack", 1f);

            Destroy(collisionBody.gameObject, 0.3f);
            Attributes.Points += 1;
        }
        else if (collisionBody.gameObject.tag == "brick")
        {
            Destroy(collisionBody.gameObject, 0.3f);
            audio.PlayOneShot(blockBreakSound);
        }
        else if (collisionBody.gameObject.tag == "mashroom")
        {
            audio.PlayOneShot(mashroomTouchSound);
            Attributes.timeLeft += 30;
            Destroy(collisionBody.gameObject);
        }
        else if(collisionBody.gameObject.tag == "castle")
        {
            // IsLevelUp stops mario's input; after 3.5 seconds the object is deactivated and
            // LoadScene runs.
            Attributes.IsLevelUp = true;
            nextLevel();
            Invoke("UnActivateObj",3.5f);
            Invoke("LoadScene",3.5f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        CheckGumbaTouch();
    }

    void nextLevel()
    {
        audio.Stop();
        audio.PlayOneShot(castleTouchSound);
    }

    void UnActivateObj()
    {
        this.gameObject.SetActive(false);
    }

    void LoadScene()
    {
        // Points and IsLevelUp are cleared before loading, so the second stage starts at 0 points
        // with input enabled.
        Attributes.Points = 0;
        Attributes.IsLevelUp = false;
        SceneManager.LoadScene("SecondMainStage");
    }

    void LoadEndingScene()
    {
        SceneManager.LoadScene("StopGame");
    }

    void SetBoolBack()
    {
        Attributes.isBlockHitted = false;
    }

    void CheckGumbaTouch()
    {
        if (Attributes.IsGumbaTouched)
        {
            Invoke("LoadEndingScene", 3f);
            // Clearing the flag right away makes each gumba touch schedule StopGame only once.
            Attributes.IsGumbaTouched = false;
        }
    }
}
