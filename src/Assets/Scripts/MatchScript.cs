using UnityEngine;
using Assets.Scripts;

public class MatchScript : MonoBehaviour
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
        // Nothing here or in restartScene clears isMatchTouched, so IsMatching stays on once set.
        if (Attributes.isMatchTouched)
        {
            anim.SetBool("IsMatching", true);
        }
    }
}
