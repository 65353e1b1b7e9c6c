/*
 * Counts unfrozen frames in Attributes.rocketCounter. It spawns a ground rocket from prefab 0 at
 * frame 100 and a rocket from prefab 1 at a random height at frame 350, then restarts, so each
 * 350-frame cycle gives one of each.
 */
using UnityEngine;
using Assets.Scripts;

public class GenerateRockets : MonoBehaviour
{
    public GameObject[] myObjectsArray;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!Attributes.Isfreeze)
        {
            Attributes.rocketCounter += 1;

            if (Attributes.rocketCounter == 100)
            {
                Instantiate(myObjectsArray[0],
                new Vector3(138.1f, -3.3f, 0), Quaternion.identity);
            }

            if (Attributes.rocketCounter == 350)
            {
                Instantiate(myObjectsArray[1],
                new Vector3(138.1f, Random.Range(-2.66f, 2.95f), 0), Quaternion.identity);

                Attributes.rocketCounter = 0;
            }
        }
    }
}
