/*
 * Counts unfrozen frames in Attributes.BlockCounter. At frame 500 it spawns one of the first two
 * prefabs at a random x on a fixed row, and at 700 it removes that block and restarts, so each
 * block lasts 200 counted frames.
 */
using UnityEngine;
using Assets.Scripts;

public class GenerateBlocks : MonoBehaviour
{
    public GameObject[] myObjectsArray;
    GameObject obj;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (!Attributes.Isfreeze)
        {
            Attributes.BlockCounter += 1;
            if (Attributes.BlockCounter == 500)
            {
                obj = Instantiate(myObjectsArray[Random.Range(0, 2)],
                new Vector3(Random.Range(-17.67f, -0.35f), -1.47f, 0), Quaternion.identity);
            }
            else if (Attributes.BlockCounter == 700)
            {
                Destroy(obj);
                Attributes.BlockCounter = 0;
            }
        }
    }
}
