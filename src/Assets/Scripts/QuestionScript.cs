using UnityEngine;
using Assets.Scripts;

public class QuestionScript : MonoBehaviour
{
    Animator anim;//Lets create object of animator
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // Driven by one global flag, so all question blocks switch animation together.
        if (Attributes.isBlockHitted)
        {
            anim.SetBool("OnHitting", true);
            anim.SetBool("OnQuestion", false);
        }
        else
        {
            anim.SetBool("OnHitting", false);
            anim.SetBool("OnQuestion", true);
        }
    }
}
