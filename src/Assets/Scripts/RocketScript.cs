using UnityEngine;
using Assets.Scripts;

public class RocketScript : MonoBehaviour
{
    AudioSource audio;
    public AudioClip rocketSound;

    bool playAudio = true;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnBecameInvisible()//when rocket is out of vision to camera
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Attributes.Isfreeze && !Attributes.IsLevelUp)
        {
            // The launch sound starts on the first unfrozen frame; playAudio keeps it to once per
            // rocket.
            if (playAudio)
            {
                rocketStart();
                playAudio = false;
            }

            // 6 units per second to the left, stopped while frozen or levelling up.
            transform.Translate(-6 * Time.deltaTime, 0, 0);
        }
    }

    void rocketStart()
    {
        audio.Stop();
        audio.PlayOneShot(rocketSound);
    }
}
