using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static FatherLevel;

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
            GameObject enemy = Make("Enemy1", 0.5f, 0.6f, "Enemy");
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

    [Fact]
    public void TheKeyTakenWithEOpensTheFinalDoorAndIsSpent()
    {
        GameObject kid = Scene.Kid(0);
        GameObject key = Make("Llave", 3, 0.6f);
        key.Add<SpriteRenderer>();
        key.Box(0.6f, 0.6f, true).enabled = false;
        CigaTake take = key.Add<CigaTake>(c => { c.ObjectType = 1; c.SpriteUse = Make("E", 3, 1.5f); c.enabled = false; });
        take.SpriteUse.Add<SpriteRenderer>();
        GameObject letter = Make("Letra", 3, 2);
        letter.SetActive(false);
        Make("ActiveKey", 0, 0.6f).Add<ActiveKey>(a => { a.Llave = key; a.Letra = letter; }).gameObject.Box(1, 1, true);
        GameObject door = Make("FinalDoor", 6, 0.6f);
        door.Box(1, 1.2f, true);
        FinalDoor final = door.Add<FinalDoor>(f => { f.KeyEnemy = kid; f.SpriteUse = Make("E", 6, 1.5f); });
        final.SpriteUse.Add<SpriteRenderer>();

        Scene.Walk(kid, 3);
        Scene.Press("e");
        Assert.True(kid.GetComponent<CharacterCKid>().Keys);
        Assert.Equal(1, kid.GetComponent<ObjectLiveManagerKid>()._ObjectType);
        Scene.Walk(kid, 6);
        Scene.Press("e");
        Assert.True(final.key);
        Assert.False(kid.GetComponent<CharacterCKid>().Keys);
        Assert.Null(GameObject.Find("Llave"));
    }

    [Theory]
    [InlineData(0.6f, true)]
    [InlineData(5f, false)]
    public void AnEnemyWhoseSightLineCrossesTheDetectorReloadsTheLevelASecondLater(float sightY, bool reloads)
    {
        Level(() =>
        {
            Scene.Kid(0);
            Make("Enemy", 4, 0.6f).Add<Enemy>(e =>
            {
                e.pointA = Make("A", 3, sightY).transform;
                e.pointB = Make("B", -3, sightY).transform;
            });
        });
        Scene.Run(45);
        Assert.Single(Host.Loaded);
        Scene.Run(10);
        Assert.Equal(reloads ? 2 : 1, Host.Loaded.Count);
    }
}
