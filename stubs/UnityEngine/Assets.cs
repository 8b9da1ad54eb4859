// Stand-in for Unity's assets and rendering, sound and animation components. There is no
// renderer, mixer or animator here: art is a blank placeholder that keeps the values the game
// sets on it, and an animation "plays" for its clip's length in game time.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
        public TextAsset() { }
        public TextAsset(string text) { this.text = text; }
        public override string ToString() { return text; }
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public enum RenderTextureFormat { ARGB32 }
    public enum TextureWrapMode { Clamp }
    public enum FilterMode { Bilinear }

    public class RenderTexture : Texture
    {
        public TextureWrapMode wrapMode;
        public bool useMipMap, isPowerOfTwo;
        public FilterMode filterMode;
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { }
        /// <summary>
        /// Always reports success and allocates nothing, while Unity's Create makes the texture on
        /// the graphics device and can return false.
        /// </summary>
        public bool Create() { return true; }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, unlike Unity, which returns null when no shader of
        /// that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Shader shader;
        public Texture mainTexture;
        public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1f, 1f);
        public int renderQueue = 2000;
        public Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public void SetTexture(string prop, Texture t) { m_Values[prop] = t; }
        public Texture GetTexture(string prop) { object v; return m_Values.TryGetValue(prop, out v) ? (Texture)v : null; }
        public void SetFloat(string prop, float f) { m_Values[prop] = f; }
        public float GetFloat(string prop) { object v; return m_Values.TryGetValue(prop, out v) ? (float)v : 0f; }
        public void SetColor(string prop, Color c) { m_Values[prop] = c; }
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh mesh = new Mesh();
    }

    public class Renderer : Component
    {
        Material m_Material;
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
    }

    public class MeshRenderer : Renderer { }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float intensity = 1f;
    }

    public static class RenderSettings
    {
        public static Color fogColor;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
    public enum DepthTextureMode { None = 0 }

    public class Camera : Behaviour
    {
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
        public Color backgroundColor;
        public float near = 0.3f, far = 1000f;
        public float fieldOfView = 60f, orthographicSize = 1f;
        public RenderTexture targetTexture;
        public DepthTextureMode depthTextureMode;

        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go != null ? go.GetComponent<Camera>() : null;
            }
        }

        /// <summary>
        /// Gives the point back unchanged, while Unity projects it through the camera into world
        /// space.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) { return p; }
    }

    public static class Graphics
    {
        /// <summary>
        /// Does nothing here, while Unity renders the source into dest through the material's given
        /// pass.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat, int pass) { }
    }

    public class AudioClip : Object { }

    /// <summary>Keeps what it was told to play, so a test or the screen can read it, and prints a
    /// line on standard output when a clip starts or stops, so a user of the start hears it.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake = true;
        public int priority = 128;
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public AudioClip lastOneShot;

        public void Play() { isPlaying = clip != null; if (isPlaying) Console.WriteLine("Sound: play " + clip.name + " volume " + volume); }
        public void Stop() { if (isPlaying) Console.WriteLine("Sound: stop " + clip.name); isPlaying = false; }
        public void PlayOneShot(AudioClip c) { lastOneShot = c; if (c != null) Console.WriteLine("Sound: play once " + c.name + " volume " + volume); }
    }

    public class ParticleSystem : Component
    {
        /// <summary>
        /// Play and Stop do nothing here, while Unity starts and stops emitting particles.
        /// </summary>
        public void Play() { }
        public void Stop() { }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size;
    }

    public enum WrapMode { Loop = 2 }

    public class AnimationClip : Object
    {
        public float length = 1f;
    }

    public class AnimationState
    {
        public AnimationClip clip;
        public WrapMode wrapMode;
        public float speed = 1f;
    }

    /// <summary>Legacy animation: a clip plays for its length in game time, then stops
    /// (a looped clip plays until stopped).</summary>
    public class Animation : Behaviour
    {
        public string[] clips = new string[0];
        readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
        AnimationState m_Playing;
        float m_EndTime;

        public AnimationState this[string name] { get { return State(name); } }

        AnimationState State(string name)
        {
            if (name == null) return null;
            AnimationState s;
            if (!m_States.TryGetValue(name, out s))
            {
                if (Array.IndexOf(clips, name) < 0) return null;
                s = new AnimationState { clip = new AnimationClip { name = name } };
                m_States[name] = s;
            }
            return s;
        }

        public AnimationClip GetClip(string name) { AnimationState s = State(name); return s != null ? s.clip : null; }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_States[newName] = new AnimationState { clip = clip };
            if (Array.IndexOf(clips, newName) < 0) { Array.Resize(ref clips, clips.Length + 1); clips[clips.Length - 1] = newName; }
        }

        /// <summary>
        /// Plays the first name in clips, while Unity's Play without a name plays the component's
        /// default clip.
        /// </summary>
        public bool Play() { return Play(clips.Length > 0 ? clips[0] : null); }

        public bool Play(string name)
        {
            AnimationState s = State(name);
            if (s == null) return false;
            m_Playing = s;
            m_EndTime = Time.time + s.clip.length / Math.Max(0.01f, Math.Abs(s.speed));
            return true;
        }

        public void Stop() { m_Playing = null; }

        public bool isPlaying
        {
            get
            {
                if (m_Playing == null) return false;
                if (m_Playing.wrapMode == WrapMode.Loop) return true;
                if (Time.time >= m_EndTime) m_Playing = null;
                return m_Playing != null;
            }
        }
    }

    public enum TextAnchor { }
}
