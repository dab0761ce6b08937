// Stand-in for Unity's PlayerPrefs: typed values by key in memory, saved to a plain text file (one "type key=value" a line) when FilePath is set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string filePath;

		// null keeps the values in memory only; setting a path loads that file (or starts empty if it does not exist).
		public static string FilePath
		{
			get { return filePath; }
			set { filePath = value; if (value != null) Load(); }
		}

		public static int GetInt(string key, int defaultValue = 0) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { object v; return values.TryGetValue(key, out v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { object v; return values.TryGetValue(key, out v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }

		// Every value as Save writes it: one "type key=value" a line, keys in order (the host prints it too).
		public static string Text()
		{
			var sb = new StringBuilder();
			foreach (var kv in values.OrderBy(kv => kv.Key, StringComparer.Ordinal))
			{
				if (kv.Value is int i) sb.Append("int ").Append(kv.Key).Append('=').Append(i.ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float f) sb.Append("float ").Append(kv.Key).Append('=').Append(f.ToString("R", CultureInfo.InvariantCulture));
				else sb.Append("string ").Append(kv.Key).Append('=').Append(Escape((string)kv.Value));
				sb.Append('\n');
			}
			return sb.ToString();
		}

		public static void Save()
		{
			if (filePath == null) return;
			string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(filePath, Text());
		}

		// Replaces the values with the file's; a missing file gives none. Blank lines and lines starting with # are skipped.
		public static void Load()
		{
			values.Clear();
			if (filePath == null || !File.Exists(filePath)) return;
			foreach (var raw in File.ReadAllLines(filePath))
			{
				string line = raw.TrimStart();
				int sp = line.IndexOf(' '), eq = line.IndexOf('=');
				if (line.Length == 0 || line[0] == '#' || sp < 0 || eq < sp) continue;
				string type = line.Substring(0, sp), key = line.Substring(sp + 1, eq - sp - 1).Trim(), val = line.Substring(eq + 1);
				if (type == "int" && int.TryParse(val.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) values[key] = i;
				else if (type == "float" && float.TryParse(val.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out float f)) values[key] = f;
				else if (type == "string") values[key] = Unescape(val);
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\r", "\\r").Replace("\n", "\\n"); }
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int k = 0; k < s.Length; k++)
			{
				if (s[k] != '\\' || k + 1 == s.Length) { sb.Append(s[k]); continue; }
				char c = s[++k];
				sb.Append(c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}
