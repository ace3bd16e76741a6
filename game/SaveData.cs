/*
 * Keeps one save's values in memory and rewrites its whole file on every set, one key=value line
 * per entry, so after each change the file matches the dictionary. Load starts from an empty save
 * when the file is missing, and otherwise rebuilds the dictionary from the file's lines.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// A named save. Setting a value writes the whole save as text to a file named after it in
/// Application.persistentDataPath; Load reads it back. Vectors are kept as "x,y,z".
/// </summary>
public class SaveData
{
    private string name;
    private Dictionary<string, object> values = new Dictionary<string, object>();

    public SaveData(string name)
    {
        this.name = name;
    }

    public object this[string key]
    {
        // A key that was never set gives null rather than throwing.
        get { return values.ContainsKey(key) ? values[key] : null; }
        set
        {
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in values)
            {
                lines.Add(pair.Key + "=" + (pair.Value is Vector3 v ? string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", v.x, v.y, v.z) : pair.Value));
            }
            File.WriteAllLines(PathOf(name), lines);
        }
    }

    public static SaveData Load(string name)
    {
        SaveData data = new SaveData(name);
        if (!File.Exists(PathOf(name)))
        {
            return data;
        }
        foreach (string line in File.ReadAllLines(PathOf(name)))
        {
            string[] pair = line.Split(new[] { '=' }, 2);
            // A value with exactly three comma-separated parts becomes a Vector3. Everything else,
            // numbers included, comes back as a string, so a float saved as 1.5 reads back as the
            // string "1.5".
            string[] xyz = pair[1].Split(',');
            data.values[pair[0]] = xyz.Length == 3 ? new Vector3(float.Parse(xyz[0], CultureInfo.InvariantCulture), float.Parse(xyz[1], CultureInfo.InvariantCulture), float.Parse(xyz[2], CultureInfo.InvariantCulture)) : (object)pair[1];
        }
        return data;
    }

    private static string PathOf(string name)
    {
        return Path.Combine(Application.persistentDataPath, name + ".save");
    }
}
