/*
 * Moves the projectile right and up every frame, even while frozen, and plays its launch sound on
 * the first Update. When it enters the dragon it plays the other sound, adds 100 seconds to the
 * second stage timer and hides itself, removing the dragon three seconds later.
 */
using UnityEngine;
using Assets.Scripts;

public class HaubitsaScriptS2 : MonoBehaviour
{
    bool playAudio = true;

    AudioSource audio;
    public AudioClip haubitsaSound;
    public AudioClip godzilaSound;

    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        if (this.gameObject.tag == "haubitsa" && collisionBody.gameObject.tag == "dragon")
        {
            startSound(godzilaSound);
            Attributes.timeLeftS2 += 100;
            // Hidden rather than destroyed so its AudioSource can keep playing; the disabled
            // collider stops further triggers.
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<PolygonCollider2D>().enabled = false;
            Destroy(collisionBody.gameObject, 3);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(4f * Time.deltaTime, 1 * Time.deltaTime, 0);

        if (playAudio)
        {
            startSound(haubitsaSound);
            playAudio = false;
        }
    }

    void startSound(AudioClip sound)
    {
        audio.Stop();
        audio.PlayOneShot(sound);
    }
}
