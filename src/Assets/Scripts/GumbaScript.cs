using UnityEngine;
using Assets.Scripts;

public class GumbaScript : MonoBehaviour
{

    public GameObject myObject;
    // Start is called before the first frame update
    void Start()
    {
    }

    void OnBecameInvisible()//when gumba is out of vision to camera, camera lining left to right
    {
        Destroy(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (!Attributes.Isfreeze)
        {
            // GumbaCounter is static, shared by every GumbaScript, and counts frames: every 1000
            // unfrozen frames one gumba at x 8 before the points goal, three further along after
            // it.
            if (Attributes.Points < Attributes.ReqPoints)
            {
                Attributes.GumbaCounter += 1;
                if (Attributes.GumbaCounter == 1000)
                {
                    Instantiate(myObject, new Vector3(8, -3.7f, 0), Quaternion.identity);
                    Attributes.GumbaCounter = 0;
                }
            }
            else if (Attributes.Points >= Attributes.ReqPoints)
            {
                Attributes.GumbaCounter += 1;
                if (Attributes.GumbaCounter == 1000)
                {
                    Instantiate(myObject, new Vector3(70, -3.7f, 0), Quaternion.identity);
                    Instantiate(myObject, new Vector3(160, -3.7f, 0), Quaternion.identity);
                    Instantiate(myObject, new Vector3(240, -3.7f, 0), Quaternion.identity);
                    Attributes.GumbaCounter = 0;
                }
            }
        }
    }
}
