// Plays the piece of the father's level that FatherLevel builds, on the engine's stand-in, from
// standard input. Each line names the keys held, joined by +, and for how many frames (1 when left
// out): "d 60", "e", "d+left shift 20". An empty line is one frame with no key; a lone number is
// that many frames with no key. After each line it prints the father's state and what happened.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static void Main()
    {
        Host.Layers["Suelo"] = FatherLevel.SueloLayer;
        Host.Scenes[2] = FatherLevel.Build;
        SceneManager.LoadScene(2);
        Host.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string keys = line.Trim();
            int frames = 1, space = keys.LastIndexOf(' ');
            if (int.TryParse(keys.Substring(space + 1), out int n))
            {
                frames = n;
                keys = space < 0 ? "" : keys.Substring(0, space);
            }
            int sounds = Host.Played.Count, loads = Host.Loaded.Count;
            List<string> comments = new List<string>();
            for (int i = 0; i < frames; i++)
            {
                Host.Keys.Clear();
                Host.Keys.UnionWith(keys.Split('+', StringSplitOptions.RemoveEmptyEntries));
                Host.Frame();
                Interface hud = GameObject.Find("Padre1")?.GetComponent<Interface>();
                if (hud != null && hud.ActText && !comments.Contains(hud.Comment.text)) comments.Add(hud.Comment.text);
            }
            GameObject padre = GameObject.Find("Padre1");
            ObjectLiveManager lives = padre.GetComponent<ObjectLiveManager>();
            string said = string.Concat(Host.Played.Skip(sounds).Select(c => "; sound " + c.name))
                + string.Concat(comments.Select(c => "; comment \"" + c + "\""))
                + string.Concat(Host.Loaded.Skip(loads).Select(s => "; scene " + s + " loaded"));
            Console.WriteLine($"frame {Host.FrameCount}: x {padre.transform.position.x:0.00} y {padre.transform.position.y:0.00}"
                + $" lives {lives.Lives} holds {lives._ObjectType} door {(FatherLevel.PuertaAbierta.activeSelf ? "open" : "closed")}{said}");
        }
    }
}
