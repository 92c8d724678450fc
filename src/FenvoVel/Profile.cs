/*
 * Reads and writes single values in an INI-style text file by loading every line, locating the key
 * with FindKey, and, for writes, saving the whole file back. FindKey is the shared scanner: it
 * reports the key's line and where a new key for that section should go. Because reads and writes
 * both use it, they agree on matching, which trims section and key names and ignores case. Each
 * call opens the file again, and nothing is cached between calls.
 */
namespace FenvoVel
{
    #region Profile
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// INI配置文件读写（[节]行、键=值行）
    /// </summary>
    public class Profile
    {
        public static string ReadStringValue(string section, string key, string path)
        {
            string[] lines = File.ReadAllLines(path);
            int sectionEnd;
            int index = FindKey(lines, section, key, out sectionEnd);
            // A missing section or key gives an empty string rather than null, so callers cannot
            // tell it from a key whose value is empty.
            if (index < 0) return "";
            // Everything after the first '=' is the value, so "url=a=b" yields "a=b"; FindKey only
            // returns lines whose '=' follows a non-empty key.
            return lines[index].Substring(lines[index].IndexOf('=') + 1).Trim();
        }

        // 键不存在或不是数字时抛出异常
        public static int ReadIntValue(string section, string key, string path)
        {
            return int.Parse(ReadStringValue(section, key, path));
        }

        public static void WriteStringValue(string section, string key, string value, string path)
        {
            List<string> lines = new List<string>(File.ReadAllLines(path));
            int sectionEnd;
            int index = FindKey(lines, section, key, out sectionEnd);
            string line = key + "=" + value;

            if (index >= 0)
            {
                // The whole line is replaced, so spacing around the original '=' is not kept.
                lines[index] = line;
            }
            else if (sectionEnd >= 0)
            {
                // Inserting at sectionEnd puts the key after the section's last non-blank line,
                // ahead of any blank separator lines.
                lines.Insert(sectionEnd, line);
            }
            else
            {
                lines.Add("[" + section + "]");
                lines.Add(line);
            }
            File.WriteAllLines(path, lines.ToArray());
        }

        public static void WriteIntValue(string section, string key, int value, string path)
        {
            WriteStringValue(section, key, value.ToString(), path);
        }

        // 返回节中键所在的行号，找不到时返回-1；sectionEnd为该节最后一个非空行之后的行号，节不存在时为-1
        private static int FindKey(IList<string> lines, string section, string key, out int sectionEnd)
        {
            bool inSection = false;
            sectionEnd = -1;

            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // Any header line, matching or not, resets inSection, so a key is only looked
                    // for up to the next header.
                    inSection = string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase);
                    // sectionEnd starts just below the header, so an empty section still gets its
                    // new key right after it; if the section name repeats, it moves to the later
                    // header.
                    if (inSection) sectionEnd = i + 1;
                }
                else if (inSection && line.Length > 0)
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return i;
                    // Any non-blank line in the section, comments included, pushes the insertion
                    // point down: for [A], k=1, other=x, blank, it ends at the index just after
                    // other=x.
                    sectionEnd = i + 1;
                }
            }
            return -1;
        }
    }
    #endregion
}
