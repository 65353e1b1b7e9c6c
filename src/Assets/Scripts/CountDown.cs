using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Assets.Scripts;

public class CountDown : MonoBehaviour
{
    public Text counterText;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A freeze from any source also stops this clock.
        if (!Attributes.Isfreeze)
        {
            Attributes.timeLeft -= Time.deltaTime;
            counterText.text = Mathf.Round(Attributes.timeLeft).ToString();

        }

        // This runs every frame while time is at or below 0, scheduling another LoadScene call
        // each time until the scene changes.
        if (Attributes.timeLeft <= 0)
        {
            Attributes.Isfreeze = true;

            Invoke("LoadScene", 3f);
        }
    }
    void LoadScene()
    {
        SceneManager.LoadScene("StopGame");
    }
}
