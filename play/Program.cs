// The start: it does the host's part for the game's scripts. It builds each scene's objects in code,
// turns typed commands into keys and contacts, and prints what the screen shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Maps each scene name to a builder that Host.Load runs after clearing every object, so each
    /// builder makes its scene from nothing. The three menus share one builder: one object tagged
    /// menu with LoadMyScene, which click finds by that tag.
    /// </summary>
    public static void Register()
    {
        Host.Scenes["MainStage"] = MainStage;
        Host.Scenes["SecondMainStage"] = SecondMainStage;
        foreach (var menu in new[] { "StopGame", "StopGameV2", "EndGame" })
        {
            Host.Scenes[menu] = () => Thing("menu", 0, 0).AddComponent<LoadMyScene>();
        }
    }

    /// <summary>
    /// Runs until standard input ends; sounds printed during the frames appear above the reply of
    /// the command that caused them.
    /// </summary>
    static void Main()
    {
        Register();
        Host.Load("MainStage");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    // one command; what the screen shows after it, or why nothing happened
    public static string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A missing or non-numeric count means 1, so "right" and "right x" each hold the key for
        // one frame; zero or a negative count runs no frame but still returns the screen.
        int count = words.Length > 1 && int.TryParse(words[1], out var n) ? n : 1;
        switch (words.FirstOrDefault())
        {
            case "right":
                Frames(count, KeyCode.RightArrow);
                break;
            case "left":
                Frames(count, KeyCode.LeftArrow);
                break;
            case "wait":
                Frames(count);
                break;
            // One frame whatever the count. Two jumps in a row keep Space held in both frames, so
            // GetKeyDown sees a press only in the first; a wait between them releases it.
            case "jump":
                Host.Frame(KeyCode.Space);
                break;
            // Each side gets OnTriggerEnter2D with the other's collider; with one tag the other
            // side is mario, so "touch coins" gives the coin mario's collider and mario the
            // coin's. Four or more words fall to default.
            case "touch" when words.Length == 2 || words.Length == 3:
                return Contact(new[] { words[1], words.Length == 3 ? words[2] : "mario" }, objects =>
                {
                    objects[0].SendMessage("OnTriggerEnter2D", objects[1].GetComponent<Collider2D>());
                    objects[1].SendMessage("OnTriggerEnter2D", objects[0].GetComponent<Collider2D>());
                });
            case "leave" when words.Length == 2:
                return Contact(new[] { words[1] }, objects => objects[0].SendMessage("OnBecameInvisible"));
            // words[1] is the method and words[2] its argument, which must be a registered scene
            // or the command counts as unknown. Only menu scenes build an object tagged menu, so
            // on a stage the reply names that tag.
            case "click" when words.Length == 3 && Host.Scenes.ContainsKey(words[2]):
                return Contact(new[] { "menu" }, objects => objects[0].SendMessage(words[1], words[2]));
            default:
                return "unknown command: " + command;
        }
        return Screen();
    }

    static void Frames(int count, params KeyCode[] held)
    {
        for (int i = 0; i < count; i++)
        {
            Host.Frame(held);
        }
    }

    /// <summary>
    /// The earliest created match wins; inactive templates are skipped, so only their instantiated
    /// copies can be touched.
    /// </summary>
    static GameObject Live(string tag) => Host.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    // a frame in which the first live objects with those tags get the contact
    static string Contact(string[] tags, Action<GameObject[]> contact)
    {
        // Every tag is resolved before the frame; on a missing one no frame runs, so a failed
        // contact costs no game time.
        var objects = tags.Select(Live).ToArray();
        int missing = Array.IndexOf(objects, null);
        if (missing >= 0)
        {
            return "no live object tagged " + tags[missing];
        }
        Host.Frame(() => contact(objects));
        return Screen();
    }

    static GameObject Named(string name) => Host.Objects.FirstOrDefault(o => o.name == name);

    // the scene's name and, on a stage, its texts, hearts, mario, camera and arrow, then the tags of the live objects
    static string Screen()
    {
        var line = Host.Scene;
        var mario = Named("mario");
        // Only the stages build a mario, so menus show just the scene and tags; on a stage the
        // points, time, camera and arrow objects must exist, or this line throws.
        if (mario != null)
        {
            line += " | points " + Named("points").GetComponent<Text>().text + " | time " + Named("time").GetComponent<Text>().text;
            if (Named("heart") != null)
            {
                line += " | hearts " + Host.Objects.Count(o => o.name == "heart" && o.activeSelf);
            }
            line += $" | mario {mario.transform.position.x:0.0},{mario.transform.position.y:0.0} | camera {Named("camera").transform.position.x:0.0}"
                + " | arrow " + (Named("arrow").activeSelf ? "shown" : "hidden");
        }
        // Untagged objects are left out; each live object adds its own tag, so three live coins
        // show coins three times.
        return line + " | " + string.Join(" ", Host.Objects.Where(o => o.activeSelf && o.tag != "Untagged").Select(o => o.tag));
    }

    // an object that can be touched; with no tag, one that can't
    static GameObject Thing(string tag, float x, float y, string name = null)
    {
        var thing = new GameObject(name ?? tag);
        thing.transform.position = new Vector3(x, y, 0);
        if (name == null)
        {
            thing.tag = tag;
            thing.AddComponent<PolygonCollider2D>();
        }
        return thing;
    }

    static GameObject Prefab(GameObject thing)
    {
        thing.SetActive(false);
        return thing;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Text Text(string name) => Thing(null, 0, 0, name).AddComponent<Text>();

    // mario on the ground, with T, his stage's script
    static GameObject Mario<T>(float x) where T : MonoBehaviour, new()
    {
        var mario = Thing("mario", x, -3.5f);
        mario.transform.localScale = new Vector3(0.3811013f, 0.3811013f, 1);
        mario.AddComponent<Rigidbody2D>();
        mario.AddComponent<Animator>();
        mario.AddComponent<AudioSource>();
        var ground = Thing("ground", 0, -4.5f);
        // Mario stays on layer 0, so the mask 1 << 8 = 256 matches only the ground.
        ground.layer = 8;
        ground.transform.localScale = new Vector3(600, 1, 1);
        // Fields are bound by name through dynamic when the scene is built, so a field that T
        // lacks throws a RuntimeBinderException only then.
        dynamic script = mario.AddComponent<T>();
        script.groundCheck = mario.transform;
        script.checkRadius = 0.6f;
        script.whatIsGround = (LayerMask)(1 << ground.layer);
        script.jumpForce = 10;
        script.extraJumpsValue = 1;
        script.jumpSound = Clip("jump");
        script.dieSound = Clip("die");
        script.PointsText = Text("points");
        return mario;
    }

    static void MainStage()
    {
        // Stage one's mario starts at x -9 and also carries MarioTouch, which holds the untagged
        // hearts and the sounds.
        var mario = Mario<MarioScript>(-9);
        var touch = mario.AddComponent<MarioTouch>();
        touch.Hearts = new[] { Thing(null, -17, 4, "heart"), Thing(null, -16, 4, "heart"), Thing(null, -15, 4, "heart") };
        touch.coinSound = Clip("coin");
        touch.redCoinSound = Clip("redCoin");
        touch.blockBreakSound = Clip("blockBreak");
        touch.castleTouchSound = Clip("castle");
        touch.mashroomTouchSound = Clip("mashroom");
        Named("ground").AddComponent<GroundTouch>();

        var camera = Thing(null, 0, 0, "camera").AddComponent<CameraFollowScript>();
        camera.mario = mario;
        camera.arrowImage = Thing(null, 0, 3, "arrow");
        Thing(null, 0, 0, "CountDown").AddComponent<CountDown>().counterText = Text("time");

        var stage = Thing(null, 0, 0, "stage");
        stage.AddComponent<GenerateCoins>().myObjectsArray = new[] { Prefab(Thing("coins", 0, 0)), Prefab(Thing("RedCoins", 0, 0)) };
        var question = Prefab(Thing("question", 0, 0));
        question.AddComponent<QuestionScript>();
        question.AddComponent<Animator>();
        question.AddComponent<Touch>();
        var brick = Prefab(Thing("brick", 0, 0));
        brick.AddComponent<Touch>();
        stage.AddComponent<GenerateBlocks>().myObjectsArray = new[] { question, brick };
        var gumba = Prefab(Thing("gumba", 0, 0));
        gumba.AddComponent<AudioSource>();
        gumba.AddComponent<GumbaMovement>().gumbaDie = Clip("gumbaDie");
        stage.AddComponent<GumbaScript>().myObject = gumba;

        Thing("mashroom", -5, 1);
        Thing("childGumba", -15, -3.7f).AddComponent<ChildGumbaScript>();
        Thing("castle", 245, -2);
    }

    static void SecondMainStage()
    {
        // Stage two has no MarioTouch; its sounds and the inactive howitzer template go on
        // MarioScriptS2 itself.
        var mario = Mario<MarioScriptS2>(0);
        var script = mario.GetComponent<MarioScriptS2>();
        script.coinSound = Clip("coin");
        script.matchSound = Clip("match");
        script.PrincessSound = Clip("princess");
        var haubitsa = Prefab(Thing("haubitsa", 0, 0));
        haubitsa.AddComponent<SpriteRenderer>();
        haubitsa.AddComponent<AudioSource>();
        var howitzer = haubitsa.AddComponent<HaubitsaScriptS2>();
        howitzer.haubitsaSound = Clip("haubitsa");
        howitzer.godzilaSound = Clip("godzila");
        script.myHaubitsa = haubitsa;

        var camera = Thing(null, 0, 0, "camera").AddComponent<CameraFollowScriptS2>();
        camera.mario = mario;
        camera.arrowImage = Thing(null, 0, 3, "arrow");
        Thing(null, 0, 0, "CountDown").AddComponent<CountDownS2>().counterText = Text("time");

        var rockets = new GameObject[2];
        for (int i = 0; i < rockets.Length; i++)
        {
            rockets[i] = Prefab(Thing("rocket", 0, 0));
            rockets[i].AddComponent<AudioSource>();
            rockets[i].AddComponent<RocketScript>().rocketSound = Clip("rocket");
        }
        Thing(null, 0, 0, "stage").AddComponent<GenerateRockets>().myObjectsArray = rockets;
        // Eleven live blocks, not templates, every 12 units: x 5, 17, and so on up to 5 + 12 × 10
        // = 125.
        for (int i = 0; i < 11; i++)
        {
            var question = Thing("question", 5 + 12 * i, 1);
            question.AddComponent<QuestionScript>();
            question.AddComponent<Animator>();
        }
        var match = Thing("match", 150, -3.5f);
        match.AddComponent<MatchScript>();
        match.AddComponent<Animator>();
        Thing("dragon", 172, -2);
        Thing("princess", 178, -3.5f);
    }
}
