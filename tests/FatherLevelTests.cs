using System.Linq;
using UnityEngine;
using Xunit;
using static FatherLevel;

public class FatherLevelTests
{
    public FatherLevelTests() => Scene.New();

    static string[] Played() => Host.Played.Select(c => c.name).ToArray();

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
        GameObject closet = Body("Armario", 1.5f, 1.3f, 1, 2, "PushObjects");
        closet.Box(1.4f, 2, true);
        closet.Add<AudioSource>();
        closet.Add<PlatformEffector2D>();
        closet.Add<ClosetScript>(c => { c.ClosetBlock = Make("ClosetBlock", 0, 0); c.BrilloSpr = Piece("Brillo", closet); });
        GameObject enemy = Make("Enemigo", 8, 1.1f);
        enemy.Add<Animator>();
        enemy.Box(0.6f, 1.6f);
        enemy.Add<PathFinding>(p => { p.walkspeed = 1; p.Precision = 0.1f; p.target = new[] { Make("W", 20, 1.1f) }; });
        Make("Detras", 1.5f, 1.3f, parent: closet).Box(1, 2, true).gameObject.Add<EnemigoArmario>(e => { e.Armario = closet; e.Enemigo = enemy; });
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
        Assert.Contains("FXEnemigoEnfurecido", Played());
    }

    [Fact]
    public void TheStretcherTurnsDynamicWhileHePushesItLeftAndSoundsOnce()
    {
        GameObject padre = Father(1.3f);
        GameObject camilla = Body("Camilla", 0, 0.8f, 1.5f, 1, "Crawl", kinematic: true);
        camilla.Add<PolygonCollider2D>().enabled = false;
        GameObject zone = Make("MoverCamilla", 0, 1);
        zone.Box(5, 2, true);
        zone.Add<AudioSource>();
        MoverCamilla mover = zone.Add<MoverCamilla>(m => { m.camillaGO = camilla; m.Player = padre; m.ActSpr = Piece("E", zone); });
        Scene.Run(3, "a");
        Scene.Run(1, "a", "e");
        Scene.Run(20, "a");
        Assert.True(mover.ActMover);
        Assert.False(camilla.GetComponent<Rigidbody2D>().isKinematic);
        Assert.True(camilla.GetComponent<PolygonCollider2D>().enabled);
        Assert.True(zone.GetComponent<AudioSource>().isPlaying);
        Assert.True(camilla.transform.position.x < -0.3f);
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
        GameObject platform = Body("Plataforma", 0, 0.05f, 2, 0.5f, "MobilePlatform", kinematic: true);
        platform.layer = SueloLayer;
        platform.Box(2, 2.2f, true).offset = new Vector2(0, 1.05f);
        PlataformaScript plat = platform.Add<PlataformaScript>(p => { p.ActSpr = Piece("E", platform); p.Player = padre; p.Enemy1 = enemy1; p.Enemy2 = enemy2; p.Objetivo6 = Make("Objetivo6", 20, 1); });
        GameObject[] floors = { Body("Suelo1", 3, 5, 1, 1, kinematic: true), Body("Suelo2", 4, 5, 1, 1, kinematic: true), Body("Suelo3", 5, 5, 1, 1, kinematic: true) };
        GameObject solid = Make("SueloNoDestructible", 0, 0);
        solid.SetActive(false);
        GameObject breaker = Make("RompeSuelo", 0, 2.1f, parent: platform);
        breaker.Box(2, 0.2f);
        breaker.Add<DestroyFloor>(d => { d.SueloNoDestructible = solid; d.Suelo1 = floors[0]; d.Suelo2 = floors[1]; d.Suelo3 = floors[2]; d.Enemy1 = enemy1; d.Enemy2 = enemy2; });
        Make("Tope", 0, 4.5f, "StopPlatform").Box(2, 1);
        GameObject lever = Make("Palanca", -3, 1.1f);
        lever.Box(1, 2, true);
        PalancaPlataforma palanca = lever.Add<PalancaPlataforma>(l =>
        {
            l.ActSpr = Piece("E", lever); l.PlataformaGO = platform; l.Player = padre; l.enemigo1 = enemy1; l.enemigo2 = enemy2;
            l.SinLuz = dark; l.ConLuz = lit; l.MainCamera1 = sound.gameObject; l.ActionSong = new AudioClip { name = "ActionSong" };
            l.SpriteLever = lever.Add<Animation>();
        });
        Scene.Run(2, "a");
        Scene.Press("e");
        AudioSource music = sound.GetComponent<AudioSource>();
        Assert.Equal("ActionSong", music.clip.name);
        Assert.Equal(0.4f, music.volume);
        Assert.True(music.isPlaying);
        Assert.True(enemy1.activeSelf && enemy2.activeSelf);
        Assert.True(plat.ActivarPlat);
        Assert.Contains("FXMoverPalanca", Played());
        Scene.Run(50);
        Assert.False(dark.activeSelf);
        Assert.True(lit.activeSelf);
        Assert.Null(GameObject.Find("Palanca"));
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
        Assert.Contains("FXDerrumbeSuelo", Played());
    }

    [Theory]
    [InlineData(false, 10)]
    [InlineData(true, 2)]
    public void EAtThePlatformUnarmedSpawnsTheHintAndWithTheEnemiesTooCloseDoesNotRaiseIt(bool armed, float enemyFromTarget)
    {
        GameObject padre = Father(0);
        Sounds(padre);
        GameObject platform = Make("Plataforma", 0, 1.1f);
        platform.Box(2, 2.2f, true);
        GameObject hint = Make("TextoE", 0, -100);
        PlataformaScript plat = platform.Add<PlataformaScript>(p =>
        {
            p.ActSpr = Piece("E", platform); p.TextoE = hint; p.Player = padre; p.Objetivo6 = Make("Objetivo6", 20, 1);
            p.Enemy1 = Make("Enemigo1", 20 - enemyFromTarget, 1); p.Enemy2 = Make("Enemigo2", 20, 1);
        });
        Scene.Run(5, "a");
        plat.ActivarPlat = armed;
        Scene.Press("e");
        Scene.Run(60);
        Assert.False(plat.PlataformaRota);
        Assert.Equal(1.1f, platform.transform.position.y);
        Assert.Equal(!armed, GameObject.Find("TextoE(Clone)") != null);
        Assert.DoesNotContain("FXMoverPlataforma", Played());
    }

    /// <summary>An enemy below at x 6 watching towards the father, with its three walkers.</summary>
    static EnemigosAbajo Below(GameObject padre, float x, PlataformaScript plat)
    {
        GameObject enemy = Body("Enemigo", x, 1.1f, 0.6f, 1.6f, kinematic: true);
        enemy.GetComponent<BoxCollider2D>().isTrigger = true;
        enemy.Add<Animator>();
        GameObject[] ahead = { Make("W", -5, 1.1f) };
        enemy.Add<PathFinding>(p => { p.walkspeed = 1; p.Precision = 0.1f; p.target = new[] { Make("W", 20, 1.1f) }; });
        enemy.Add<PathfindingRun>(p => { p.walkspeed = 3; p.Precision = 0.1f; p.target = ahead; p.enabled = false; });
        enemy.Add<PathFinding2>(p => { p.target = ahead; p.enabled = false; });
        padre.Add<StairsFinal>(f => f.Player = padre);
        padre.layer = 10;
        return enemy.Add<EnemigosAbajo>(e =>
        {
            e.CentralT = enemy.transform; e.PadreT = Make("Mira", -2, 1.1f).transform; e.LayerPlayer = 1 << 10;
            e.Player = e.PlayerCC = padre; e.Objective = Make("Objetivo", x, 1.1f); e.Plataforma = plat.gameObject;
        });
    }

    [Fact]
    public void TheEnemiesBelowChaseHimOnSightAndKillOnTouch()
    {
        GameObject padre = Father(0);
        PlataformaScript plat = Make("Plataforma", 0, -50).Add<PlataformaScript>();
        EnemigosAbajo enemy = Below(padre, 6, plat);
        plat.Objetivo6 = plat.Enemy1 = plat.Enemy2 = enemy.gameObject;
        Scene.Run(3);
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
        enemy.PadreT.position = new Vector3(25, 1.1f, 0);
        plat.Objetivo6 = plat.Enemy1 = plat.Enemy2 = enemy.gameObject;
        Scene.Run(3);
        Assert.False(enemy.GetComponent<Animator>().GetBool("Enfado"));
        plat.PlataformaRota = true;
        Scene.Run(20);
        Assert.True(enemy.GetComponent<Animator>().GetBool("Enfado"));
        Assert.Single(Played(), "FXEnemigosEnfurecidos");
    }
}
