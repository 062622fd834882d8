/*
 * Looks up display text by key in a dictionary, which is filled once from a Resources text asset.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Language
{
    static Dictionary<string, string> texts;

    // Reads Resources/Language.txt (one key=text a line) on first use; an unknown key returns itself.
    public static string Get(string key)
    {
        if (texts == null)
        {
            texts = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("Language").text.Split('\n'))
            {
                int split = line.IndexOf('=');
                // split > 0 skips lines with no '=' and lines that start with one. A later line
                // with the same key replaces an earlier one, and "title=Hi" gives the key title
                // with the text Hi.
                if (split > 0)
                {
                    // TrimEnd drops the carriage return left at the end of each line in CRLF
                    // files; the key itself is not trimmed.
                    texts[line.Substring(0, split)] = line.Substring(split + 1).TrimEnd('\r');
                }
            }
        }
        string text;
        return texts.TryGetValue(key, out text) ? text : key;
    }
}
