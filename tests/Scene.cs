// Builds the pieces of a scene as the scene files would, and runs frames with held keys.
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static FatherLevel;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
    public const int KidLayer = 9;

    /// <summary>A clean engine, with the layers that the scenes use and the scripts' statics cleared
    /// as a new play of the game clears them.</summary>
    public static void New()
    {
        Host.Reset();
        foreach (Type type in typeof(SoundMusic).Assembly.GetTypes())
            foreach (System.Reflection.FieldInfo field in type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
                field.SetValue(null, false);
        Host.Layers["Suelo"] = SueloLayer;
        Host.Layers["Kid"] = KidLayer;
    }

    /// <summary>The kid "Child" standing at x on a floor at y 0, with its enemy detector.</summary>
    public static GameObject Kid(float x, int lives = 1)
    {
        Floor(0, 0);
        GameObject kid = Make("Child", x, 0.6f, "Kid");
        GameObject detector = Make("DetectaEnemigos", x, 0.6f, "Player", kid);
        detector.layer = KidLayer;
        detector.Box(0.6f, 1.2f, true);
        Transform Check(float dx, float dy) => Make("GroundCheck", x + dx, 0.6f + dy, parent: kid).transform;
        kid.Add<CharacterCKid>(c =>
        {
            c.moveSpeed = 90; c.sprintMultiplier = 2; c.sprintDelay = 0.3f; c.initialJumpForce = 300;
            c.LayersSuelo = 1 << SueloLayer; c.DetectaEnemigos = detector;
            c.m_GroundCheckUpIzq = Check(-0.2f, -0.5f); c.m_GroundCheckDownIzq = Check(-0.2f, -0.7f);
            c.m_GroundCheckUpDer = Check(0.2f, -0.5f); c.m_GroundCheckDownDer = Check(0.2f, -0.7f);
        });
        kid.Add<ObjectLiveManagerKid>(l => l.Lives = lives);
        kid.Add<Rigidbody2D>();
        kid.Box(0.6f, 1.2f);
        kid.Box(0.6f, 1.2f);
        return kid;
    }

    /// <summary>The names of the clips played so far.</summary>
    public static string[] Played() => Host.Played.Select(c => c.name).ToArray();

    public static void Run(int frames, params string[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Keys.Clear();
            Host.Keys.UnionWith(keys);
            Host.Frame();
        }
    }

    /// <summary>Walks with a or d, the other keys held too, until who reaches x.</summary>
    public static void Walk(GameObject who, float x, params string[] keys)
    {
        string key = x > who.transform.position.x ? "d" : "a";
        for (int i = 0; i < 1000 && (key == "d" ? who.transform.position.x < x : who.transform.position.x > x); i++)
            Run(1, [key, .. keys]);
        Run(1);
    }

    /// <summary>One frame with the keys pressed, then two with none: the physics step after the
    /// press acts on it, and the frame after that shows it.</summary>
    public static void Press(params string[] keys)
    {
        Run(1, keys);
        Run(2);
    }
}
