// Stand-in for the Unity engine: animation, sound, rendering, lights and the camera, as plain state
// that the scripts set and read. Nothing is drawn or heard; clips played at a point are recorded.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        readonly Dictionary<string, string> tags = new Dictionary<string, string>();
        readonly List<(string state, float time, string method)> events = new List<(string, float, string)>();
        string state = "";
        float stateTime;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0;
        public void SetTrigger(string name) => bools[name] = true;

        /// <summary>Makes the state current; the current state goes on without restarting.</summary>
        public void Play(string stateName)
        {
            if (stateName == state) return;
            state = stateName;
            stateTime = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo { name = state, tag = tags.TryGetValue(state, out string tag) ? tag : "" };

        /// <summary>Host side, for the controller asset: the tag of a state.</summary>
        public void SetTag(string stateName, string tag) => tags[stateName] = tag;

        /// <summary>Host side, for the clip's events: the method sent at that time into the state.</summary>
        public void AddEvent(string stateName, float time, string method) => events.Add((stateName, time, method));

        internal void Advance(float dt)
        {
            string playing = state;
            foreach ((string s, float time, string method) in events.ToList())
                if (s == playing && state == playing && time >= stateTime && time < stateTime + dt)
                    Host.Send(gameObject, method, null);
            if (state == playing) stateTime += dt;
        }
    }

    public struct AnimatorStateInfo
    {
        internal string name, tag;
        public bool IsName(string name) => this.name == name;
        public bool IsTag(string tag) => this.tag == tag;
    }

    public class Animation : Behaviour
    {
        string playing;
        public bool Play(string animation) { playing = animation; return true; }
        public bool IsPlaying(string name) => playing == name;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;
        bool playing;

        public bool isPlaying => playing && enabled;
        public void Play() => playing = true;
        public void Stop() => playing = false;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Host.Played.Add(clip);
    }

    public class Texture : Object { }

    public class MovieTexture : Texture
    {
        public AudioClip audioClip;
        /// <summary>Seconds; the host gives the movie's length.</summary>
        public float duration;
        float started = -1;

        public void Play() => started = Time.time;
        public bool isPlaying => started >= 0 && Time.time - started < duration;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Texture mainTexture;
    }

    public class Sprite : Object { }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public bool flipX;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Light : Behaviour { }

    public class Camera : Behaviour
    {
        /// <summary>The camera of the active object tagged MainCamera.</summary>
        public static Camera main => Host.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.GetComponent<Camera>();
    }
}
