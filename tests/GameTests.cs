using System.Linq;
using Assets.Scripts;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The tests share the game's statics: they run one at a time, each from fresh Attributes on a new stage one.
public class GameTests
{
    public GameTests()
    {
        typeof(Attributes).TypeInitializer.Invoke(null, null);
        Program.Register();
        Host.Load("MainStage");
    }

    static GameObject Live(string tag) => Host.Objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

    static Transform Mario => Live("mario").transform;

    [Fact]
    public void MarioWalksRightToTheStageEdgeWhichOpensAtTenPoints()
    {
        Program.Run("right 60");
        Assert.InRange(Mario.position.x, -1f, -0.7f);
        Attributes.Points = 10;
        Program.Run("right 10");
        Assert.InRange(Mario.position.x, 1f, 1.3f);
    }
}
