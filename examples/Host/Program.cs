// The host: does for this game what the Unity player does — registers the scenes built in code,
// starts at "Splash", runs frames and delivers typed input. Commands: README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    public static class Program
    {
        public static void Register()
        {
            Engine.RegisterScene("Splash", SplashScene.Build);
            Engine.RegisterScene("MainMenuMobile", MenuScene.Build);
            Engine.RegisterScene("GameScene", GameScene.Build);
        }

        public static int Main(string[] args)
        {
            int data = Array.IndexOf(args, "--data");
            if (data >= 0 && data + 1 < args.Length)
            {
                Engine.SetDataPath(args[data + 1]);
            }
            Register();
            Engine.LoadScene("Splash");
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words[0].StartsWith("#"))
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                try
                {
                    Run(words[0], words.Skip(1).ToArray());
                }
                catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("? " + line + ": " + e.Message);
                }
            }
            return 0;
        }

        public static void Run(string command, string[] args)
        {
            switch (command)
            {
                case "wait":
                    Engine.Run(float.Parse(args[0], CultureInfo.InvariantCulture));
                    return;
                case "scene":
                    Engine.LoadScene(args[0]);
                    break;
                case "show":
                    foreach (string shown in Show())
                    {
                        Console.WriteLine(shown);
                    }
                    return;
                case "key":
                    Engine.PressKey(Enum.Parse<KeyCode>(args[0], true));
                    Engine.Frame();
                    break;
                case "axis":
                    Engine.SetAxis(args[0], float.Parse(args[1], CultureInfo.InvariantCulture));
                    break;
                case "button":
                    Engine.PressButton(args[0]);
                    break;
                case "click":
                    Engine.Tap(Target(args));
                    break;
                case "hover":
                    Engine.PointerEnter(Target(args));
                    break;
                case "leave":
                    Engine.PointerExit(Target(args));
                    break;
                case "drag":
                    Engine.Drag(Target(args.Take(args.Length - 2).ToArray()), new Vector2(float.Parse(args[^2], CultureInfo.InvariantCulture), float.Parse(args[^1], CultureInfo.InvariantCulture)));
                    break;
                case "select":
                    EventSystem.current.SetSelectedGameObject(Target(args));
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
            Engine.Frame();
        }

        static GameObject Target(string[] args)
        {
            string name = string.Join(" ", args);
            return Engine.Find(name) ?? throw new ArgumentException("no active object named " + name);
        }

        /// <summary>One line per active object that shows something: its path, text, sprite and fill.</summary>
        public static IEnumerable<string> Show()
        {
            foreach (var go in Engine.Objects.Where(o => o.activeInHierarchy))
            {
                var parts = new List<string>();
                var mesh = go.GetComponent<TextMeshProUGUI>();
                if (mesh != null && mesh.enabled)
                {
                    parts.Add("\"" + mesh.text + "\"");
                }
                var text = go.GetComponent<Text>();
                if (text != null && text.enabled)
                {
                    parts.Add("\"" + text.text + "\"");
                }
                var image = go.GetComponent<Image>();
                if (image != null && image.enabled && image.sprite != null)
                {
                    parts.Add("[" + image.sprite.name + (image.fillAmount < 1f ? " " + Number(image.fillAmount) : "") + "]");
                }
                var sprite = go.GetComponent<SpriteRenderer>();
                if (sprite != null && sprite.enabled && sprite.sprite != null)
                {
                    parts.Add("[" + sprite.sprite.name + (sprite.color.a < 1f ? " a=" + Number(sprite.color.a) : "") + "]");
                }
                if (parts.Count > 0)
                {
                    yield return Path(go.transform) + ": " + string.Join(" ", parts);
                }
            }
            foreach (string label in Engine.GuiLabels)
            {
                yield return "GUI: " + label;
            }
        }

        static string Number(float value)
        {
            return value.ToString("0.00", CultureInfo.InvariantCulture);
        }

        static string Path(Transform t)
        {
            return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
        }
    }
}
