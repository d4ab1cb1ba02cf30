/*
 * Drives the kid's level through key presses and walks, checking movement, crawling, hiding,
 * pickups, triggers, enemies and car alarms. Tests that need a reload build inside the Level
 * helper, so scene 3 is rebuilt and counted in Host.Loaded. The others build straight into the new
 * scene the constructor makes. Reload checks compare the load count before and after a set number
 * of steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static FatherLevel;

public class KidTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test starts from its own new scene.
    /// </summary>
    public KidTests() => Scene.New();

    /// <summary>Loads the kid's level (scene 3) as built by the given builder.</summary>
    static void Level(System.Action build)
    {
        // The builder stays in Host.Scenes, so every reload of scene 3 runs it again and rebuilds
        // the kid.
        Host.Scenes[3] = build;
        SceneManager.LoadScene(3);
        Scene.Run(1);
    }

    /// <summary>
    /// The first flag adds the enemy only on the first build, so the reloaded level holds just the
    /// kid with 2 lives and nothing that can kill him. Two steps after the load his lives are 0. At
    /// 45 steps only the first load is recorded; by 55 a second load of scene 3 follows and the new
    /// kid has 2 lives. Sixty more steps add no third load.
    /// </summary>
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

    /// <summary>
    /// The kid starts inside the ActiveKey trigger, which is handed the key and the hidden letter.
    /// The key's collider and CigaTake start disabled, yet walking to x 3 and pressing e gives the
    /// kid Keys and type 1.
    /// </summary>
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
        // At the door at x 6, e sets the door's key flag, clears Keys and removes Llave, so the
        // key is spent.
        Scene.Press("e");
        Assert.True(final.key);
        Assert.False(kid.GetComponent<CharacterCKid>().Keys);
        Assert.Null(GameObject.Find("Llave"));
    }

    /// <summary>
    /// Each enemy type patrols between A at x 3 and B at x -3 at height sightY, with the kid at x
    /// 0. The line at 0.6 crosses his detector and the one at 5 does not, so spotted equals sightY
    /// &lt; 1. When Enemy or EnemydDog spots him, a second load follows between 45 and 55 steps;
    /// Carnicero spots him and no reload comes.
    /// </summary>
    [Theory]
    [InlineData(typeof(Enemy), 0.6f, true)]
    [InlineData(typeof(Enemy), 5f, false)]
    [InlineData(typeof(EnemydDog), 0.6f, true)]
    [InlineData(typeof(Carnicero), 0.6f, false)]
    public void AnEnemyWhoseSightLineCrossesTheDetectorSpotsTheKidAndReloadsTheLevelASecondLater(System.Type kind, float sightY, bool reloads)
    {
        Component enemy = null;
        Level(() =>
        {
            Scene.Kid(0);
            GameObject o = Make("Enemigo", 4, 0.6f);
            // The component type is a test parameter, so the generic AddComponent is closed over
            // it by reflection, and the fields are set and read by name.
            enemy = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(kind).Invoke(o, null);
            kind.GetField("pointA").SetValue(enemy, Make("A", 3, sightY).transform);
            kind.GetField("pointB").SetValue(enemy, Make("B", -3, sightY).transform);
        });
        Scene.Run(45);
        Assert.Equal(sightY < 1, kind.GetField("spotted").GetValue(enemy));
        Assert.Single(Host.Loaded);
        Scene.Run(10);
        Assert.Equal(reloads ? 2 : 1, Host.Loaded.Count);
    }

    /// <summary>
    /// Twenty steps of d move him 0.5 to 0.8; twenty more with left shift move him a further 1.3 to
    /// 1.5. Five steps of a flip localScale.x to -1. A jump lifts him above 1.5 within 10 steps,
    /// and 60 steps later he rests at 0.6.
    /// </summary>
    [Fact]
    public void TheKidWalksRunsPastTheSprintDelayTurnsAndJumpsFromTheFloor()
    {
        GameObject kid = Scene.Kid(0);
        Scene.Run(20, "d");
        float walked = kid.transform.position.x;
        Assert.InRange(walked, 0.5f, 0.8f);
        Scene.Run(20, "d", "left shift");
        Assert.InRange(kid.transform.position.x - walked, 1.3f, 1.5f);
        Scene.Run(5, "a");
        Assert.Equal(-1, kid.transform.localScale.x);
        Scene.Press("space");
        Scene.Run(10);
        Assert.True(kid.transform.position.y > 1.5f);
        Scene.Run(60);
        Assert.Equal(0.6f, kid.transform.position.y, 2);
    }

    /// <summary>
    /// The Crawlblock box spans x 3 to 5. At the start c does not crawl; after passing through the
    /// box to x 6 it does, switching off his collider, cutting moveSpeed to 40 and clearing jump.
    /// Crawling back into the box turns the detector's collider off, and c there keeps him
    /// crawling. Back out at x 1 the detector is on again, and c stands him up with his collider on
    /// and moveSpeed 90.
    /// </summary>
    [Fact]
    public void CCrawlsOnlyOutOfACrawlblockZoneAndCrawlingInOneHidesTheDetector()
    {
        GameObject kid = Scene.Kid(0);
        CharacterCKid c = kid.GetComponent<CharacterCKid>();
        BoxCollider2D detector = c.DetectaEnemigos.GetComponent<BoxCollider2D>();
        Make("Cajas", 4, 0.6f, "Crawlblock").Box(2, 1.2f, true);
        Scene.Press("c");
        Assert.False(c.Crawled);
        Scene.Walk(kid, 4);
        Scene.Walk(kid, 6);
        Scene.Press("c");
        Assert.True(c.Crawled);
        Assert.False(kid.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(40, c.moveSpeed);
        Assert.False(c.jump);
        Scene.Walk(kid, 4);
        Assert.False(detector.enabled);
        Scene.Press("c");
        Assert.True(c.Crawled);
        Scene.Walk(kid, 1);
        Assert.True(detector.enabled);
        Scene.Press("c");
        Assert.False(c.Crawled);
        Assert.True(kid.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(90, c.moveSpeed);
    }

    /// <summary>The five hiding places that the faders look for, at x 2, 6, 10, 14 and 18.</summary>
    static Hide[] HidingPlaces(bool moveblock)
    {
        // Each place gets a one-unit trigger box, an E prompt and the given Moveblock value. x is
        // 2 + 4 × i, so index 3, "Hidding", stands at 14.
        string[] names = { "Hide Seto", "Hide Armario", "Hide Cajas", "Hidding", "Hidding 2" };
        return names.Select((name, i) =>
        {
            GameObject place = Make(name, 2 + 4 * i, 0.6f);
            place.Box(1, 1.2f, true);
            return place.Add<Hide>(h => { h.SpriteE = Piece("E", place); h.Moveblock = moveblock; });
        }).ToArray();
    }

    /// <summary>
    /// Seto at x 2 carries Fade and Puerta at x 14 carries Fadechild. At Hide Seto, e hides the
    /// kid: DetectaEnemigos can no longer be found, since GameObject.Find returns only active
    /// objects, and he cannot move. The Seto material turns translucent while the distant door
    /// stays opaque. The second e reverses all of it.
    /// </summary>
    [Fact]
    public void EAtAHidingPlaceHidesAndFreezesTheKidAndEAgainShowsHimWithTheFaders()
    {
        GameObject kid = Scene.Kid(0);
        Hide[] places = HidingPlaces(true);
        GameObject seto = Make("Seto", 2, 1), door = Make("Puerta", 14, 1);
        Material fade = seto.Add<SpriteRenderer>().material, fadeChild = door.Add<SpriteRenderer>().material;
        seto.Add<Fade>();
        door.Add<Fadechild>();
        Scene.Walk(kid, 2);
        Assert.True(places[0].SpriteE.GetComponent<SpriteRenderer>().enabled);
        Scene.Press("e");
        Assert.True(places[0].Hided);
        Assert.Null(GameObject.Find("DetectaEnemigos"));
        Assert.False(kid.GetComponent<CharacterCKid>().MovAct);
        Assert.True(fade.color.a < 1);
        Assert.Equal(1, fadeChild.color.a);
        Scene.Press("e");
        Assert.False(places[0].Hided);
        Assert.NotNull(GameObject.Find("DetectaEnemigos"));
        Assert.True(kid.GetComponent<CharacterCKid>().MovAct);
        Assert.Equal(1, fade.color.a);
    }

    /// <summary>
    /// The kid at x 14 stands in Hidding, whose Moveblock is false. With 1 life, e hides him and
    /// fades the door; with 0 lives nothing changes. Either way, thirty steps of d carry him out,
    /// and he ends unhidden with the detector back and the door opaque.
    /// </summary>
    [Theory]
    [InlineData(1, true)]
    [InlineData(0, false)]
    public void TheHideToggleNeedsLivesAndLeavingThePlaceShowsTheKid(int lives, bool hides)
    {
        GameObject kid = Scene.Kid(14, lives);
        Hide hidding = HidingPlaces(false)[3];
        GameObject door = Make("Puerta", 14, 1);
        Material fadeChild = door.Add<SpriteRenderer>().material;
        door.Add<Fadechild>();
        Scene.Run(2);
        Scene.Press("e");
        Assert.Equal(hides, hidding.Hided);
        Assert.Equal(hides, GameObject.Find("DetectaEnemigos") == null);
        Assert.Equal(hides, fadeChild.color.a < 1);
        Scene.Run(30, "d");
        Assert.False(hidding.Hided);
        Assert.NotNull(GameObject.Find("DetectaEnemigos"));
        Assert.Equal(1, fadeChild.color.a);
    }

    /// <summary>
    /// Hidden objects wait inactive at y 10. At Dissapear, x 2, the E prompt shows and e activates
    /// the ladder, the final door and the second key. Walking to 5.2 crosses the Door and
    /// ActivarTrigger triggers at 4 and 5, which activate their objects, but not the car trigger at
    /// 7. Its alarm comes on only once he reaches it.
    /// </summary>
    [Fact]
    public void EAtDissapearBringsOutTheLadderDoorAndSecondKeyAndThePlainTriggersActivateTheirObjects()
    {
        GameObject kid = Scene.Kid(0);
        GameObject Hidden(string name)
        {
            GameObject o = Make(name, 0, 10);
            o.SetActive(false);
            return o;
        }
        GameObject Trigger(string name, float x)
        {
            GameObject o = Make(name, x, 0.6f);
            o.Box(1, 1.2f, true);
            return o;
        }
        GameObject place = Trigger("Dissapear", 2);
        Dissapear d = place.Add<Dissapear>(x => { x.spriteuse = Piece("E", place); x.Ladder = Hidden("Ladder"); x.FinalDoor = Hidden("FinalDoor"); x.Key2 = Hidden("Key2"); });
        GameObject open = Hidden("Abierta"), active = Hidden("Trigger"), alarm = Hidden("Alarma");
        Trigger("Door", 4).Add<Door>(x => x.Open = open);
        Trigger("ActivarTrigger", 5).Add<ActivarTrigger>(x => x.TriggerParaActivar = active);
        Trigger("ActiveCarTrigger", 7).Add<ActiveCarTrigger>(x => x.Alarm = alarm);
        Scene.Walk(kid, 2);
        Assert.True(d.spriteuse.GetComponent<SpriteRenderer>().enabled);
        Scene.Press("e");
        Assert.True(d.Ladder.activeSelf && d.FinalDoor.activeSelf && d.Key2.activeSelf);
        Scene.Walk(kid, 5.2f);
        Assert.True(open.activeSelf && active.activeSelf);
        Assert.False(alarm.activeSelf);
        Scene.Walk(kid, 7);
        Assert.True(alarm.activeSelf);
    }

    /// <summary>The kid at 11.2 beside a car at 12, and an enemy at 20 that hears its alarm.</summary>
    static GameObject Car(out GameObject enemy)
    {
        // The car's two-unit trigger spans x 11 to 13, so the kid at 11.2 starts inside it.
        Scene.Kid(11.2f);
        enemy = Make("Enemigo", 20, 0.6f, "Enemy");
        enemy.Add<Rigidbody2D>(r => r.isKinematic = true);
        enemy.Box(0.6f, 1.2f, true);
        GameObject car = Make("Coche", 12, 0.6f);
        car.Box(2, 1.2f, true);
        car.Add<AudioSource>();
        return car;
    }

    /// <summary>
    /// With walkSpeed 5, e shows the warning while the radio stays off. Fifty steps later RadioOn
    /// is set, wallLeft is 11 and the warning is inactive. After 70 more he has stopped between 13
    /// and 13.4, just past the car's right edge, with RadioOn cleared, Stop shown and the car's
    /// sound off. Eighty steps later RadioOn is set again and he is left of where he stopped.
    /// </summary>
    [Fact]
    public void EAtTheCarSendsThePatrolOffAfterTheWarningAndAtTheCarItStopsThenGoesOn()
    {
        GameObject car = Car(out GameObject enemy);
        Enemy1 patrol = enemy.Add<Enemy1>(e => { e.walkSpeed = 5; e.player = GameObject.Find("Child").transform; });
        AlarmCar alarm = car.Add<AlarmCar>(a => { a.SpriteUse = Piece("E", car); a.Enemigo = enemy; a.Warning = Piece("Aviso", car); a.Stop = Piece("Stop", car, false); });
        Scene.Run(2);
        Scene.Press("e");
        Assert.True(alarm.Warning.GetComponent<SpriteRenderer>().enabled);
        Assert.False(patrol.RadioOn);
        Scene.Run(50);
        Assert.True(patrol.RadioOn);
        Assert.Equal(11, patrol.wallLeft);
        Assert.False(alarm.Warning.activeSelf);
        Scene.Run(70);
        Assert.False(patrol.RadioOn);
        Assert.True(alarm.Stop.activeSelf);
        Assert.False(car.GetComponent<AudioSource>().enabled);
        float stopped = enemy.transform.position.x;
        Assert.InRange(stopped, 13, 13.4f);
        Scene.Run(80);
        Assert.True(patrol.RadioOn);
        Assert.True(enemy.transform.position.x < stopped);
    }

    /// <summary>
    /// Two disabled path followers share the enemy: one goes to a marker at 12.5, the other back to
    /// 20. e hides the radio and shows the warning. Fifty steps later the runner is on, and by 110
    /// more he faces left. After 200 more the return follower is on and the warning hidden, and 150
    /// steps later he is back past x 13.
    /// </summary>
    [Fact]
    public void EAtTheCarAlarmSendsTheEnemyRunningAndAtTheCarItTurnsAndGoesBack()
    {
        GameObject car = Car(out GameObject enemy);
        PathfindingRun run = enemy.Add<PathfindingRun>(p => { p.walkspeed = 5; p.Precision = 0.1f; p.target = new[] { Make("Coche", 12.5f, 0.6f) }; p.enabled = false; });
        PathFinding2 back = enemy.Add<PathFinding2>(p => { p.walkspeed = 5; p.Precision = 0.1f; p.target = new[] { Make("Tienda", 20, 0.6f) }; p.enabled = false; });
        CarAlarm alarm = car.Add<CarAlarm>(a => { a.ActSpr = Piece("E", car); a.Enemigo = enemy; a.Warning = Piece("Aviso", car); a.Radio = Piece("Radio", car); });
        Scene.Run(2);
        Scene.Press("e");
        Assert.False(alarm.Radio.activeSelf);
        Assert.True(alarm.Warning.GetComponent<SpriteRenderer>().enabled);
        Scene.Run(50);
        Assert.True(run.enabled);
        Scene.Run(110);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Scene.Run(200);
        Assert.True(back.enabled);
        Assert.False(alarm.Warning.GetComponent<SpriteRenderer>().enabled);
        Scene.Run(150);
        Assert.True(enemy.transform.position.x > 13);
    }

    /// <summary>
    /// The detection zone is a child of the tower enemy at x 2 and spans 4 units, so the kid at 0
    /// is inside it. InverseTransformPoint takes the transform's scale into account, so a positive
    /// local x ten steps on shows the enemy turned to face him. The warning is shown, his lives
    /// reach 0 after 45 more steps, and the level has reloaded 50 steps after that.
    /// </summary>
    [Fact]
    public void TheTowerEnemyTurnsToFaceTheKidThenKillsHim()
    {
        GameObject enemy = null;
        Level(() =>
        {
            GameObject kid = Scene.Kid(0);
            enemy = Make("Torre", 2, 0.6f);
            GameObject zone = Make("Zona", 2, 0.6f, parent: enemy);
            zone.Box(4, 2, true);
            zone.Add<EnemigoTorreScript>(t => { t.warning = Piece("Aviso", enemy); t.Player = kid; t.Enemigo = enemy; });
        });
        Scene.Run(10);
        Assert.True(enemy.transform.InverseTransformPoint(GameObject.Find("Child").transform.position).x > 0);
        Assert.True(GameObject.Find("Aviso").GetComponent<SpriteRenderer>().enabled);
        Scene.Run(45);
        Assert.Equal(0, GameObject.Find("Child").GetComponent<ObjectLiveManagerKid>().Lives);
        Scene.Run(50);
        Assert.Equal(2, Host.Loaded.Count);
    }
}
