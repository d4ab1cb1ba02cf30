using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class KidTests
{
    public KidTests() => Scene.New();

    /// <summary>Loads the kid's level (scene 3) as built by the given builder.</summary>
    static void Level(System.Action build)
    {
        Host.Scenes[3] = build;
        SceneManager.LoadScene(3);
        Scene.Run(1);
    }

    [Fact]
    public void AnEnemyTouchingTheDetectorEmptiesTheKidsLivesAndTheLevelReloadsOnceASecondLater()
    {
        bool first = true;
        Level(() =>
        {
            GameObject kid = Scene.Kid(0, lives: 2);
            if (!first) return;
            first = false;
            GameObject enemy = Scene.Make("Enemy1", 0.5f, 0.6f, "Enemy");
            enemy.Box(0.6f, 1.2f, true);
            enemy.Add<Enemy1>(e => e.player = kid.transform);
        });
        Scene.Run(2);
        Assert.Equal(0, GameObject.Find("Child").GetComponent<ObjectLiveManagerKid>().Lives);
        Scene.Run(45);
        Assert.Single(Host.Loaded);
        Scene.Run(10);
        Assert.Equal(new[] { 3, 3 }, Host.Loaded);
        Assert.Equal(2, GameObject.Find("Child").GetComponent<ObjectLiveManagerKid>().Lives);
        Scene.Run(60);
        Assert.Equal(2, Host.Loaded.Count);
    }
}
