using UnityEngine;
using Assets.Scripts;

public class GenerateCoins : MonoBehaviour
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
            Attributes.Counter += 1;

            // One coin per 100 unfrozen frames at y 7, x between -13 and -1; only indices 0 and 1
            // are picked.
            if (Attributes.Counter == 100)
            {
                Instantiate(myObjectsArray[Random.Range(0, 2)],
                new Vector3(Random.Range(-13f, -1f),7, 0), Quaternion.identity);

                Attributes.Counter = 0;
            }
        }
    }
}
