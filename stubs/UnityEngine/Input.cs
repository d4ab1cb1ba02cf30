// Stand-in for the Unity engine: the keyboard, read from the keys that the host says are held.
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { C, E, Escape, LeftShift }

    public static class Input
    {
        public static bool GetKey(string name) => Host.Keys.Contains(name);
        public static bool GetKey(KeyCode key) => GetKey(Name(key));
        public static bool GetKeyDown(string name) => Host.Keys.Contains(name) && !Host.keysBefore.Contains(name);
        public static bool GetKeyDown(KeyCode key) => GetKeyDown(Name(key));
        public static bool anyKeyDown => Host.Keys.Any(k => !Host.keysBefore.Contains(k));

        /// <summary>Jump is space, Fire1 left ctrl, Fire2 left alt; the axes are their keys.</summary>
        public static bool GetButtonDown(string button) => Keys(button).Any(GetKeyDown);

        /// <summary>-1, 0 or 1: Horizontal from a/d and the arrows, Vertical from s/w and the arrows.</summary>
        public static float GetAxis(string axis) =>
            (axis == "Horizontal" ? Held("d", "right") - Held("a", "left") : Held("w", "up") - Held("s", "down"));

        static int Held(string key, string arrow) => GetKey(key) || GetKey(arrow) ? 1 : 0;

        static string[] Keys(string button) => button switch
        {
            "Jump" => new[] { "space" },
            "Fire1" => new[] { "left ctrl" },
            "Fire2" => new[] { "left alt" },
            "Horizontal" => new[] { "a", "d", "left", "right" },
            _ => new[] { "w", "s", "up", "down" },
        };

        static string Name(KeyCode key) => key == KeyCode.LeftShift ? "left shift" : key.ToString().ToLowerInvariant();
    }
}
