using UnityEngine;
using UnityEngine.SceneManagement;
using Assets.Scripts;

public class LoadMyScene : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public void restartScene(string sceneName)
    {
        // LoadScene completes on the next frame, so these resets land before the new scene's
        // scripts start. Counters and touch flags not listed keep their values.
        SceneManager.LoadScene(sceneName);

        Attributes.Points = 0;
        Attributes.life = 3;
        Attributes.Counter = 0;
        Attributes.timeLeft = 100.0f;
        Attributes.Isfreeze = false;
        Attributes.IsLevelUp = false;
        Attributes.timeLeftS2 = 40.0f;

    }
    // Update is called once per frame
    void Update()
    {
    }
}
