/*
 * Makes the camera follow mario horizontally from the start, at the offset measured in Start. It
 * shows the arrow once Attributes.Points reaches this class's own requirement of 11, and hides it
 * again once mario's x reaches 141.
 */
using UnityEngine;

public class CameraFollowScriptS2 : MonoBehaviour
{
    public GameObject mario;
    float xdiff;

    private int ReqPoints = 11;

    [SerializeField]
    public GameObject arrowImage;

    // Start is called before the first frame update
    void Start()
    {
        imageOn();
        if (mario != null )
        {
            xdiff = transform.position.x - mario.transform.position.x;
        }
    }

    void imageOn()
    {
        if (Assets.Scripts.Attributes.Points >= ReqPoints)
        {
            arrowImage.SetActive(true);
        }
        else
        {
            arrowImage.SetActive(false);
        }
        // Checked last, so it overrides the points check.
        if (mario.transform.position.x >= 141)
        {
            arrowImage.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mario != null)
        {
           
            gameObject.transform.position = new Vector3(mario.transform.position.x + xdiff,
            gameObject.transform.position.y, gameObject.transform.position.z);

        }

        imageOn();

    }
}
