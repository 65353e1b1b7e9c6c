/*
 * Keeps the camera at a fixed horizontal offset from mario once Attributes.Points reaches
 * ReqPoints, and shows the arrow image only while that goal is met and mario is left of x = 25.
 */
using UnityEngine;

public class CameraFollowScript : MonoBehaviour
{
    public GameObject mario;
    float xdiff;

    [SerializeField]
    public GameObject arrowImage;
    // Start is called before the first frame update
    void Start()
    {
        imageOn();
        // The offset is taken only here, so if the goal is met later xdiff stays 0 and the camera
        // centres on mario's x.
        if (mario != null && Assets.Scripts.Attributes.Points >= Assets.Scripts.Attributes.ReqPoints)
        {
            xdiff = transform.position.x - mario.transform.position.x;
        }
    }

    void imageOn()
    {
        if (Assets.Scripts.Attributes.Points >= Assets.Scripts.Attributes.ReqPoints)
        {
            arrowImage.SetActive(true);
        }
        else
        {
            arrowImage.SetActive(false);
        }
        // Runs after the points check, so passing x = 25 always hides the arrow.
        if (mario.transform.position.x >= 25)
        {
            arrowImage.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mario != null && Assets.Scripts.Attributes.Points >= Assets.Scripts.Attributes.ReqPoints)
        {
           
            gameObject.transform.position = new Vector3(mario.transform.position.x + xdiff,
            gameObject.transform.position.y, gameObject.transform.position.z);

        }

        imageOn();
    }
}
