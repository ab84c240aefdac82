// Stand-in for the Unity engine: PlayerPrefs, kept in "playerprefs.txt" under Application.persistentDataPath,
// one key a line: "<type>\t<key>\t<value>" (type i, f or s; tabs, newlines and backslashes in strings escaped).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> store;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

		/// <summary>Forgets the loaded values: the next use reads the file again (persistentDataPath changed).</summary>
		internal static void Unload() { store = null; }

		static Dictionary<string, object> Store
		{
			get
			{
				if (store != null)
					return store;
				store = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] part = line.Split('\t');
						if (part.Length != 3)
							continue;
						if (part[0] == "i")
							store[Unescape(part[1])] = int.Parse(part[2], CultureInfo.InvariantCulture);
						else if (part[0] == "f")
							store[Unescape(part[1])] = float.Parse(part[2], CultureInfo.InvariantCulture);
						else
							store[Unescape(part[1])] = Unescape(part[2]);
					}
				return store;
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Store.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static bool HasKey(string key) { return Store.ContainsKey(key); }

		static void Set(string key, object value)
		{
			Store[key] = value;
			// Each SetInt rewrites the whole file at once in this stub, unlike Unity, which keeps
			// changes in memory until Save is called or the application quits.
			Save();
		}

		public static void Save()
		{
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Store)
			{
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is string ? Escape((string)pair.Value)
					: pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : ((int)pair.Value).ToString(CultureInfo.InvariantCulture);
				text.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(value).Append('\n');
			}
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllText(FilePath, text.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder r = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { r.Append(s[i]); continue; }
				char c = s[++i];
				r.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return r.ToString();
		}
	}
}
