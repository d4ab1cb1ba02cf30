/*
 * Drives the father's level and checks what each action does. Each test gets a new scene from the
 * constructor and builds its own objects with the FatherLevel helpers, or loads scene 2 through
 * Level. It then acts through key presses, held keys and walks. The asserts read components,
 * transforms, played sounds and the loads recorded in Host.Loaded. Shared setup lives in Level,
 * Ledge, ItemAt and Item. Heights are checked against the father's resting y, which the fall test
 * shows is 0.8 above a floor's top: 1.1 on the floor at 0.3.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static FatherLevel;

public class FatherTests
{
    /// <summary>
    /// xUnit creates a new instance for every test, so Scene.New runs before each one and no test
    /// sees objects, loads or sounds left by another. Host.Loaded starts empty, as the end-trigger
    /// test checks.
    /// </summary>
    public FatherTests() => Scene.New();

    /// <summary>The piece of scene 2 that the example plays, loaded as the game loads it.</summary>
    static GameObject Level()
    {
        // Host.Scenes maps a build index to the builder that fills it, so loading index 2 runs
        // Build. The death test expects the same builder to run again on reload, leaving
        // Host.Loaded as {2, 2}.
        Host.Scenes[2] = Build;
        SceneManager.LoadScene(2);
        Scene.Run(1);
        return GameObject.Find("Padre1");
    }

    /// <summary>
    /// Walking, sprinting, turning and three jumps run as one sequence, each phase starting where
    /// the previous one left the father.
    /// </summary>
    [Fact]
    public void HeWalksRunsTurnsAndJumpsFromTheFloorAgainAfterEachLanding()
    {
        GameObject padre = Father(0);
        CharacterFather cf = padre.GetComponent<CharacterFather>();
        AudioSource audio = padre.GetComponent<AudioSource>();
        // Holding d alone gives half input: InputX and the Animator's Velocidad both read 0.5, he
        // covers 0.5 to 1 unit in 20 steps, and the footstep clip sits in the AudioSource.
        Scene.Run(20, "d");
        Assert.Equal(0.5f, cf.InputX);
        Assert.Equal(0.5f, padre.GetComponent<Animator>().GetFloat("Velocidad"));
        Assert.InRange(padre.transform.position.x, 0.5f, 1);
        Assert.Same(cf.FXPasos, audio.clip);
        // Adding left shift doubles the input from 0.5 to 1 and swaps the clip for the running
        // one, so one AudioSource carries both sounds.
        Scene.Run(30, "d", "left shift");
        Assert.Equal(1f, cf.InputX);
        Assert.True(cf.Sprinting);
        Assert.Same(cf.FXCorrer, audio.clip);
        // Turning shows both as FaceRight going false and as the transform's flip to localScale.x
        // -1.
        Scene.Run(10, "a");
        Assert.False(cf.FaceRight);
        Assert.Equal(-1, padre.transform.localScale.x);
        Scene.Run(10);
        // Three rounds show a jump is accepted again after each landing: 15 steps after space he
        // is above 2.5, and 90 steps later he is back at 1.1 to two decimal places.
        for (int i = 0; i < 3; i++)
        {
            Scene.Press("space");
            Scene.Run(15);
            Assert.True(padre.transform.position.y > 2.5f);
            Scene.Run(90);
            Assert.Equal(1.1f, padre.transform.position.y, 2);
        }
    }

    /// <summary>The father at x -0.3 with his Grab trigger at his hands, beside a ledge to his right whose top is at y.</summary>
    static GameObject Ledge(float top)
    {
        GameObject padre = Father(-0.3f);
        // The Grab trigger is a child of the father and points back at him through Player. The
        // ledge is a floor named Cornisa, and Borde marks its edge at the same height.
        Make("Grab", 0.1f, 2, parent: padre).Box(0.3f, 0.3f, true).gameObject.Add<Grab>(g => g.Player = padre);
        Floor(5, top, 10).name = "Cornisa";
        Make("Borde", 0.05f, top, "ColIz").Box(0.2f, 0.2f, true);
        return padre;
    }

    /// <summary>
    /// Both cases share the hang: jumping beside a ledge topped at 4 leaves him grabbed, kinematic,
    /// facing right and held at 3.5, half a unit under the top. Then w lifts him onto it at 4.8,
    /// the top plus the 0.8 he stands above any floor, while s drops him to the ground at 1.1.
    /// Either way he can move again and keeps all 3 lives.
    /// </summary>
    [Theory]
    [InlineData("w", 4.8f)]
    [InlineData("s", 1.1f)]
    public void HisGrabTriggerHangsHimFromALedgeThenWClimbsOnItAndSDropsHim(string key, float y)
    {
        GameObject padre = Ledge(4);
        CharacterFather cf = padre.GetComponent<CharacterFather>();
        Scene.Press("space");
        Scene.Run(20);
        Assert.True(cf.Grabbed);
        Assert.True(padre.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(cf.FaceRight);
        Assert.Equal(3.5f, padre.transform.position.y, 2);
        Scene.Press(key);
        Scene.Run(100);
        Assert.False(cf.Grabbed);
        Assert.True(cf.MovAct);
        Assert.Equal(y, padre.transform.position.y, 1);
        Assert.Equal(3, padre.GetComponent<ObjectLiveManager>().Lives);
    }

    /// <summary>
    /// With the ledge at 3, no grab happens on the way up: 30 steps after space he is still free,
    /// and 40 steps later he holds on, so he is caught while falling. After s drops him to 1.1,
    /// walking back to -0.3 restores the start, and the second round shows the ledge can be caught
    /// again after a drop.
    /// </summary>
    [Fact]
    public void DroppedFromALedgeMetOnHisWayDownHeJumpsAndHangsFromItAgain()
    {
        GameObject padre = Ledge(3);
        CharacterFather cf = padre.GetComponent<CharacterFather>();
        for (int i = 0; i < 2; i++)
        {
            Scene.Press("space");
            Scene.Run(30);
            Assert.False(cf.Grabbed);
            Scene.Run(40);
            Assert.True(cf.Grabbed);
            Scene.Press("s");
            Scene.Run(60);
            Assert.Equal(1.1f, padre.transform.position.y, 2);
            Scene.Walk(padre, -0.3f);
        }
    }

    /// <summary>
    /// The ladder trigger at x 2 is one unit wide and three tall, with a floor at 3.3 as its top.
    /// Walking to 1.3 lights the glow. Ten steps of w put him on the ladder: BlockLive is set,
    /// which the fall test shows keeps falls from costing lives; he moves to x 1.78 with gravity
    /// off and rises. Thirty steps of s bring him to 1.1, and walking away to 0.5 undoes each
    /// change and leaves the upper floor solid.
    /// </summary>
    [Fact]
    public void FacingTheLadderWPutsHimOnItAndClimbingOffUndoesIt()
    {
        GameObject padre = Father(0);
        GameObject ladder = Make("Escalera", 2, 1.8f, "Ladder");
        ladder.Box(1, 3, true);
        GameObject upper = Floor(6, 3.3f, 8);
        LadderScriptRight script = ladder.Add<LadderScriptRight>(l => { l.RightSide = true; l.SueloArriba = upper; l.BrilloSpr = Piece("Brillo", ladder); });
        CharacterFather cf = padre.GetComponent<CharacterFather>();
        SpriteRenderer glow = script.BrilloSpr.GetComponent<SpriteRenderer>();
        Scene.Walk(padre, 1.3f);
        Assert.True(glow.enabled);
        Scene.Run(10, "w");
        Assert.True(cf.OnLadder);
        Assert.True(padre.GetComponent<ObjectLiveManager>().BlockLive);
        Assert.Equal(1.78f, padre.transform.position.x, 2);
        Assert.Equal(0, padre.GetComponent<Rigidbody2D>().gravityScale);
        Assert.True(padre.transform.position.y > 1.3f);
        Scene.Run(30, "s");
        Assert.Equal(1.1f, padre.transform.position.y, 2);
        Scene.Walk(padre, 0.5f);
        Assert.False(cf.OnLadder);
        Assert.False(padre.GetComponent<ObjectLiveManager>().BlockLive);
        Assert.False(glow.enabled);
        Assert.Equal(1, padre.GetComponent<Rigidbody2D>().gravityScale);
        Assert.False(upper.GetComponent<BoxCollider2D>().isTrigger);
    }

    /// <summary>
    /// StairsFinal sits on the father and follows him through Player. The stairs trigger spans x
    /// -1.5 to 1.5 and has an edge collider that starts as a trigger. Under it lies a platform with
    /// a solid box, a taller trigger box and a PlatformEffector2D.
    /// </summary>
    [Fact]
    public void OnStairsHeStandsStillUnlessMovingAndGoingDownOpensThePlatformUnderHim()
    {
        GameObject padre = Father(0);
        StairsFinal stairs = padre.Add<StairsFinal>(f => f.Player = padre);
        GameObject steps = Make("Escaleras", 0, 0.5f, "Stairs");
        steps.Box(3, 2, true);
        EdgeCollider2D edge = steps.Add<EdgeCollider2D>(e => e.isTrigger = true);
        GameObject platform = Make("Plataforma", 0, 0.05f, "Platforms");
        BoxCollider2D solid = platform.Box(2, 0.5f);
        platform.Box(2, 1.2f, true);
        PlatformEffector2D effector = platform.Add<PlatformEffector2D>();
        Rigidbody2D body = padre.GetComponent<Rigidbody2D>();
        CharacterFather cf = padre.GetComponent<CharacterFather>();
        Scene.Run(3);
        // Standing still on the stairs makes him kinematic and sets JumpBlock and DesGrounded;
        // three steps of d clear the kinematic state.
        Assert.True(stairs.OnStairsBool && body.isKinematic && cf.JumpBlock && cf.DesGrounded);
        Scene.Run(3, "d");
        Assert.False(body.isKinematic);
        // Three steps of s switch off the solid box, the effector and the edge's trigger flag
        // together. The next three steps without s bring the box and the effector back.
        Scene.Run(3, "s");
        Assert.False(solid.enabled || effector.enabled || edge.isTrigger);
        Scene.Run(3);
        Assert.True(solid.enabled && effector.enabled);
        // 2.5 lies past the trigger's right edge at 1.5, so leaving it clears all three flags and
        // makes the edge a trigger again.
        Scene.Walk(padre, 2.5f);
        Assert.False(stairs.OnStairsBool || cf.JumpBlock || cf.DesGrounded);
        Assert.True(edge.isTrigger);
    }

    /// <summary>
    /// Seven pieces stacked from y 2 in 0.5 steps start kinematic with their colliders off.
    /// Touching the ladder trigger at x 2 turns the zone off, makes every piece dynamic with its
    /// collider on, destroys the ladder and plays the break sound. Twenty steps later the top
    /// piece, which started at 2 + 6 × 0.5 = 5, is below 4.5, so the pieces fall.
    /// </summary>
    [Fact]
    public void ABreakableLadderFallsApartWhenHeTouchesIt()
    {
        GameObject padre = Father(0);
        Sounds(padre);
        GameObject zone = Make("ZonaDestructible", 2, 3);
        GameObject[] pieces = Enumerable.Range(0, 7).Select(i =>
        {
            GameObject piece = Make("Pieza", 2, 2 + i * 0.5f);
            piece.Add<Rigidbody2D>(r => r.isKinematic = true);
            piece.Box(0.4f, 0.4f).enabled = false;
            return piece;
        }).ToArray();
        GameObject ladder = Make("EscaleraRota", 2, 1.1f);
        ladder.Box(1, 2, true);
        ladder.Add<DestroyLadder>(d => { d.ZonaDestructibleCollidersOff = zone; d.gameObjects = pieces; });
        Scene.Walk(padre, 1.3f);
        Assert.False(zone.activeSelf);
        Assert.All(pieces, p => Assert.True(!p.GetComponent<Rigidbody2D>().isKinematic && p.GetComponent<BoxCollider2D>().enabled));
        Assert.Null(GameObject.Find("EscaleraRota"));
        Assert.Contains("FXEscaleraDestruir", Scene.Played());
        Scene.Run(20);
        Assert.True(pieces[6].transform.position.y < 4.5f);
    }

    /// <summary>
    /// The real level is loaded so the HUD, fade and reload can be checked. The first t leaves
    /// "Vidas = 2" and hides the first heart. Walking to StartX + 2 moves him off the start so the
    /// reload can be seen to put him back. Two more t's reach "Vidas = 0" and lock his movement.
    /// After 60 steps the fade and the death sound are on but only the first load is recorded;
    /// after 120 more, scene 2 has loaded again with him at StartX and 3 lives.
    /// </summary>
    [Fact]
    public void ThreeTsEmptyHisLivesAndHeartsAndTheSceneReloadsAfterTheFadeWithHimAtTheStart()
    {
        GameObject padre = Level();
        Interface hud = padre.GetComponent<Interface>();
        Scene.Press("t");
        Assert.Equal("Vidas = 2", hud.Vidas.text);
        Assert.Equal(new[] { false, true, true }, new[] { hud.ImagenVida.enabled, hud.ImagenVida2.enabled, hud.ImagenVida3.enabled });
        Scene.Walk(padre, StartX + 2);
        Scene.Press("t");
        Scene.Press("t");
        Assert.Equal("Vidas = 0", hud.Vidas.text);
        Assert.False(hud.ImagenVida3.enabled);
        Assert.False(padre.GetComponent<CharacterFather>().MovAct);
        Scene.Run(60);
        Assert.True(padre.GetComponent<ObjectLiveManager>().Fade.enabled);
        Assert.Contains("FXMuerte", Scene.Played());
        Assert.Single(Host.Loaded);
        Scene.Run(120);
        Assert.Equal(new[] { 2, 2 }, Host.Loaded);
        Assert.Equal(StartX, GameObject.Find("Padre1").transform.position.x);
        Assert.Equal(3, GameObject.Find("Padre1").GetComponent<ObjectLiveManager>().Lives);
    }

    /// <summary>
    /// e at HammerX sets _ObjectType to 3, shows HammerImage and plays the pickup sound, and
    /// Martillo is gone 20 steps later. e at DoorX while holding it opens the door, removes
    /// PuertaCerrada, empties the hand to 0, hides the image and plays the padlock sound. He can
    /// move again within 30 steps.
    /// </summary>
    [Fact]
    public void EAtTheHammerTakesItAndWithItEAtTheDoorBreaksThePadlock()
    {
        GameObject padre = Level();
        ObjectLiveManager lives = padre.GetComponent<ObjectLiveManager>();
        Scene.Walk(padre, HammerX);
        Scene.Press("e");
        Assert.Equal(3, lives._ObjectType);
        Assert.True(lives.HammerImage.activeSelf);
        Assert.Contains("FXCogerItem", Scene.Played());
        Scene.Run(20);
        Assert.Null(GameObject.Find("Martillo"));
        Scene.Walk(padre, DoorX);
        Scene.Press("e");
        Assert.True(PuertaAbierta.activeSelf);
        Assert.False(GameObject.Find("PuertaCerrada") != null);
        Assert.Equal(0, lives._ObjectType);
        Assert.False(lives.HammerImage.activeSelf);
        Assert.Contains("FXRomperCandado", Scene.Played());
        Scene.Run(30);
        Assert.True(padre.GetComponent<CharacterFather>().MovAct);
    }

    /// <summary>
    /// With nothing in hand the door stays shut, and the hint opens with his movement locked. Each
    /// e moves the text to its next line. The e after the last line closes it, gives movement back
    /// and removes the spawned TextoE(Clone).
    /// </summary>
    [Fact]
    public void WithoutTheHammerEAtTheDoorSpawnsTheHintWhoseLinesShowOneByOneUntilHeMovesAgain()
    {
        GameObject padre = Level();
        Interface hud = padre.GetComponent<Interface>();
        CharacterFather cf = padre.GetComponent<CharacterFather>();
        Scene.Walk(padre, DoorX);
        Scene.Press("e");
        Scene.Run(2);
        Assert.False(PuertaAbierta.activeSelf);
        Assert.True(hud.ActText);
        Assert.Equal("The door is padlocked.", hud.Comment.text);
        Assert.False(cf.MovAct);
        Scene.Press("e");
        Assert.Equal("Something heavy could break the padlock.", hud.Comment.text);
        Scene.Press("e");
        Scene.Run(2);
        Assert.False(hud.ActText);
        Assert.True(cf.MovAct);
        Assert.Null(GameObject.Find("TextoE(Clone)"));
    }

    /// <summary>
    /// Each case drops the father from height units above his resting y, floor + 0.8. From the
    /// floor at 0.3, a drop of 2 costs nothing, 4 costs one life and 7 costs all of them, starting
    /// from 3 or from 2 alike; with BlockLive set, 7 costs nothing. The floor at -4.2 gives the
    /// same results for 0 and 4, so what counts is the distance fallen, not the y reached.
    /// </summary>
    [Theory]
    [InlineData(2f, false, 3, 3)]
    [InlineData(4f, false, 3, 2)]
    [InlineData(7f, false, 3, 0)]
    [InlineData(7f, false, 2, 0)]
    [InlineData(7f, true, 3, 3)]
    [InlineData(0f, false, 3, 3, -4.2f)]
    [InlineData(4f, false, 3, 2, -4.2f)]
    public void AFallCostsOneLifePastAlturaQuitarVidaAndThreePastAlturaMuerteButNoneWhileBlockLiveOnAnyFloor(float height, bool blockLive, int before, int lives, float floor = 0.3f)
    {
        GameObject padre = Father(0);
        ObjectLiveManager manager = padre.GetComponent<ObjectLiveManager>();
        manager.Lives = before;
        // Suelo is moved to floor - 0.5, which puts the spot where he comes to rest at floor +
        // 0.8.
        GameObject.Find("Suelo").transform.position = new Vector3(0, floor - 0.5f, 0);
        padre.transform.position = new Vector3(0, floor + 0.8f + height, 0);
        Scene.Run(1);
        // BlockLive is set after the first step rather than at build time, and it holds for the
        // whole fall that follows.
        manager.BlockLive = blockLive;
        Scene.Run(80);
        Assert.Equal(floor + 0.8f, padre.transform.position.y, 2);
        Assert.Equal(lives, manager.Lives);
    }

    /// <summary>
    /// Father(0) builds without LoadScene, so Host.Loaded starts empty. Forty steps of d take him
    /// into the AcabarJuego trigger at x 2. Sixty steps later the fade is on but nothing has
    /// loaded, and after 120 more, scene 1 has loaded.
    /// </summary>
    [Fact]
    public void TheEndTriggerFadesAndLoadsTheMenu()
    {
        GameObject padre = Father(0);
        Make("Fin", 2, 1.1f, "AcabarJuego").Box(1, 2, true);
        Scene.Run(40, "d");
        Scene.Run(60);
        Assert.True(padre.GetComponent<ObjectLiveManager>().Fade.enabled);
        Assert.Equal(new int[0], Host.Loaded);
        Scene.Run(120);
        Assert.Equal(new[] { 1 }, Host.Loaded);
    }

    /// <summary>An item of the type on the floor at x.</summary>
    static void ItemAt(float x, int type)
    {
        // The item rests at y 0.8 with a one-unit trigger box; its ActionSprite carries the type
        // and an E prompt child.
        GameObject item = Make("Item", x, 0.8f);
        item.Add<SpriteRenderer>();
        item.Box(1, 1, true);
        item.Add<ActionSprite>(a => { a.ObjectType = type; a.ActSpr = Piece("E", item); });
    }

    /// <summary>
    /// set lets a test preset the father's ObjectLiveManager before the item exists. The item of
    /// the given type then goes at his feet at x 0, e is pressed after two steps, and the manager
    /// is returned after ten more.
    /// </summary>
    static ObjectLiveManager Item(int type, System.Action<ObjectLiveManager> set = null)
    {
        GameObject padre = Father(0);
        set?.Invoke(padre.GetComponent<ObjectLiveManager>());
        ItemAt(0, type);
        Scene.Run(2);
        Scene.Press("e");
        Scene.Run(10);
        return padre.GetComponent<ObjectLiveManager>();
    }

    /// <summary>
    /// Type 1 shows only KeyImage and type 4 only CigaretteImage; either way the picked item is
    /// gone from the scene.
    /// </summary>
    [Theory]
    [InlineData(1)]
    [InlineData(4)]
    public void EAtTheKeyOrTheCigaretteTakesItAndShowsItsImage(int type)
    {
        ObjectLiveManager lives = Item(type);
        Assert.Equal(type, lives._ObjectType);
        Assert.Equal(type == 1, lives.KeyImage.activeSelf);
        Assert.Equal(type == 4, lives.CigaretteImage.activeSelf);
        Assert.Null(GameObject.Find("Item"));
    }

    /// <summary>
    /// Already holding type 1, he is offered the hammer, type 3: his hand keeps 1 and the item
    /// stays in the scene.
    /// </summary>
    [Fact]
    public void HoldingSomethingHeTakesNothingElse()
    {
        ObjectLiveManager lives = Item(3, l => l._ObjectType = 1);
        Assert.Equal(1, lives._ObjectType);
        Assert.NotNull(GameObject.Find("Item"));
    }

    /// <summary>
    /// Type 2 is never held, so _ObjectType stays 0. The father goes from 2 to 3 but stays at 3
    /// when full; anyone else goes from 1 straight to 3 but stays at 2. The before == after check
    /// ties the kit staying in the scene to lives not changing.
    /// </summary>
    [Theory]
    [InlineData(true, 2, 3)]
    [InlineData(true, 3, 3)]
    [InlineData(false, 1, 3)]
    [InlineData(false, 2, 2)]
    public void FirstAidAddsALifeToTheFatherBelowThreeAndFillsAnyoneElseBelowTwo(bool father, int before, int after)
    {
        ObjectLiveManager lives = Item(2, l => { l.Father = father; l.Lives = before; });
        Assert.Equal(after, lives.Lives);
        Assert.Equal(before == after, GameObject.Find("Item") != null);
        Assert.Equal(0, lives._ObjectType);
    }

    /// <summary>
    /// Two pickups in a row both take effect and neither stops him: the kit raises him from 2 lives
    /// to 3, he then holds the hammer, and he still walks on to HammerX + 1.
    /// </summary>
    [Fact]
    public void HeTakesAFirstAidKitThenTheHammerAndWalksOnAfterEach()
    {
        GameObject padre = Level();
        ObjectLiveManager lives = padre.GetComponent<ObjectLiveManager>();
        lives.Lives = 2;
        ItemAt(StartX + 1, 2);
        Scene.Walk(padre, StartX + 1);
        Scene.Press("e");
        Scene.Walk(padre, HammerX);
        Scene.Press("e");
        Scene.Walk(padre, HammerX + 1);
        Assert.Equal(3, lives.Lives);
        Assert.Equal(3, lives._ObjectType);
        Assert.True(padre.transform.position.x >= HammerX + 1);
    }

    /// <summary>
    /// The father holds the hammer at the window, whose interior, balcony and lights start
    /// inactive. The first e hides the glass and plays the breaking sound. Fifty steps after a
    /// second e, the facade is hidden, the interior colliders and lights are on and the player's
    /// light is off. The ground is drawn at sorting order 11, he can move, and the window object is
    /// gone.
    /// </summary>
    [Fact]
    public void WithTheHammerEBreaksTheWindowAndASecondEJumpsHimInside()
    {
        GameObject padre = Father(0);
        padre.GetComponent<ObjectLiveManager>()._ObjectType = 3;
        GameObject window = Make("Ventana", 0, 1.1f);
        window.Box(1, 2, true);
        GameObject Part(string name, bool active = true) => Piece(name, window, active);
        WindowScript w = window.Add<WindowScript>(v =>
        {
            v.ActSpr = Part("E"); v.VentanaSprite = Part("VentanaSprite"); v.FachadaSprite = Part("Fachada");
            v.FachadaColliders = Part("FachadaColliders"); v.InteriorColliders = Part("Interior", false);
            v.ColliderBalcon = Part("Balcon", false); v.Ground = Part("Ground"); v.LightsInside = Part("Luces", false);
            v.Player = padre; v.PlayerLight = Part("Luz");
        });
        w.PlayerLight.Add<Light>();
        Sounds(padre);
        Scene.Run(2);
        Scene.Press("e");
        Scene.Run(10);
        Assert.False(w.VentanaSprite.activeSelf);
        Assert.Contains("FXRomperCristal", Scene.Played());
        Scene.Run(20);
        Scene.Press("e");
        Scene.Run(50);
        Assert.False(w.FachadaSprite.activeSelf);
        Assert.True(w.InteriorColliders.activeSelf);
        Assert.True(w.LightsInside.activeSelf);
        Assert.False(w.PlayerLight.GetComponent<Light>().enabled);
        Assert.Equal(11, w.Ground.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.True(padre.GetComponent<CharacterFather>().MovAct);
        Assert.Null(GameObject.Find("Ventana"));
    }

    /// <summary>
    /// Walking to 1.5 reaches the EscombrosColl trigger at x 2. Holding the hammer, type 3, enables
    /// the rubble's collider and turns the balcony off. Holding nothing leaves the rubble's
    /// collider off and the balcony active.
    /// </summary>
    [Theory]
    [InlineData(3, true)]
    [InlineData(0, false)]
    public void TheRubbleTurnsSolidOnlyWhileHeHoldsTheHammer(int holds, bool solid)
    {
        GameObject padre = Father(0);
        padre.GetComponent<ObjectLiveManager>()._ObjectType = holds;
        GameObject rubble = Make("Escombros", 5, 0.8f);
        rubble.Box(1, 1).enabled = false;
        GameObject balcony = Make("Balcon", 5, 3);
        Make("EscombrosColl", 2, 1.1f).Add<EscombrosColl>(e => { e.Player = padre; e.Escombros = rubble; e.ColliderBalcon = balcony; }).gameObject.Box(1, 2, true);
        Scene.Walk(padre, 1.5f);
        Assert.Equal(solid, rubble.GetComponent<BoxCollider2D>().enabled);
        Assert.Equal(!solid, balcony.activeSelf);
    }

    /// <summary>
    /// The text object sits far off at y -100 and holds one line. The father at -17.54 is inside
    /// the cabinet's trigger at -17, so its E prompt shows after two steps. Pressing e puts the
    /// line into the HUD comment and locks his movement.
    /// </summary>
    [Fact]
    public void EAtTheFilingCabinetSpawnsItsText()
    {
        GameObject padre = Father(-17.54f);
        GameObject text = Make("TextoA", 0, -100);
        text.Box(4, 2, true);
        text.Add<Textos>(t => t.textos = new[] { new Textos.Texto { Texto1 = "Old papers." } });
        GameObject cabinet = Make("Archivador", -17, 1.1f);
        cabinet.Box(1, 2, true);
        ArchivadorScript a = cabinet.Add<ArchivadorScript>(c => { c.ActSpr = Piece("E", cabinet); c.TextoA = text; });
        Scene.Run(2);
        Assert.True(a.ActSpr.GetComponent<SpriteRenderer>().enabled);
        Scene.Press("e");
        Scene.Run(2);
        Assert.Equal("Old papers.", padre.GetComponent<Interface>().Comment.text);
        Assert.False(padre.GetComponent<CharacterFather>().MovAct);
    }
}
