/*
 * When an object tagged childGumba is entered by mario, it raises IsGumbaTouched and Isfreeze and
 * removes itself; MarioTouch polls IsGumbaTouched each frame and loads StopGame three seconds
 * later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ChildGumbaScript : MonoBehaviour
{
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        if (this.gameObject.tag == "childGumba" && collisionBody.gameObject.tag == "mario")
        {
            Assets.Scripts.Attributes.IsGumbaTouched = true;
            Assets.Scripts.Attributes.Isfreeze = true;
            Destroy(gameObject);
         
        }
    }

    void LoadEndingScene()
    {
        SceneManager.LoadScene("StopGame");
    }



    void checkFreeze()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
