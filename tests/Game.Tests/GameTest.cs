using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Each test runs the game as a new run of the host: a reset engine, a fresh data folder, the
    /// host's scenes, and the game's statics back at their start values. The log is kept, and an
    /// engine error in it fails the test.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly List<string> Log = new List<string>();
        protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));

        protected GameTest()
        {
            Engine.SetDataPath(DataPath);
            NewRun();
        }

        /// <summary>The host started again on the same data folder: a reset engine, and the game's
        /// statics back at their start values, as in a new process.</summary>
        protected void NewRun()
        {
            Engine.Reset();
            Engine.Output = Log.Add;
            Host.Program.Register();
            MobileMenuShow.menuVisible = false;
            GamepadCursorController.GamepadInput = false;
            AdsManager.bannerId = 0;
            foreach (var type in new[] { typeof(AppConfig), typeof(SaveManager) })
            {
                type.GetField("s_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            I2.Loc.LocalizationManager.CurrentLanguage = "English";
            UM_InAppPurchaseManager.ResetClient();
        }

        public void Dispose()
        {
            Engine.Reset();
            Engine.Output = Console.WriteLine;
            Directory.Delete(DataPath, true);
            Assert.DoesNotContain(Log, line => line.StartsWith("Error:"));
        }

        /// <summary>A typed host command, as a user types it.</summary>
        protected void Do(string line)
        {
            string[] words = line.Split(' ');
            Host.Program.Run(words[0], words.Skip(1).ToArray());
        }

        /// <summary>Starts at the splash and waits until the menu is up and its intro has run.</summary>
        protected void StartToMenu()
        {
            Engine.LoadScene("Splash");
            Engine.Run(8);
        }

        protected GameObject Find(string name)
        {
            return Engine.Find(name) ?? throw new InvalidOperationException("no active object " + name);
        }

        protected bool Shown(string name)
        {
            return Engine.Find(name) != null;
        }

        protected string TextOf(string name)
        {
            return Find(name).GetComponent<TextMeshProUGUI>().text;
        }

        protected bool Logged(string text)
        {
            return Log.Any(line => line.Contains(text));
        }
    }
}
