using UnityEngine;

public class GroundTouch : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        // While frozen, coins that reach the ground are left in place.
        if (!Assets.Scripts.Attributes.Isfreeze)
        {
            if (collisionBody.gameObject.tag == "coins" || collisionBody.gameObject.tag == "RedCoins")
            {
                Destroy(collisionBody.gameObject);

            }
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
