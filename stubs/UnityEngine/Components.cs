// Stand-in for the Unity engine: built-in components and assets (camera, canvas, audio, animator, 2D body, renderers, sprites, textures).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.isActiveAndEnabled && c.gameObject.tag == "MainCamera");
        public float orthographicSize { get; set; } = 5f;
        /// <summary>
        /// This aspect is read-only and taken from the whole screen, while Unity's aspect can also
        /// be set and follows the camera's viewport rect.
        /// </summary>
        public float aspect => (float)Screen.width / Screen.height;
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class AudioClip : Object
    {
        internal AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    // Plays in real time; without a clip a source stops at the next frame.
    public sealed class AudioSource : Behaviour
    {
        float m_Volume = 1f;
        [NonSerialized] bool playing;
        [NonSerialized] int playFrame;
        [NonSerialized] double stopAt;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool isPlaying => playing;

        public void Play()
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
            playing = true;
            playFrame = Engine.frameCount;
            stopAt = Engine.realtime + (clip ? clip.length : 0f);
        }
        public void Stop() => playing = false;
        internal override void EngineDisable() => playing = false;
        internal void Tick()
        {
            if (playing && !loop && Engine.frameCount > playFrame && Engine.realtime >= stopAt - 1e-6) playing = false;
        }
    }

    // Play(state) fires the animation events the host gave that state, on the animator's GameObject, after their (scaled) times.
    public sealed class Animator : Behaviour
    {
        [NonSerialized] internal string state;
        [NonSerialized] List<(double at, string method)> pending = new List<(double, string)>();

        public void Play(string stateName)
        {
            if (!isActiveAndEnabled) { Debug.LogWarning("Animator is not playing an AnimatorController"); return; }
            state = stateName;
            pending.Clear();
            if (Engine.animationEvents.TryGetValue(this, out var events))
                pending.AddRange(events.Where(e => e.state == stateName).OrderBy(e => e.time).Select(e => (Engine.time + e.time, e.method)));
        }
        internal override void EngineDisable() => pending.Clear();
        internal void Tick()
        {
            while (pending.Count > 0 && Engine.time >= pending[0].at - 1e-6 && isActiveAndEnabled)
            {
                var method = pending[0].method;
                pending.RemoveAt(0);
                bool received = false;
                foreach (var c in gameObject.components.ToArray())
                    if (c is MonoBehaviour m && Engine.FindMethod(m.GetType(), method) is { } mi)
                    {
                        received = true;
                        Engine.Invoke(m, mi);
                    }
                if (!received) Debug.LogError("AnimationEvent '" + method + "' on animation '" + state + "' has no receiver!");
            }
        }
    }

    public sealed class Rigidbody2D : Component
    {
        [NonSerialized] Vector2? target;
        public Vector2 velocity { get; set; }
        public Vector2 position
        {
            get => transform.position;
            set => transform.position = new Vector3(value.x, value.y, transform.position.z);
        }
        public void MovePosition(Vector2 position) => target = position;
        /// <summary>
        /// Only the transform moves, to MovePosition's target or else by velocity times deltaTime;
        /// there is no gravity, drag or collision, unlike Unity's 2D physics.
        /// </summary>
        internal void Tick()
        {
            if (target is Vector2 p) { target = null; position = p; }
            else if (velocity != Vector2.zero) position += velocity * Time.deltaTime;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class SpriteMask : Renderer { }

    public sealed class Sprite : Object
    {
        Sprite() { }
        /// <summary>
        /// Only a name is taken and no texture is held, whereas Unity's Sprite.Create builds the
        /// sprite from a texture, a rect and a pivot.
        /// </summary>
        public static Sprite Create(string name) => new Sprite { name = name };
    }

    public sealed class Texture2D : Object
    {
        Color[] pixels;
        public Texture2D(int width, int height) => pixels = new Color[width * height];
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => Array.Copy(colors, pixels, Math.Min(colors.Length, pixels.Length));
        // The upload to the GPU; without a renderer there is nothing to send.
        public void Apply() { }
    }
}
