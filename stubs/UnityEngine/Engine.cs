// Stand-in for the Unity engine: the player's side that the host drives (scenes, frames, input, assets made in code).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static partial class Engine
    {
        internal const float FrameStep = 1f / 60f;
        internal static int frameCount;
        internal static double time, realtime;
        internal static float timeScale = 1f;
        internal static Scene activeScene = new Scene("");
        internal static readonly List<string> guiLabels = new List<string>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pendingScene;

        internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static HashSet<string> buttonsDown = new HashSet<string>(), buttonsPressed = new HashSet<string>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static bool mouseDown;
        static bool mousePressed;
        internal static Vector3 mousePosition;
        static int pointerMoves;

        internal static readonly Dictionary<Animator, List<(string state, float time, string method)>> animationEvents =
            new Dictionary<Animator, List<(string, float, string)>>(ReferenceEqualityComparer.Instance);

        public static Action<string> Output { get; set; } = Console.WriteLine;
        public static bool QuitRequested { get; internal set; }
        public static IReadOnlyList<string> GuiLabels => guiLabels;
        public static IEnumerable<GameObject> Objects => Walk(false);
        public static GameObject Find(string name) => Walk(true).FirstOrDefault(go => go.name == name);

        public static void Reset()
        {
            building = false;
            foreach (var root in roots.ToArray()) DestroyNow(root);
            pendingScene = null;
            roots.Clear();
            pendingDestroys.Clear();
            coroutines.Clear();
            scenes.Clear();
            activeScene = new Scene("");
            frameCount = 0;
            time = realtime = 0;
            timeScale = 1f;
            keysDown.Clear(); keysUp.Clear(); keysPressed.Clear();
            buttonsDown.Clear(); buttonsPressed.Clear(); axes.Clear();
            mouseDown = mousePressed = false;
            mousePosition = Vector3.zero;
            SceneManager.Clear();
            EventSystem.Clear();
            QuitRequested = false;
            guiLabels.Clear();
            PlayerPrefs.Forget();
            animationEvents.Clear();
            Screen.Reset();
            Cursor.visible = true;
            AudioListener.volume = 1f;
            Application.targetFrameRate = -1;
        }

        public static void SetDataPath(string dir)
        {
            Directory.CreateDirectory(dir);
            Application.dataPath = Path.GetFullPath(dir);
            PlayerPrefs.Forget();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;
        /// <summary>
        /// The old scene's objects are destroyed and the new scene is built within this call, while
        /// Unity's SceneManager.LoadScene completes the load in a later frame.
        /// </summary>
        public static void LoadScene(string name) => Load(name);
        internal static void RequestScene(string name) => pendingScene = name;

        static void Load(string name)
        {
            foreach (var root in roots.ToArray()) if (!root.ddol) DestroyNow(root);
            activeScene = new Scene(name);
            var old = new HashSet<GameObject>(roots, ReferenceEqualityComparer.Instance);
            building = true;
            try { if (scenes.TryGetValue(name, out var build)) build(); }
            finally { building = false; }
            foreach (var root in roots.ToArray())
                if (!old.Contains(root) && !root.destroyed && root.activeInHierarchy) Activate(root);
            Output?.Invoke("Scene loaded: " + name);
            SceneManager.RaiseLoaded(activeScene);
        }

        public static void Frame()
        {
            frameCount++;
            // Real time advances by the fixed step, not by the wall clock as Unity's real time
            // does.
            realtime += FrameStep;
            time += FrameStep * timeScale;
            (keysUp, keysDown, keysPressed) = (keysDown, keysPressed, keysUp);
            keysPressed.Clear();
            (buttonsDown, buttonsPressed) = (buttonsPressed, buttonsDown);
            buttonsPressed.Clear();
            mouseDown = mousePressed;
            mousePressed = false;
            if (buttonsDown.Contains("UISubmit") && EventSystem.current is { } es)
                Execute<ISubmitHandler>(es.currentSelectedGameObject, h => h.OnSubmit(new BaseEventData(es)));

            foreach (var b in Live<MonoBehaviour>()) TryStart(b);
            // Bodies tick once per frame, just before Update, while Unity steps physics on its own
            // fixed timestep, which need not match the number of rendered frames.
            foreach (var body in Live<Rigidbody2D>()) body.Tick();
            foreach (var b in Live<MonoBehaviour>())
                if (Runnable(b)) { TryStart(b); Send(b, "Update"); }
            RunCoroutines(false);
            foreach (var animator in Live<Animator>()) animator.Tick();
            foreach (var source in Live<AudioSource>()) source.Tick();
            guiLabels.Clear();
            foreach (var b in Live<MonoBehaviour>())
                if (b.started && Runnable(b)) Send(b, "OnGUI");
            RunCoroutines(true);
            ProcessDestroys();
            if (pendingScene is { } scene)
            {
                pendingScene = null;
                Load(scene);
            }
        }

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds * 60.0); n > 0; n--) Frame();
        }

        static bool Runnable(MonoBehaviour b) => !b.destroyed && b.isActiveAndEnabled && !Dying(b);
        static void TryStart(MonoBehaviour b)
        {
            if (b.started || !Runnable(b)) return;
            b.started = true;
            if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
        }

        public static void PressKey(KeyCode key) => keysPressed.Add(key);
        public static void SetAxis(string name, float value) => axes[name] = value;
        public static void PressButton(string name) => buttonsPressed.Add(name);
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0f;
        public static bool GetButtonDown(string name) => buttonsDown.Contains(name);
        public static bool AnyButtonDown => buttonsDown.Count > 0;

        public static void AddAnimationEvent(Animator animator, string state, float time, string method)
        {
            if (!animationEvents.TryGetValue(animator, out var list)) animationEvents[animator] = list = new List<(string, float, string)>();
            list.Add((state, time, method));
        }

        // The tree leaves every scene: it is never woken, updated, found, listed or unloaded; Instantiate makes live copies.
        public static void MakePrefab(GameObject root)
        {
            if (root.transform.parentT is { } p)
            {
                p.children.Remove(root.transform);
                root.transform.parentT = null;
            }
            else roots.Remove(root);
            root.asset = true;
        }

        public static AudioClip MakeClip(string name, float seconds) => new AudioClip(name, seconds);
    }
}
