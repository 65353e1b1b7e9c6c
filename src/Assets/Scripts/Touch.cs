using UnityEngine;

public class Touch : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// Removes both coin kinds on contact, with no score and regardless of freeze.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionBody)
    {
        if (collisionBody.gameObject.tag == "coins")
        {
            Destroy(collisionBody.gameObject);

        }
        else if (collisionBody.gameObject.tag == "RedCoins")
        {
            Destroy(collisionBody.gameObject);
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
