// Does the engine's part for a small piece of the father's level (scene 2): builds its objects from
// the scripts in src/ and wires them as the scene file would.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class FatherLevel
{
    public const int SueloLayer = 8;
    public const float StartX = -46, HammerX = -43.5f, DoorX = -41;

    /// <summary>The open door of the last build, which starts inactive.</summary>
    public static GameObject PuertaAbierta;

    public static GameObject Make(string name, float x, float y, string tag = "Untagged", GameObject parent = null)
    {
        GameObject o = new GameObject(name) { tag = tag };
        if (parent != null) o.transform.parent = parent.transform;
        o.transform.position = new Vector3(x, y, 0);
        return o;
    }

    public static T Add<T>(this GameObject o, Action<T> set = null) where T : Component, new()
    {
        T c = o.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static BoxCollider2D Box(this GameObject o, float width, float height, bool trigger = false) =>
        o.Add<BoxCollider2D>(b => { b.size = new Vector2(width, height); b.isTrigger = trigger; });

    /// <summary>A solid floor on the floor layer whose top is at y.</summary>
    public static GameObject Floor(float x, float top, float width = 200)
    {
        GameObject floor = Make("Suelo", x, top - 0.5f);
        floor.layer = SueloLayer;
        floor.Box(width, 1);
        return floor;
    }

    /// <summary>A child object with a hidden sprite: a glow, a sign, a part of a door.</summary>
    public static GameObject Piece(string name, GameObject parent, bool active = true)
    {
        GameObject o = Make(name, parent.transform.position.x, parent.transform.position.y + 1, parent: parent);
        o.Add<SpriteRenderer>(r => r.enabled = false);
        o.SetActive(active);
        return o;
    }

    static T Ui<T>(string name) where T : Behaviour, new() => Make(name, 0, 0).Add<T>();

    /// <summary>The father "Padre1" standing at x on a floor whose top is at y 0.3.</summary>
    public static GameObject Father(float x)
    {
        Floor(x, 0.3f);
        GameObject padre = Make("Padre1", x, 1.1f, "Padre");
        Transform Check(float dx, float dy) => Make("GroundCheck", x + dx, 1.1f + dy, parent: padre).transform;
        padre.Add<CharacterFather>(c =>
        {
            c.moveSpeed = 200; c.sprintMultiplier = 1.5f; c.sprintDelay = 0.3f; c.initialJumpForce = 350;
            c.VelActEsc = 2; c.LayersSuelo = 1 << SueloLayer;
            c.m_GroundCheckUpIzq = Check(-0.2f, -0.7f); c.m_GroundCheckDownIzq = Check(-0.2f, -0.95f);
            c.m_GroundCheckUpDer = Check(0.2f, -0.7f); c.m_GroundCheckDownDer = Check(0.2f, -0.95f);
            c.FXPasos = new AudioClip { name = "FXPasos" };
            c.FXCorrer = new AudioClip { name = "FXCorrer" };
            c.FXSubirEscalera = new AudioClip { name = "FXSubirEscalera" };
        });
        padre.Add<ObjectLiveManager>(l =>
        {
            l.Lives = 3; l.Father = true; l.fadeSpeed = 100; l.AlturaQuitarVida = 3; l.AlturaMuerte = 6;
            l.Fade = Make("Fade", x, 0).Add<SpriteRenderer>();
            l.KeyImage = Ui<Image>("KeyImage").gameObject;
            l.HammerImage = Ui<Image>("HammerImage").gameObject;
            l.CigaretteImage = Ui<Image>("CigaretteImage").gameObject;
        });
        padre.Add<Interface>(i =>
        {
            i.ImagenVida = Ui<Image>("Vida1"); i.ImagenVida2 = Ui<Image>("Vida2"); i.ImagenVida3 = Ui<Image>("Vida3");
            i.Vidas = Ui<Text>("Vidas");
            i.ExSpr = Make("Ex", 0, 0);
            i.ComentSpr = Make("Comentario", 0, 0);
            i.Comment = Ui<Text>("Comment");
        });
        padre.Add<AnimationEvent>();
        Animator anim = padre.Add<Animator>();
        anim.AddEvent("PadreCogiendo2", 0, "CogerItem");
        anim.AddEvent("PadreCogiendo2", 0.3f, "BoolCogiendo2Off");
        anim.AddEvent("PadreCogiendo", 0.3f, "BoolCogiendoOff");
        anim.SetTag("SaltoNormal", "SaltoSin");
        anim.SetTag("SaltoCorriendo", "SaltoCorr");
        // Each jump turns into its fall at 0.5 s, before its top, and ends its fall at 1.5 s, after he lands.
        foreach (string salto in new[] { "SaltoNormal", "SaltoCorriendo" })
        {
            anim.AddEvent(salto, 0.5f, "BoolJumpFallOn");
            anim.AddEvent(salto, 1.5f, "BoolFallOff");
            anim.AddEvent(salto, 1.5f, "BoolFallOff2");
        }
        // Each clip ends back in "Idle 0", so that playing its state again starts it over.
        foreach ((string clip, float end) in new[] { ("PadreCogiendo2", 0.4f), ("PadreCogiendo", 0.4f), ("SaltoNormal", 1.6f), ("SaltoCorriendo", 1.6f) })
            anim.AddEvent(clip, end, "IdleVolver");
        padre.Add<Rigidbody2D>();
        padre.Add<AudioSource>();
        padre.Box(0.6f, 1.6f);
        padre.Add<SpriteRenderer>();
        return padre;
    }

    /// <summary>The father, the hammer, the padlocked door with its hint, and the sounds.</summary>
    public static void Build()
    {
        GameObject padre = Father(StartX);

        GameObject hammer = Make("Martillo", HammerX, 0.8f);
        hammer.Add<SpriteRenderer>();
        hammer.Box(1, 1, true);
        hammer.Add<ActionSprite>(a => { a.ObjectType = 3; a.Sprite3 = new Sprite(); a.ActSpr = Piece("E", hammer); });

        GameObject hint = Make("TextoE", 0, -100);
        hint.Box(4, 2, true);
        hint.Add<Textos>(t => t.textos = new[]
        {
            new Textos.Texto { Texto1 = "The door is padlocked." },
            new Textos.Texto { Texto1 = "Something heavy could break the padlock." },
        });

        GameObject door = Make("Puerta", DoorX, 1.1f);
        door.Box(1.5f, 1.6f, true);
        door.Add<DoorScript>(d =>
        {
            d.ActSpr = Piece("E", door);
            d.TextoE = hint;
            d.CadenaSprite = Piece("Cadena", door);
            d.PuertaCerrada = Piece("PuertaCerrada", door);
            d.PuertaAbierta = PuertaAbierta = Piece("PuertaAbierta", door, false);
        });

        Sounds(padre);
    }

    /// <summary>The main camera with its music and SoundMusic, whose clips are named after their fields.</summary>
    public static SoundMusic Sounds(GameObject padre)
    {
        GameObject camera = Make("Main Camera", padre.transform.position.x, 3, "MainCamera");
        camera.Add<Camera>();
        camera.Add<AudioSource>();
        SoundMusic sound = camera.Add<SoundMusic>(s => { s.Player = padre; s.Chispa = camera; s.Music = camera.GetComponent<AudioSource>(); });
        foreach (FieldInfo field in typeof(SoundMusic).GetFields())
            if (field.FieldType == typeof(AudioClip)) field.SetValue(sound, new AudioClip { name = field.Name });
        return sound;
    }
}
