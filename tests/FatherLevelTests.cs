/*
 * Tests for the father level's scripts, run on the stubbed engine. Each test builds a small scene
 * from game objects with boxes, bodies and script components, then runs frames with keys held, or
 * presses a key, walks the father or sets a flag. It then asserts on positions, enabled flags,
 * animator booleans, lives and the names of played clips. The Physics2D stub moves and lands the
 * bodies, blocks sideways moves and sends the trigger and collision messages the scripts react to.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static FatherLevel;

public class FatherLevelTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so Scene.New runs before every test and no
    /// objects carry over between tests.
    /// </summary>
    public FatherLevelTests() => Scene.New();

    /// <summary>
    /// The box sits on the same object as the Rigidbody2D, so Physics2D.Step moves it, lands it and
    /// lets it push or be pushed. A non-kinematic body also falls under gravity.
    /// </summary>
    static GameObject Body(string name, float x, float y, float width, float height, string tag = "Untagged", bool kinematic = false)
    {
        GameObject o = Make(name, x, y, tag);
        o.Add<Rigidbody2D>(r => r.isKinematic = kinematic);
        o.Box(width, height);
        return o;
    }

    [Fact]
    public void ThePushedClosetSoundsAndAtItsStopHaltsTheEnemyBehindIt()
    {
        GameObject padre = Father(0);
        // A dynamic box 1 wide centred at x 1.5 spans 1.0 to 2.0, so a push from the left moves it
        // right.
        GameObject closet = Body("Armario", 1.5f, 1.3f, 1, 2, "PushObjects");
        // The trigger box is 1.4 wide against the solid 1, so it reaches 0.2 past each side. A box
        // that stands flush against the solid side still overlaps it, within Overlap's 1e-4
        // margin.
        closet.Box(1.4f, 2, true);
        closet.Add<AudioSource>();
        closet.Add<PlatformEffector2D>();
        closet.Add<ClosetScript>(c => { c.ClosetBlock = Make("ClosetBlock", 0, 0); c.BrilloSpr = Piece("Brillo", closet); });
        // The enemy has no Rigidbody2D, so gravity never moves it. Only its own scripts change its
        // position.
        GameObject enemy = Make("Enemigo", 8, 1.1f);
        enemy.Add<Animator>();
        enemy.Box(0.6f, 1.6f);
        enemy.Add<PathFinding>(p => { p.walkspeed = 1; p.Precision = 0.1f; p.target = new[] { Make("W", 20, 1.1f) }; });
        // The child's trigger finds the closet's body through its parent, so Step never pairs it
        // with the closet's own boxes (ra == rb). Push skips it because it is a trigger.
        Make("Detras", 1.5f, 1.3f, parent: closet).Box(1, 2, true).gameObject.Add<EnemigoArmario>(e => { e.Armario = closet; e.Enemigo = enemy; });
        // A stop with no body is static, so Push gives it no movement and clamps the closet to the
        // gap. The closet's right edge starts at 1.5 + 0.5 = 2.0 and the stop's left edge is 5 −
        // 0.5 = 4.5, so the closet halts with its centre at 4.0, as the assert below expects.
        Make("Tope", 5, 1.3f, "StopPlatform").Box(1, 2);
        Sounds(padre);
        Scene.Run(30, "d");
        Assert.True(closet.GetComponent<AudioSource>().isPlaying);
        Assert.True(closet.transform.position.x > 1.6f);
        Scene.Run(80, "d");
        ClosetScript script = closet.GetComponent<ClosetScript>();
        Assert.True(script.ArmarioPuesto);
        Assert.Equal(4, closet.transform.position.x, 2);
        Assert.False(closet.GetComponent<AudioSource>().isPlaying);
        Assert.False(enemy.GetComponent<PathFinding>().enabled);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Golpear"));
        Assert.Contains("FXEnemigoEnfurecido", Scene.Played());
    }

    [Fact]
    public void TheStretcherTurnsDynamicWhileHePushesItLeftAndSoundsOnce()
    {
        GameObject padre = Father(1.3f);
        // While kinematic, the stretcher is a wall to Push: moved stays 0, so the father cannot
        // shove it until it turns dynamic.
        GameObject camilla = Body("Camilla", 0, 0.8f, 1.5f, 1, "Crawl", kinematic: true);
        // The physics stub ignores polygon colliders, so the later check on this collider only
        // reads its enabled flag.
        camilla.Add<PolygonCollider2D>().enabled = false;
        GameObject zone = Make("MoverCamilla", 0, 1);
        // The zone is 5 wide and centred at 0, so it spans −2.5 to 2.5 and the father, who starts
        // at 1.3, begins inside it.
        zone.Box(5, 2, true);
        zone.Add<AudioSource>();
        MoverCamilla mover = zone.Add<MoverCamilla>(m => { m.camillaGO = camilla; m.Player = padre; m.ActSpr = Piece("E", zone); });
        Scene.Run(3, "a");
        // E is pressed while A is still held, so the push to the left goes on without a frame's
        // break.
        Scene.Run(1, "a", "e");
        Scene.Run(20, "a");
        Assert.True(mover.ActMover);
        Assert.False(camilla.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(camilla.GetComponent<PolygonCollider2D>().enabled);
        Assert.True(zone.GetComponent<AudioSource>().isPlaying);
        Assert.True(camilla.transform.position.x < -0.3f);
        // Two frames with no key held must be enough to stop the push sound.
        Scene.Run(2);
        Assert.False(zone.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void TheLeverWakesTheLevelAndArmsThePlatformWhichRisesToItsStopAndBreaksTheFloor()
    {
        GameObject padre = Father(-3);
        SoundMusic sound = Sounds(padre);
        GameObject Enemy(string name)
        {
            GameObject e = Body(name, 10, 1.1f, 0.6f, 1.6f, kinematic: true);
            e.Add<PolygonCollider2D>().enabled = false;
            e.Add<Animator>();
            e.Add<AudioSource>();
            e.SetActive(false);
            return e;
        }
        GameObject enemy1 = Enemy("Enemigo1"), enemy2 = Enemy("Enemigo2"), dark = Make("SinLuz", 0, 0), lit = Make("ConLuz", 0, 0);
        lit.SetActive(false);
        // The solid box is 2 by 0.5 around y 0.05, so its top is at 0.3. Being kinematic, the
        // platform only moves when a script moves it.
        GameObject platform = Body("Plataforma", 0, 0.05f, 2, 0.5f, "MobilePlatform", kinematic: true);
        platform.layer = SueloLayer;
        // An offset of 1.05 puts the trigger's centre at 0.05 + 1.05 = 1.1, so it spans y 0 to 2.2
        // above the solid part, where a standing father overlaps it.
        platform.Box(2, 2.2f, true).offset = new Vector2(0, 1.05f);
        PlataformaScript plat = platform.Add<PlataformaScript>(p => { p.ActSpr = Piece("E", platform); p.Player = padre; p.Enemy1 = enemy1; p.Enemy2 = enemy2; p.Objetivo6 = Make("Objetivo6", 20, 1); });
        // Kinematic floor pieces hang at y 5 (spanning 4.5 to 5.5) until something makes them
        // dynamic. The test checks this for the first piece.
        GameObject[] floors = { Body("Suelo1", 3, 5, 1, 1, kinematic: true), Body("Suelo2", 4, 5, 1, 1, kinematic: true), Body("Suelo3", 5, 5, 1, 1, kinematic: true) };
        GameObject solid = Make("SueloNoDestructible", 0, 0);
        solid.SetActive(false);
        GameObject breaker = Make("RompeSuelo", 0, 2.1f, parent: platform);
        breaker.Box(2, 0.2f);
        breaker.Add<DestroyFloor>(d => { d.SueloNoDestructible = solid; d.Suelo1 = floors[0]; d.Suelo2 = floors[1]; d.Suelo3 = floors[2]; d.Enemy1 = enemy1; d.Enemy2 = enemy2; });
        // The stop spans y 4 to 5 and sits directly under the floor pieces.
        Make("Tope", 0, 4.5f, "StopPlatform").Box(2, 1);
        GameObject lever = Make("Palanca", -3, 1.1f);
        // The lever's trigger spans x −3.5 to −2.5 around the father's start at −3.
        lever.Box(1, 2, true);
        PalancaPlataforma palanca = lever.Add<PalancaPlataforma>(l =>
        {
            l.ActSpr = Piece("E", lever); l.PlataformaGO = platform; l.Player = padre; l.enemigo1 = enemy1; l.enemigo2 = enemy2;
            l.SinLuz = dark; l.ConLuz = lit; l.MainCamera1 = sound.gameObject; l.ActionSong = new AudioClip { name = "ActionSong" };
            l.SpriteLever = lever.Add<Animation>();
        });
        // Two frames of A let the trigger messages for the lever reach its script before E is
        // pressed.
        Scene.Run(2, "a");
        Scene.Press("e");
        AudioSource music = sound.GetComponent<AudioSource>();
        Assert.Equal("ActionSong", music.clip.name);
        Assert.Equal(0.4f, music.volume);
        Assert.True(music.isPlaying);
        Assert.True(enemy1.activeSelf && enemy2.activeSelf);
        Assert.True(plat.ActivarPlat);
        Assert.Contains("FXMoverPalanca", Scene.Played());
        Scene.Run(50);
        Assert.False(dark.activeSelf);
        Assert.True(lit.activeSelf);
        // Find returns null because the lever object has been destroyed, not just deactivated.
        Assert.Null(GameObject.Find("Palanca"));
        // The father is walked onto the platform's trigger and then back to 0, its centre, before
        // E is pressed there.
        Scene.Walk(padre, 0.3f);
        Scene.Walk(padre, 0);
        Scene.Press("e");
        Scene.Run(170);
        Assert.True(plat.PlataformaRota);
        Assert.False(plat.MoverPlataformaOn);
        Assert.InRange(platform.transform.position.y, 1.8f, 2);
        Assert.InRange(padre.transform.position.y, 2.9f, 3.1f);
        Assert.False(floors[0].GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(enemy1.GetComponent<Animator>().GetBool("Morir"));
        Assert.True(solid.activeSelf);
        Assert.Contains("FXDerrumbeSuelo", Scene.Played());
    }

    [Theory]
    [InlineData(false, 10)]
    [InlineData(true, 2)]
    public void EAtThePlatformUnarmedSpawnsTheHintAndWithTheEnemiesTooCloseDoesNotRaiseIt(bool armed, float enemyFromTarget)
    {
        GameObject padre = Father(0);
        Sounds(padre);
        // The platform has no body, so only a script can change its y. This is why the exact 1.1
        // check below holds when nothing raised it.
        GameObject platform = Make("Plataforma", 0, 1.1f);
        platform.Box(2, 2.2f, true);
        GameObject hint = Make("TextoE", 0, -100);
        PlataformaScript plat = platform.Add<PlataformaScript>(p =>
        {
            p.ActSpr = Piece("E", platform); p.TextoE = hint; p.Player = padre; p.Objetivo6 = Make("Objetivo6", 20, 1);
            // The first case puts Enemigo1 10 from Objetivo6 at x 20 but leaves the platform
            // unarmed. The second arms it but puts Enemigo1 only 2 away.
            p.Enemy1 = Make("Enemigo1", 20 - enemyFromTarget, 1); p.Enemy2 = Make("Enemigo2", 20, 1);
        });
        Scene.Run(5, "a");
        // The armed state is set directly, skipping the lever.
        plat.ActivarPlat = armed;
        Scene.Press("e");
        Scene.Run(60);
        Assert.False(plat.PlataformaRota);
        Assert.Equal(1.1f, platform.transform.position.y);
        // The template is named TextoE, so searching for "TextoE(Clone)" only finds a copy that
        // was spawned. One must exist exactly when the platform was not armed.
        Assert.Equal(!armed, GameObject.Find("TextoE(Clone)") != null);
        Assert.DoesNotContain("FXMoverPlataforma", Scene.Played());
    }

    /// <summary>An enemy below at x 6 watching towards the father, with its three walkers.</summary>
    static EnemigosAbajo Below(GameObject padre, float x, PlataformaScript plat)
    {
        GameObject enemy = Body("Enemigo", x, 1.1f, 0.6f, 1.6f, kinematic: true);
        // As a trigger on a kinematic body, the enemy neither falls nor blocks Push. Touching the
        // father therefore gives trigger messages only.
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        enemy.Add<Animator>();
        GameObject[] ahead = { Make("W", -5, 1.1f) };
        enemy.Add<PathFinding>(p => { p.walkspeed = 1; p.Precision = 0.1f; p.target = new[] { Make("W", 20, 1.1f) }; });
        enemy.Add<PathfindingRun>(p => { p.walkspeed = 3; p.Precision = 0.1f; p.target = ahead; p.enabled = false; });
        enemy.Add<PathFinding2>(p => { p.target = ahead; p.enabled = false; });
        padre.Add<StairsFinal>(f => f.Player = padre);
        // Linecast keeps a box when mask & (1 << layer) is non-zero. Layer 10 matches LayerPlayer
        // 1 << 10 = 1024, so only the father's boxes can be hit.
        padre.layer = 10;
        return enemy.Add<EnemigosAbajo>(e =>
        {
            // The sight point Mira at x −2 lies beyond the father at 0 when seen from an enemy on
            // his right.
            e.CentralT = enemy.transform; e.PadreT = Make("Mira", -2, 1.1f).transform; e.LayerPlayer = 1 << 10;
            e.Player = e.PlayerCC = padre; e.Objective = Make("Objetivo", x, 1.1f); e.Plataforma = plat.gameObject;
        });
    }

    [Fact]
    public void TheEnemiesBelowChaseHimOnSightAndKillOnTouch()
    {
        GameObject padre = Father(0);
        // Placed at y −50, the platform is far from everything. It only supplies the references
        // that EnemigosAbajo reads.
        PlataformaScript plat = Make("Plataforma", 0, -50).Add<PlataformaScript>();
        EnemigosAbajo enemy = Below(padre, 6, plat);
        // All three references are set to the enemy after Below returns, because Below needs the
        // platform script first.
        plat.Objetivo6 = plat.Enemy1 = plat.Enemy2 = enemy.gameObject;
        Scene.Run(3);
        // Three frames are enough for the enemy to see him: the patrol walker is off and the
        // running chase towards the W at −5 is on.
        Assert.False(enemy.GetComponent<PathFinding>().enabled);
        Assert.True(enemy.GetComponent<PathfindingRun>().enabled);
        Scene.Run(130);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Atacar"));
        Assert.False(padre.GetComponent<CharacterFather>().MovAct);
        Assert.Equal(0, padre.GetComponent<ObjectLiveManager>().Lives);
    }

    [Fact]
    public void TheEnemiesBelowRageOnceAtTheirPostWhenThePlatformHasCarriedHimAway()
    {
        GameObject padre = Father(0);
        Sounds(padre);
        PlataformaScript plat = Make("Plataforma", 0, -50).Add<PlataformaScript>();
        EnemigosAbajo enemy = Below(padre, 30, plat);
        // The sight point is moved to x 25, so the segment from the enemy at 30 covers only 25 to
        // 30 and never reaches the father near 0.
        enemy.PadreT.position = new Vector3(25, 1.1f, 0);
        plat.Objetivo6 = plat.Enemy1 = plat.Enemy2 = enemy.gameObject;
        Scene.Run(3);
        Assert.False(enemy.GetComponent<Animator>().GetBool("Enfado"));
        // The flag is set directly, as if the platform had carried him away.
        plat.PlataformaRota = true;
        Scene.Run(20);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Enfado"));
        // Assert.Single with a value passes when exactly one played name equals it. The rage sound
        // must therefore play once over twenty frames, even if other clips play too.
        Assert.Single(Scene.Played(), "FXEnemigosEnfurecidos");
    }

    /// <summary>A guard at x 2 facing left: it sees from x -6 and kills what comes within x 0.</summary>
    static KillEnemy Guard(GameObject padre)
    {
        padre.layer = 10;
        Sounds(padre);
        GameObject guard = Make("Guardia", 2, 1.1f);
        guard.Add<SpriteRenderer>();
        guard.Add<Animator>();
        // The guard's 1.6-wide trigger spans x 1.2 to 2.8.
        guard.Box(1.6f, 1.6f, true);
        return guard.Add<KillEnemy>(k =>
        {
            k.WatchingT = Make("Vista", -6, 1.1f).transform; k.CentralT = guard.transform; k.MuerteT = Make("Muerte", 0, 1.1f).transform;
            k.LayerPlayer = 1 << 10; k.Player = padre; k.Enemigo = guard;
        });
    }

    [Fact]
    public void AGuardThatSeesHimRunningShootsHim()
    {
        GameObject padre = Father(-5);
        KillEnemy guard = Guard(padre);
        Scene.Run(20, "d");
        // Walking alone through the guard's sight for twenty frames costs no life.
        Assert.Equal(3, padre.GetComponent<ObjectLiveManager>().Lives);
        // The same walk with left shift held is what gets him shot.
        Scene.Run(20, "d", "left shift");
        Scene.Run(60);
        Assert.True(guard.GetComponent<Animator>().GetBool("Matar"));
        Assert.Equal(0, padre.GetComponent<ObjectLiveManager>().Lives);
        Assert.Contains("FXDisparo", Scene.Played());
    }

    [Fact]
    public void EFromBehindPushesTheGuardDown()
    {
        // At x 2.6 the father stands right of the guard's centre, behind a guard facing left, and
        // inside its trigger.
        GameObject padre = Father(2.6f);
        KillEnemy guard = Guard(padre);
        Scene.Run(2);
        Assert.True(guard.GetComponent<SpriteRenderer>().enabled);
        Scene.Press("e");
        Scene.Run(60);
        Assert.True(guard.GetComponent<Animator>().GetBool("TirarEnemigo"));
        // Find returns null because the guard object has been destroyed.
        Assert.Null(GameObject.Find("Guardia"));
        Assert.True(padre.GetComponent<CharacterFather>().MovAct);
        Assert.Equal(3, padre.GetComponent<ObjectLiveManager>().Lives);
    }

    [Fact]
    public void TheDoorOpensAndLetsItsEnemyWalkItsWaypoints()
    {
        GameObject padre = Father(0);
        GameObject door = Make("Puerta", 5, 2);
        door.Add<Animator>();
        GameObject enemy = Make("Enemigo", 5, 1.1f);
        // The enemy's trigger starts disabled and the object starts inactive. The test then checks
        // that all three come on once the door has opened.
        enemy.Box(0.6f, 1.6f, true).enabled = false;
        GameObject end = Make("W", 9, 1.1f);
        PathFinding walk = enemy.Add<PathFinding>(p => { p.walkspeed = 2; p.Precision = 0.1f; p.target = new[] { end }; p.enabled = false; });
        enemy.Add<Animator>();
        enemy.Add<EnemigoPuerta>(e => { e.Player = padre; e.Final = end; });
        enemy.SetActive(false);
        Sounds(padre);
        // The trigger spans x 1 to 2, so walking right from 0 enters it within the twenty frames.
        Make("Disparador", 1.5f, 1.1f).Add<EnemyTrigger>(t => { t.Enemigo = enemy; t.Puerta = door; }).gameObject.Box(1, 2, true);
        Scene.Run(20, "d");
        Assert.True(door.GetComponent<Animator>().GetBool("OpenDoor"));
        Scene.Run(70);
        Assert.True(enemy.activeSelf && walk.enabled && enemy.GetComponent<BoxCollider2D>().enabled);
        // After seventy frames the enemy is past the door at 5 but has not yet reached the last
        // waypoint at 9.
        Assert.InRange(enemy.transform.position.x, 5.5f, 8.9f);
        Scene.Run(100);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Idle"));
        Assert.Single(Scene.Played(), "FXEnemigoEnfurecido");
    }

    [Theory]
    [InlineData(typeof(Muerte))]
    [InlineData(typeof(EnemigoEdificio3))]
    public void TouchingAKillerEndsHisLives(System.Type killer)
    {
        GameObject padre = Father(0);
        GameObject enemy = Make("Enemigo", 1.5f, 1.1f);
        enemy.Add<Animator>();
        enemy.Add<SpriteRenderer>();
        enemy.Box(1, 1.6f, true);
        // Each walker targets the enemy itself, so the walkers stay in place.
        enemy.Add<PathFinding>(p => p.target = new[] { enemy });
        enemy.Add<PathFinding2>(p => p.target = new[] { enemy });
        enemy.Add<EnemigoPuerta>(e => { e.Player = padre; e.Final = Make("Final", 9, 1); });
        if (killer == typeof(Muerte)) enemy.Add<Muerte>(m => m.Player = padre);
        else enemy.Add<EnemigoEdificio3>(e => { e.Player = padre; e.Enemigo = e.Enemigo2 = enemy; });
        // The enemy's trigger spans x 1 to 2 on the father's path to the right.
        Scene.Run(20, "d");
        Assert.True(enemy.GetComponent<Animator>().GetBool("Matar"));
        Assert.False(padre.GetComponent<CharacterFather>().MovAct);
        Scene.Run(50);
        Assert.Equal(0, padre.GetComponent<ObjectLiveManager>().Lives);
    }

    [Theory]
    [InlineData(typeof(PathFinding), true)]
    [InlineData(typeof(PathFinding2), false)]
    [InlineData(typeof(PathfindingRun), true)]
    public void WalkersFlipToFaceTheNextWaypointAndEndOnTheLast(System.Type walker, bool enabledAtEnd)
    {
        GameObject enemy = Make("Enemigo", 0, 0);
        GameObject[] waypoints = { Make("A", 2, 0), Make("B", -2, 0) };
        // The walker type arrives at runtime, so AddComponent is called through reflection and the
        // fields are set by name. Every walker type given must have public fields walkspeed,
        // Precision and target.
        Behaviour walk = (Behaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(walker).Invoke(enemy, null);
        walker.GetField("walkspeed").SetValue(walk, 2f);
        walker.GetField("Precision").SetValue(walk, 0.1f);
        walker.GetField("target").SetValue(walk, waypoints);
        // At speed 2 the walker reaches A at x 2 and turns back towards B. After sixty frames it
        // must sit between 1 and 1.9 and face left, with localScale.x at −1.
        Scene.Run(60);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Assert.InRange(enemy.transform.position.x, 1, 1.9f);
        Scene.Run(200);
        // After two hundred more frames it rests exactly on the last waypoint, −2. Only
        // PathFinding2 turns itself off there.
        Assert.Equal(-2, enemy.transform.position.x);
        Assert.Equal(-1, enemy.transform.localScale.x);
        Assert.Equal(enabledAtEnd, walk.enabled);
    }

    [Fact]
    public void APigeonFliesAwayWhenHeComes()
    {
        GameObject padre = Father(0);
        Sounds(padre);
        GameObject pigeon = Make("Paloma", 2, 1.1f);
        pigeon.Box(1, 1, true);
        pigeon.Add<Animator>();
        // The cooing source is started first, so the test can check that the pigeon's script stops
        // it.
        pigeon.Add<AudioSource>().Play();
        PathFinding fly = pigeon.Add<PathFinding>(p => { p.walkspeed = 3; p.Precision = 0.1f; p.target = new[] { Make("Cielo", 8, 8) }; p.enabled = false; });
        Pidgeon script = pigeon.Add<Pidgeon>();
        Scene.Run(40, "d");
        Scene.Run(10);
        Assert.True(pigeon.GetComponent<Animator>().GetBool("volar"));
        Assert.True(fly.enabled);
        Assert.False(script.enabled);
        Assert.False(pigeon.GetComponent<AudioSource>().isPlaying);
        Assert.Contains("FXAleteo", Scene.Played());
        // Rising above 1.5 shows that the flight walker moves it towards Cielo at (8, 8).
        Assert.True(pigeon.transform.position.y > 1.5f);
    }

    [Fact]
    public void GoingIntoABuildingShowsItsInsideAndGoingOutRestoresIt()
    {
        GameObject padre = Father(0);
        GameObject camera = Sounds(padre).gameObject;
        // Every building part is made under the father with the given active state.
        GameObject Part(string name, bool active = true) => Piece(name, padre, active);
        GameObject door = Make("Edificio1", 2, 1.1f);
        door.Box(1, 2, true);
        Edificio1Puerta one = door.Add<Edificio1Puerta>(e =>
        {
            e.FachadaSprite = Part("Fachada"); e.InteriorColliders = Part("Interior", false); e.Ground = Part("Ground");
            e.LightsInside = Part("Luces", false); e.PlayerLight = Part("Luz");
        });
        one.PlayerLight.Add<Light>();
        GameObject home = Make("Casa", 6, 1.1f);
        home.Box(1, 2, true);
        OutHomeFather outHome = home.Add<OutHomeFather>(o =>
        {
            o.Tapa = Part("Tapa"); o.Escalera = Part("Escalera"); o.Paredes = Part("Paredes"); o.TapaEdificio1 = Part("TapaEdificio1");
            o.MainCamera1 = camera; o.AmbientSong = new AudioClip { name = "AmbientSong" };
        });
        GameObject third = Make("Edificio3", 10, 1.1f);
        third.Box(1, 2, true);
        EntrarSalirEdificio3 three = third.Add<EntrarSalirEdificio3>(e => { e.Tapa = Part("Tapa3"); e.Paredes = Part("Paredes3"); e.Fachada2 = Part("Fachada2"); });
        Scene.Walk(padre, 2);
        Assert.False(one.FachadaSprite.activeSelf);
        Assert.True(one.InteriorColliders.activeSelf && one.LightsInside.activeSelf);
        Assert.False(one.PlayerLight.GetComponent<Light>().enabled);
        // Inside building 1 the ground sorts at 11. After leaving through the home it goes back to
        // 6.
        Assert.Equal(11, one.Ground.GetComponent<SpriteRenderer>().sortingOrder);
        Scene.Walk(padre, 6);
        Scene.Run(10);
        Assert.True(one.FachadaSprite.activeSelf);
        Assert.False(one.InteriorColliders.activeSelf || one.LightsInside.activeSelf);
        Assert.True(one.PlayerLight.GetComponent<Light>().enabled);
        Assert.Equal(6, one.Ground.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.False(outHome.Tapa.activeSelf);
        Assert.Equal(11, outHome.Paredes.GetComponent<SpriteRenderer>().sortingOrder);
        Scene.Walk(padre, 8);
        Scene.Run(30);
        Assert.True(outHome.Tapa.activeSelf);
        Assert.Equal(3, outHome.Paredes.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal("AmbientSong", camera.GetComponent<AudioSource>().clip.name);
        // The clip is cleared and the home entered and left again. The clip staying null shows
        // that the ambient song is set only once.
        camera.GetComponent<AudioSource>().clip = null;
        Scene.Walk(padre, 6);
        Scene.Walk(padre, 8);
        Scene.Run(30);
        Assert.Null(camera.GetComponent<AudioSource>().clip);
        Scene.Walk(padre, 10);
        Scene.Run(10);
        Assert.False(three.Tapa.activeSelf);
        // Inside building 3 the facade sorts at 12 and the walls at 11. After leaving, the walls
        // go back to 3.
        Assert.Equal(new[] { 12, 11 }, new[] { three.Fachada2, three.Paredes }.Select(o => o.GetComponent<SpriteRenderer>().sortingOrder));
        Scene.Walk(padre, 12);
        Scene.Run(30);
        Assert.True(three.Tapa.activeSelf);
        Assert.Equal(3, three.Paredes.GetComponent<SpriteRenderer>().sortingOrder);
    }

    [Fact]
    public void EachSoundFlagPlaysItsClipOnceAndIsCleared()
    {
        SoundMusic sound = Sounds(Father(0));
        sound.Chispa = Make("Chispa", 5, 5);
        // The sound flags are static, so they are set on the type rather than on the instance.
        SoundMusic.boolsoundChispas = SoundMusic.boolsoundDisparo = SoundMusic.boolsoundAleteo = true;
        Scene.Run(5);
        // Both lists are sorted, so only which clips played is compared, not their order. Each
        // clip must also appear exactly once.
        Assert.Equal(new[] { "FXDisparo", "FXAleteo", "FXChispas" }.OrderBy(n => n), Scene.Played().OrderBy(n => n));
        Assert.False(SoundMusic.boolsoundChispas || SoundMusic.boolsoundDisparo || SoundMusic.boolsoundAleteo);
    }

    [Fact]
    public void EachBackgroundFollowsTheCameraByMinusItsZEasedBySmoothing()
    {
        GameObject camera = Make("Main Camera", 0, 0, "MainCamera");
        camera.Add<Camera>();
        Transform near = Make("Cerca", 0, 0).transform, far = Make("Lejos", 0, 0).transform;
        near.position = new Vector3(0, 0, -1);
        far.position = new Vector3(0, 0, 2);
        Make("Parallax", 0, 0).Add<Parallax>(p => p.backgrounds = new[] { near, far });
        // One frame first runs with the camera at 0, so the move to 1 happens between two frames.
        Scene.Run(1);
        camera.transform.position = new Vector3(1, 0, 0);
        Scene.Run(1);
        // For this camera move of 1, the near layer (z −1) ends at −0.02 and the far one (z 2) at
        // 0.04. Each moved 0.02 times its z.
        Assert.Equal(-0.02f, near.position.x, 4);
        Assert.Equal(0.04f, far.position.x, 4);
    }
}
