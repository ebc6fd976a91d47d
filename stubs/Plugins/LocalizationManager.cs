// Stand-in for I2 Localization's LocalizationManager: looks terms up in the game's term file Resources/I2Languages.csv (columns Key, then one per language).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        private static List<string> s_Languages;
        private static Dictionary<string, string[]> s_Terms;
        private static string s_CurrentLanguage;

        public static string CurrentLanguage
        {
            get
            {
                Load();
                return s_CurrentLanguage;
            }
            set
            {
                Load();
                if (s_Languages.Contains(value))
                {
                    s_CurrentLanguage = value;
                }
            }
        }

        public static List<string> GetAllLanguages()
        {
            Load();
            return new List<string>(s_Languages);
        }

        /// <summary>
        /// FixForRTL, maxLineLengthForRTL, ignoreRTLnumbers, applyParameters and
        /// localParametersRoot are ignored here, so no right-to-left fixing or parameter filling
        /// happens as it does in I2.
        /// </summary>
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            Load();
            int column = s_Languages.IndexOf(overrideLanguage ?? s_CurrentLanguage);
            string[] row;
            if (Term == null || column < 0 || !s_Terms.TryGetValue(Term, out row) || column >= row.Length)
            {
                return null;
            }
            return row[column];
        }

        private static void Load()
        {
            if (s_Terms != null)
            {
                return;
            }
            s_Languages = new List<string>();
            s_Terms = new Dictionary<string, string[]>();
            string path = Path.Combine(AppContext.BaseDirectory, "Resources", "I2Languages.csv");
            if (File.Exists(path))
            {
                string[] lines = File.ReadAllLines(path);
                for (int i = 0; i < lines.Length; i++)
                {
                    List<string> cells = SplitCsvLine(lines[i]);
                    if (i == 0)
                    {
                        s_Languages.AddRange(cells.GetRange(1, cells.Count - 1));
                    }
                    else if (cells.Count > 1)
                    {
                        s_Terms[cells[0]] = cells.GetRange(1, cells.Count - 1).ToArray();
                    }
                }
            }
            s_CurrentLanguage = s_Languages.Count > 0 ? s_Languages[0] : null;
        }

        private static List<string> SplitCsvLine(string line)
        {
            var cells = new List<string>();
            var cell = new System.Text.StringBuilder();
            bool quoted = false;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"')
                {
                    cell.Append('"');
                    i++;
                }
                else if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (c == ',' && !quoted)
                {
                    cells.Add(cell.ToString());
                    cell.Clear();
                }
                else
                {
                    cell.Append(c);
                }
            }
            cells.Add(cell.ToString());
            return cells;
        }
    }
}
