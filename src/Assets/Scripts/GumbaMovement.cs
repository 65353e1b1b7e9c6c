using UnityEngine;
using Assets.Scripts;

public class GumbaMovement : MonoBehaviour
{

    public AudioClip gumbaDie;
    AudioSource audio;
    // Start is called before the first frame update
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        if (this.gameObject.tag == "gumba" && collisionBody.gameObject.tag == "mario")
        {
            audio.PlayOneShot(gumbaDie);
            // The AudioSource sits on this object, so the die sound is cut off when it is
            // destroyed 0.1 s later.
            Destroy(gameObject, 0.1f);//speed of destroying
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!Attributes.Isfreeze)
        {
            // GumbaSpeed is scaled by deltaTime: 2 means 2 units per second to the left.
            transform.Translate(-Attributes.GumbaSpeed * Time.deltaTime, 0, 0);
        }
        

    }
}
