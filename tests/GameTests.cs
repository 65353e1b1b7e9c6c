using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests share the game's statics: they run one at a time, each from fresh Attributes on a new stage one,
// through play's commands and scenes and the stand-in's Frame.
public class GameTests
{
    /// <summary>
    /// Read once, before the first test's constructor uses it, so it holds the values from before
    /// any game code ran; a field holding an object gets the same object back, not its first
    /// contents.
    /// </summary>
    static readonly (FieldInfo field, object value)[] fresh = typeof(Attributes)
        .GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (f, f.GetValue(null))).ToArray();

    /// <summary>
    /// xUnit makes a new instance per test, so Played counts only this test's output.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        foreach (var (field, value) in fresh)
        {
            field.SetValue(null, value);
        }
        Console.SetOut(output);
        Program.Register();
        Host.Load("MainStage");
    }

    static void Run(string command) => Program.Run(command);

    static GameObject Live(string tag) => Host.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    static int Count(string tag) => Host.Objects.Count(o => o.activeSelf && o.tag == tag);

    /// <summary>
    /// Looked up on every use, so after a scene change it finds the new mario; on a menu scene,
    /// with no mario, First throws.
    /// </summary>
    static Transform Mario => Host.Objects.First(o => o.name == "mario").transform;

    static string Shown(string name) => Host.Objects.First(o => o.name == name).GetComponent<Text>().text;

    static bool ArrowShown => Host.Objects.First(o => o.name == "arrow").activeSelf;

    // waits for the generators to pick that tag, keeping the clock from running out meanwhile
    static void Await(string tag)
    {
        for (int frame = 0; Live(tag) == null; frame++)
        {
            Assert.True(frame < 100000, "no " + tag + " came");
            Attributes.timeLeft = 100;
            Run("wait");
        }
    }

    /// <summary>
    /// Counts whole lines, so clip coin never counts a redCoin line.
    /// </summary>
    int Played(string clip) => output.ToString().Split(Environment.NewLine).Count(line => line == "sound " + clip);

    /// <summary>
    /// Frames count from the end of the previous command; the scene must be the old one after
    /// frames − 1 and the new one after the last, since Host.Frame builds a pending scene at the
    /// end of its frame.
    /// </summary>
    static void AssertLoads(string scene, int frames)
    {
        Run("wait " + (frames - 1));
        Assert.NotEqual(scene, Host.Scene);
        Run("wait");
        Assert.Equal(scene, Host.Scene);
    }

    [Fact]
    public void MarioWalksWithinTheStageWhoseRightEdgeOpensAtTenPoints()
    {
        Run("right 60");
        Assert.InRange(Mario.position.x, -1f, -0.7f);
        Run("left 100");
        Assert.InRange(Mario.position.x, -17.2f, -17f);
        Assert.Equal(-0.3811013f, Mario.localScale.x);
        Attributes.Points = 10;
        Run("right 100");
        Assert.InRange(Mario.position.x, 2.7f, 3.3f);
    }

    [Fact]
    public void SpaceJumpsOncePerPressOnTheGroundAndBelowZero()
    {
        var mario = Live("mario");
        // A keyless frame first, so the next frame's Space is a new press.
        Run("wait");
        Run("jump");
        Assert.Equal(10, mario.GetComponent<Rigidbody2D>().velocity.y);
        Assert.True(mario.GetComponent<Animator>().GetBool("IsJumping"));
        Assert.Equal(1, Played("jump"));
        // Host.Frame directly, with Space still held from the jump, so GetKeyDown is false and no
        // new sound is expected.
        Host.Frame(KeyCode.Space);
        Assert.Equal(1, Played("jump"));
        // At y 0.5 mario is 4.5 above the ground box's top, well beyond the 0.6 check radius.
        Mario.position = new Vector3(-9, 0.5f, 0);
        Run("wait");
        Run("jump");
        Assert.Equal(1, Played("jump"));
    }

    [Fact]
    public void CoinsFallEveryHundredFramesToScoreOrCostALife()
    {
        // The first coin is expected on exactly the 100th frame.
        Run("wait 99");
        Assert.Null(Live("coins") ?? Live("RedCoins"));
        Run("wait");
        var coin = Host.Objects.Single(o => o.activeSelf && (o.tag == "coins" || o.tag == "RedCoins"));
        Assert.Equal(7, coin.transform.position.y);
        Assert.InRange(coin.transform.position.x, -13, -1);
        // The coin's own tag first, with the ground as the other side; the coin is expected gone
        // after it.
        Run("touch " + coin.tag + " ground");
        Assert.DoesNotContain(coin, Host.Objects);

        Await("coins");
        Run("touch coins");
        Assert.Equal("1/10", Shown("points"));
        // Hearts are expected to go to 2 then 1 after two red coins; the third red coin freezes
        // the game.
        for (int life = 2; life > 0; life--)
        {
            Await("RedCoins");
            Run("touch RedCoins");
            Assert.Equal(life, Host.Objects.Count(o => o.name == "heart" && o.activeSelf));
        }
        Await("RedCoins");
        Run("touch RedCoins");
        Assert.True(Attributes.Isfreeze);
        AssertLoads("StopGame", 180);
    }

    [Fact]
    public void BlocksShowFromFrameFiveHundredToSevenHundredAndBreakWhenHit()
    {
        Run("wait 499");
        Assert.Null(Live("question") ?? Live("brick"));
        Run("wait");
        Assert.Equal(1, Count("question") + Count("brick"));
        // Pairs whichever coin kind and block kind the generators picked, taking the first live
        // one of each.
        Run("touch " + (Live("coins") != null ? "coins" : "RedCoins") + " " + (Live("question") ?? Live("brick")).tag);
        Assert.Equal(4, Count("coins") + Count("RedCoins"));
        Run("wait 199");
        Assert.Equal(0, Count("question") + Count("brick"));

        Await("question");
        var block = Live("question");
        Run("touch question");
        Assert.Equal(1, Attributes.Points);
        Assert.True(block.GetComponent<Animator>().GetBool("OnHitting"));
        Run("wait 18");
        Assert.DoesNotContain(block, Host.Objects);
        Run("wait 42");
        Assert.False(Attributes.isBlockHitted);

        Await("brick");
        block = Live("brick");
        Run("touch brick");
        Assert.Equal(1, Played("blockBreak"));
        // The brick must survive 17 frames and go on the 18th, as a delay of 0.3 s would give in
        // Host.Due: 0.3 × 60 = 18 frames.
        Run("wait 17");
        Assert.Contains(block, Host.Objects);
        Run("wait");
        Assert.DoesNotContain(block, Host.Objects);
    }

    [Fact]
    public void TheClockFallsFromAHundredGainsThirtyForTheMushroomAndEndsTheGameAtZero()
    {
        Run("wait 60");
        // 60 frames at 1/60 s take one second off 100.
        Assert.Equal("99", Shown("time"));
        Run("touch mashroom");
        Assert.Equal("129", Shown("time"));
        Assert.Null(Live("mashroom"));
        // One frame's 1/60 s is more than 0.01, so the clock runs out in this frame.
        Attributes.timeLeft = 0.01f;
        Run("wait");
        Assert.True(Attributes.Isfreeze);
        AssertLoads("StopGame", 180);
    }

    [Fact]
    public void GumbasComeEveryThousandFramesAndDieWhenMarioTouchesThem()
    {
        Run("wait 999");
        Assert.Null(Live("gumba"));
        Run("wait");
        var gumba = Live("gumba");
        Assert.Equal(8, gumba.transform.position.x);
        Run("wait 60");
        Assert.InRange(gumba.transform.position.x, 5.9f, 6.1f);
        Run("touch gumba");
        Assert.Equal(1, Played("gumbaDie"));
        Run("wait 6");
        Assert.DoesNotContain(gumba, Host.Objects);

        Attributes.Points = 10;
        // Runs 1000 minus GumbaCounter frames to reach the next spawn; with 10 points three gumbas
        // are expected, at x 70, 160 and 240.
        Run("wait " + (1000 - Attributes.GumbaCounter));
        Assert.Equal(new float[] { 70, 160, 240 }, Host.Objects.Where(o => o.activeSelf && o.tag == "gumba").Select(o => o.transform.position.x));

        Run("touch childGumba");
        Assert.True(Attributes.Isfreeze);
        Assert.Null(Live("childGumba"));
        AssertLoads("StopGame", 180);
    }

    [Fact]
    public void TheCameraFollowsMarioWithTheArrowFromTenPointsUntilXTwentyFive()
    {
        var camera = Host.Objects.First(o => o.name == "camera").transform;
        Run("right 5");
        Assert.Equal(0, camera.position.x);
        Assert.False(ArrowShown);
        Attributes.Points = 10;
        Run("right 10");
        Assert.Equal(Mario.position.x, camera.position.x);
        Assert.True(ArrowShown);
        Run("right 170");
        Assert.Equal(Mario.position.x, camera.position.x);
        Assert.False(ArrowShown);
    }

    [Fact]
    public void TheCastleLeadsToStageTwoAndFallingOutOfViewEndsTheGame()
    {
        Attributes.Points = 10;
        Run("touch castle");
        Assert.Equal(1, Played("castle"));
        AssertLoads("SecondMainStage", 210);
        Assert.Equal(0, Attributes.Points);

        Host.Load("MainStage");
        // leave sends OnBecameInvisible to mario, as leaving the camera's view would.
        Run("leave mario");
        Assert.Equal(1, Played("die"));
        AssertLoads("StopGame", 180);
    }

    [Fact]
    public void StageTwoMarioWalksJumpsAndScoresQuestionBlocksWithTheCameraAndArrow()
    {
        Host.Load("SecondMainStage");
        var camera = Host.Objects.First(o => o.name == "camera").transform;
        Run("left 40");
        Assert.InRange(Mario.position.x, -6.2f, -6f);
        Run("jump");
        Assert.Equal(10, Live("mario").GetComponent<Rigidbody2D>().velocity.y);
        Mario.position = new Vector3(137, -3.5f, 0);
        Run("right 10");
        Assert.InRange(Mario.position.x, 138f, 138.2f);
        Assert.Equal(Mario.position.x, camera.position.x);
        // Live takes the first created block, the one at x 5, not one near mario; contacts need no
        // closeness here.
        Run("touch question");
        Assert.Equal("1/11", Shown("points"));
        Run("wait 18");
        Assert.Equal(10, Count("question"));
        Assert.False(ArrowShown);
        Attributes.Points = 11;
        Run("right 10");
        Assert.InRange(Mario.position.x, 139.9f, 140.2f);
        Assert.True(ArrowShown);
        Run("right 10");
        Assert.False(ArrowShown);
        // Moving onto the princess's x 178 sends no contact, which comes only from a touch
        // command.
        Mario.position = new Vector3(178, -3.5f, 0);
        Run("right 10");
        Assert.InRange(Mario.position.x, 179f, 179.2f);
    }

    [Fact]
    public void TheStageTwoClockFallsFromFortyAndEndsTheGameAtZero()
    {
        Host.Load("SecondMainStage");
        Run("wait 60");
        Assert.Equal("39", Shown("time"));
        Attributes.timeLeftS2 = 0.01f;
        Run("wait");
        Assert.True(Attributes.Isfreeze);
        AssertLoads("StopGameV2", 180);
    }

    [Fact]
    public void RocketsFlyLeftAndOneThatHitsMarioEndsTheGame()
    {
        Host.Load("SecondMainStage");
        Run("wait 99");
        Assert.Null(Live("rocket"));
        Run("wait");
        var rocket = Live("rocket");
        Assert.Equal((138.1f, -3.3f), (rocket.transform.position.x, rocket.transform.position.y));
        Run("wait 60");
        Assert.InRange(rocket.transform.position.x, 131.9f, 132.2f);
        Assert.Equal(1, Played("rocket"));
        // 350 frames in all since the load: 100 + 60 + 190.
        Run("wait 190");
        var second = Host.Objects.Last(o => o.activeSelf && o.tag == "rocket");
        Assert.Equal(138.1f, second.transform.position.x);
        Assert.InRange(second.transform.position.y, -2.66f, 2.95f);
        // leave goes to the first live rocket, the older one that the test holds.
        Run("leave rocket");
        Assert.DoesNotContain(rocket, Host.Objects);

        Attributes.Points = 5;
        Run("touch rocket");
        Assert.Equal(0, Attributes.Points);
        Assert.True(Attributes.Isfreeze);
        Assert.Null(Live("rocket"));
        AssertLoads("StopGameV2", 180);
    }

    [Fact]
    public void TheMatchFiresAHowitzerThatSlaysTheDragonWhichOtherwiseEndsTheGame()
    {
        Host.Load("SecondMainStage");
        var match = Live("match");
        Run("touch match");
        Assert.True(match.GetComponent<Animator>().GetBool("IsMatching"));
        var howitzer = Live("haubitsa");
        Run("wait 59");
        Assert.InRange(howitzer.transform.position.x, 166.6f, 166.8f);
        Assert.InRange(howitzer.transform.position.y, -1.8f, -1.7f);
        Assert.Equal(1, Played("haubitsa"));

        var dragon = Live("dragon");
        // The howitzer copy is the first side and the dragon the second, so each gets the other's
        // collider.
        Run("touch haubitsa dragon");
        Assert.Equal(1, Played("godzila"));
        Assert.InRange(Attributes.timeLeftS2, 138, 139);
        Assert.False(howitzer.GetComponent<SpriteRenderer>().enabled);
        Assert.False(howitzer.GetComponent<PolygonCollider2D>().enabled);
        Run("wait 179");
        Assert.Contains(dragon, Host.Objects);
        Run("wait");
        Assert.DoesNotContain(dragon, Host.Objects);

        Host.Load("SecondMainStage");
        Run("touch dragon");
        Assert.True(Attributes.Isfreeze);
        AssertLoads("StopGameV2", 180);
    }

    [Fact]
    public void ThePrincessStopsMarioAndTheGameEndsTwentyFiveSecondsLater()
    {
        Host.Load("SecondMainStage");
        Run("touch princess");
        Assert.True(Attributes.IsLevelUp);
        Run("right 10");
        Assert.Equal(0, Mario.position.x);
        AssertLoads("EndGame", 1490);
    }

    [Fact]
    public void TheMenuRestartsAFreshStageOneOrLoadsTheNamedScene()
    {
        Attributes.Points = 7;
        Attributes.life = 1;
        Attributes.timeLeft = 3;
        Attributes.Isfreeze = true;
        Host.Load("StopGame");
        // Run returns after the frame's end, where a pending load is built, so the new scene can
        // be read at once.
        Run("click restartScene MainStage");
        Assert.Equal("MainStage", Host.Scene);
        // One frame lets the new stage's scripts run before the values are read.
        Run("wait");
        Assert.Equal((0, 3, "100"), (Attributes.Points, Attributes.life, Shown("time")));

        Host.Load("StopGameV2");
        Run("click LoadScene SecondMainStage");
        Assert.Equal("SecondMainStage", Host.Scene);
    }

    [Fact]
    public void WhileFrozenNothingAppearsMovesOrTicksAndMarioDiesOnce()
    {
        Run("wait 100");
        var coin = Host.Objects.Single(o => o.activeSelf && (o.tag == "coins" || o.tag == "RedCoins"));
        Attributes.Isfreeze = true;
        Run("touch " + coin.tag + " ground");
        Assert.Contains(coin, Host.Objects);
        var time = Shown("time");
        Run("right 1000");
        Assert.Equal(-9, Mario.position.x);
        Assert.Equal(time, Shown("time"));
        Assert.Equal(1, Host.Objects.Count(o => o.activeSelf && (o.tag == "coins" || o.tag == "RedCoins")));
        Assert.Equal(0, Count("question") + Count("brick") + Count("gumba"));
        Assert.Equal(1, Played("die"));

        Host.Load("SecondMainStage");
        Attributes.Isfreeze = true;
        Run("wait 100");
        Assert.Null(Live("rocket"));
    }

    [Fact]
    public void CommandsThatItDoesNotKnowChangeNothing()
    {
        // None of these runs a frame: Contact checks tags before Host.Frame, and an unknown
        // command never reaches it, so the scene stays MainStage.
        Assert.Equal("no live object tagged dragon", Program.Run("touch dragon"));
        Assert.Equal("no live object tagged menu", Program.Run("click LoadScene EndGame"));
        Assert.Equal("unknown command: fly 3", Program.Run("fly 3"));
        Assert.Equal("MainStage", Host.Scene);
    }
}
