// Stand-ins for Unity's rendering, animation and audio components. Nothing is drawn or heard:
// renderers, materials and animators keep the values the scripts set, and each sound that an
// AudioSource starts writes one line naming the object and the clip.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are ignored, while Unity makes a texture of that size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object { }

    public class MovieTexture : Texture
    {
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public Color color = Color.white;
        public Texture mainTexture;
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public void SetTextureOffset(string name, Vector2 value) => offsets[name] = value;
        public Vector2 GetTextureOffset(string name) => offsets.TryGetValue(name, out var v) ? v : new Vector2(0, 0);
    }

    /// <summary>Each renderer has its own material until one is assigned.</summary>
    public class Renderer : Component
    {
        internal Material own;
        public bool enabled = true;
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        /// <summary>A perspective ray from the camera through a screen point, by the vertical field of view.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float t = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2), aspect = Screen.width / (float)Screen.height;
            var local = new Vector3((2 * position.x / Screen.width - 1) * t * aspect, (2 * position.y / Screen.height - 1) * t, 1);
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class Light : Behaviour { }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) => state == name;
    }

    /// <summary>Parameters by name or hash. There is no controller: the host sets the state with Play,
    /// and a set trigger stays set until it is reset.</summary>
    public class Animator : Behaviour
    {
        readonly Dictionary<int, object> values = new Dictionary<int, object>();
        string state = "";
        public float speed = 1;

        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char c in name) h = (h ^ c) * 16777619;
                return h;
            }
        }

        public void Play(string stateName) => state = stateName;
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { state = state };
        public void SetBool(int id, bool value) => values[id] = value;
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public bool GetBool(int id) => values.TryGetValue(id, out var v) && v is bool b && b;
        public bool GetBool(string name) => GetBool(StringToHash(name));
        public void SetFloat(int id, float value) => values[id] = value;
        public void SetFloat(string name, float value) => SetFloat(StringToHash(name), value);
        public float GetFloat(int id) => values.TryGetValue(id, out var v) && v is float f ? f : 0;
        public float GetFloat(string name) => GetFloat(StringToHash(name));
        public void SetTrigger(int id) => values[id] = true;
        public void SetTrigger(string name) => SetTrigger(StringToHash(name));
        public void ResetTrigger(int id) => values[id] = false;
        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));
    }

    /// <summary>The legacy animation component: Play starts its clip.</summary>
    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Nothing ever clears isPlaying, unlike Unity, where it turns false when a clip that does
        /// not loop ends.
        /// </summary>
        public bool Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
        float[] data;
        public int samples { get; private set; }
        public int frequency { get; private set; }
        public float length => samples / (float)frequency;

        /// <summary>
        /// Channels and stream are ignored here, and data holds lengthSamples values. In Unity a
        /// clip holds lengthSamples frames of every channel.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, frequency = frequency, data = new float[lengthSamples] };

        public bool SetData(float[] values, int offsetSamples)
        {
            Array.Copy(values, 0, data, offsetSamples, Math.Min(values.Length, data.Length - offsetSamples));
            return true;
        }

        public bool GetData(float[] values, int offsetSamples)
        {
            for (int i = 0; i < values.Length; i++)
                values[i] = offsetSamples + i < data.Length ? data[offsetSamples + i] : 0;
            return true;
        }
    }

    /// <summary>A device stand-in: plays for the clip's length and writes a line for each sound.</summary>
    public class AudioSource : Behaviour
    {
        float vol = 1;
        double position, oneShotLeft;
        bool playing, paused, removeWhenDone;
        public AudioClip clip;
        public float volume { get => vol; set => vol = Mathf.Clamp01(value); }
        public bool isPlaying => enabled && !paused && (playing || oneShotLeft > 0);
        public int timeSamples => clip ? Math.Min((int)(position * clip.frequency), clip.samples - 1) : 0;

        public void Play()
        {
            if (!clip) return;
            playing = true; paused = false; position = 0;
            Host.Write("sound: " + name + " plays " + clip.name);
        }

        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        /// <summary>
        /// volumeScale is ignored, unlike Unity, which scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if (!clip) return;
            oneShotLeft = Math.Max(oneShotLeft, clip.length);
            Host.Write("sound: " + name + " plays " + clip.name);
        }

        public void Stop() { playing = false; oneShotLeft = 0; position = 0; }
        public void Pause() => paused = true;
        public void UnPause() => paused = false;

        /// <summary>Plays the clip on a new "One shot audio" object, which is removed when the clip ends.</summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.removeWhenDone = true;
            source.Play();
        }

        internal void Advance(float seconds)
        {
            if (paused) return;
            oneShotLeft -= seconds;
            if (playing && (position += seconds) >= clip.length)
            {
                playing = false;
                if (removeWhenDone) Destroy(gameObject);
            }
        }
    }

    public static class GUI
    {
        /// <summary>The last texture and rect drawn in this frame's OnGUI, for the host to read.</summary>
        public static Texture lastTexture { get; internal set; }
        public static Rect lastRect { get; private set; }
        public static void DrawTexture(Rect position, Texture image) { lastTexture = image; lastRect = position; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent<T0>
    {
        event UnityAction<T0> listeners;
        public void AddListener(UnityAction<T0> call) => listeners += call;
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>Setting a new value invokes onValueChanged, as a slider does.</summary>
    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        public float value
        {
            get => current;
            // Any value is stored, unlike Unity's Slider, which clamps to its minValue and
            // maxValue.
            set { if (current == value) return; current = value; onValueChanged.Invoke(value); }
        }
    }
}

namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour { }
}
