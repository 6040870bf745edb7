// Stand-in for the Unity engine's rendering, animation, audio, video and UI components. Nothing is drawn
// or played: each keeps the values it is given (sprite, colour, clip, parameters, text) so that the game's
// code and the tests can read them back.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A piece of art or sound; a blank placeholder named by its path.</summary>
    public partial class Sprite : Object { }
    public partial class Texture : Object { }
    public partial class Texture2D : Texture { }
    public partial class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        public Material() { }
        public Material(Material source) { name = source?.name; if (source != null) foreach (var p in source.props) props[p.Key] = p.Value; }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public void SetFloat(string n, float v) => props[n] = v;
        public float GetFloat(string n) => props.TryGetValue(n, out var v) ? (float)v : 0f;
        public void SetColor(string n, Color v) => props[n] = v;
        public Color GetColor(string n) => props.TryGetValue(n, out var v) ? (Color)v : Color.white;
        public void SetTexture(string n, Texture v) => props[n] = v;
        public Texture GetTexture(string n) => props.TryGetValue(n, out var v) ? (Texture)v : null;
    }
    public partial class RuntimeAnimatorController : Object { }
    public partial class AudioClip : Object { public float length = 1f; }

    public partial class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
        public Material sharedMaterial { get => material; set => material = value; }
        public int sortingOrder;
        public string sortingLayerName = "Default";
        /// <summary>
        /// Always zero-sized at the position, unlike Unity, where a renderer's bounds cover what it
        /// draws.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public partial class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public Vector2 size = Vector2.one;
    }

    /// <summary>Keeps its parameters and the last state played; triggers stay set until reset.</summary>
    public partial class Animator : Behaviour
    {
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
        public readonly HashSet<string> Triggers = new HashSet<string>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public string CurrentState { get; private set; }
        public void SetTrigger(string name) => Triggers.Add(name);
        public void ResetTrigger(string name) => Triggers.Remove(name);
        public void SetBool(string name, bool value) => Parameters[name] = value;
        public bool GetBool(string n) => Parameters.TryGetValue(n, out var v) && (bool)v;
        public void SetInteger(string name, int value) => Parameters[name] = value;
        public int GetInteger(string n) => Parameters.TryGetValue(n, out var v) ? (int)v : 0;
        public void SetFloat(string name, float value) => Parameters[name] = value;
        public float GetFloat(string n) => Parameters.TryGetValue(n, out var v) ? (float)v : 0f;
        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) => CurrentState = stateName;
        public void Rebind() { Parameters.Clear(); Triggers.Clear(); }
    }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, time;
        public bool loop, mute, playOnAwake;
        public Audio.AudioMixerGroup outputAudioMixerGroup;
        public bool isPlaying { get; private set; }
        public AudioClip LastOneShot { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop or Pause, even without loop; in Unity it turns false
        /// when the clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() { isPlaying = false; time = 0; }
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip c, float volumeScale = 1f) => LastOneShot = c;
    }

    public partial class Camera : Behaviour
    {
        /// <summary>
        /// Returns any Camera, unlike Unity, which looks only for one tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();
        public float orthographicSize = 5f;
        public Color backgroundColor;
    }

    public static partial class Screen
    {
        public static int width = 1920, height = 1080;
        public static bool fullScreen = true;
    }
}

namespace UnityEngine.Audio
{
    public partial class AudioMixerGroup : Object { }
    /// <summary>Keeps its exposed parameters: GetFloat returns what SetFloat set.</summary>
    public partial class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string n, float v) { values[n] = v; return true; }
        public bool GetFloat(string n, out float v) => values.TryGetValue(n, out v);
        public bool ClearFloat(string n) => values.Remove(n);
    }
}

namespace UnityEngine.Video
{
    public partial class VideoClip : Object { }
    public partial class VideoPlayer : Behaviour
    {
        public VideoClip clip;
        public bool isPlaying { get; private set; }
        public bool isLooping;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
    }
}

namespace UnityEngine.UI
{
    public partial class Graphic : Behaviour { public Color color = Color.white; }
    public partial class Text : Graphic { public string text = ""; }
    public partial class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; }
}

namespace UnityEngine.Tilemaps { public partial class Tilemap : Behaviour { public Color color = Color.white; } }
namespace UnityEngine.U2D { public partial class SpriteAtlas : Object { } }
namespace UnityEngine.U2D.Animation { public partial class SpriteResolver : Behaviour { } }
namespace UnityEngine.Events { public delegate void UnityAction(); public partial class UnityEvent { event UnityAction handlers; public void AddListener(UnityAction a) => handlers += a; public void Invoke() => handlers?.Invoke(); } }
namespace UnityEngine.EventSystems { public partial class EventSystem : Behaviour { public static EventSystem current; } }
