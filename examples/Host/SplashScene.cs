// The "Splash" scene: the Loader with its splash animation, and the managers that live on for the
// whole session (audio, fader, ads, billing, frame rate, gamepad detection).
using UnityEngine;
using UnityEngine.EventSystems;
using static Host.Kit;

namespace Host
{
    public static class SplashScene
    {
        public static void Build()
        {
            Obj("EventSystem", null, typeof(EventSystem));

            var loader = Obj("Loader", null, typeof(Animator), typeof(Loader));
            loader.GetComponent<Loader>().Set("initialDeley", 0.5f);
            var splash = loader.GetComponent<Animator>();
            Engine.AddAnimationEvent(splash, "Splash", 0.5f, "PlaySound");
            Engine.AddAnimationEvent(splash, "Splash", 2f, "LoadMainMenu");

            BuildAudio();

            var fader = Ui("SceneLoader", null, typeof(Canvas), typeof(CanvasGroup), typeof(SceneLoader));
            fader.GetComponent<SceneLoader>().Set("childPanel", Ui("FaderPanel", fader));

            Obj("AdsManager", null, typeof(AdsManager));
            Obj("IAPManager", null, typeof(IAPManager));
            Obj("FramerateLimiter", null, typeof(FramerateLimiter));
            Obj("GamepadCursorController", null, typeof(GamepadCursorController));
        }

        /// <summary>Every sound field gets a child source with a clip: the music is long, the effects short.</summary>
        static void BuildAudio()
        {
            var go = Obj("AudioManager");
            var audio = go.AddComponent<AudioManager>();
            foreach (var field in typeof(AudioManager).GetFields())
            {
                if (field.FieldType == typeof(AudioSource))
                {
                    audio.Set(field.Name, Audio(field.Name, go, field.Name.StartsWith("music") ? 120f : 1.5f));
                }
                else if (field.FieldType == typeof(AudioSource[]))
                {
                    var sources = new AudioSource[3];
                    for (int i = 0; i < sources.Length; i++)
                    {
                        sources[i] = Audio(field.Name + (i + 1), go, 1.5f);
                    }
                    audio.Set(field.Name, sources);
                }
            }
        }
    }
}
