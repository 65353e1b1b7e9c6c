using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public class CountDownS2 : MonoBehaviour
{
    public Text counterText;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A freeze from rockets, the dragon or the timer itself also stops this clock.
        if (!Attributes.Isfreeze)
        {
            Attributes.timeLeftS2 -= Time.deltaTime;
            counterText.text = Mathf.Round(Attributes.timeLeftS2).ToString();
            
        }

        // HaubitsaScriptS2 can add 100 to timeLeftS2, pushing it back above 0.
        if (Attributes.timeLeftS2 <= 0)
        {
            Attributes.Isfreeze = true;
           

            Invoke("LoadScene", 3f);
        }
    }
    void LoadScene()
    {
        SceneManager.LoadScene("StopGameV2");
    }
}
