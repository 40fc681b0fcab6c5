// Stand-in for the outside PreviewLabs.PlayerPrefs script: int values kept in memory; Flush writes
// them all to PlayerPrefs.txt in Application.persistentDataPath, which is read at first use and
// again when that folder changes.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PreviewLabs {
	public static class PlayerPrefs {
		static Dictionary<string, int> values;
		static string folder;

		static Dictionary<string, int> Values {
			get {
				if (values == null || folder != Application.persistentDataPath) {
					folder = Application.persistentDataPath;
					values = new Dictionary<string, int>();
					string file = Path.Combine(folder, "PlayerPrefs.txt");
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							int split = line.LastIndexOf('=');
							if (split > 0) {
								values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
							}
						}
					}
				}
				return values;
			}
		}
		// 0 for a missing key.
		public static int GetInt(string key) {
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}
		public static void SetInt(string key, int value) {
			Values[key] = value;
		}
		public static void DeleteKey(string key) {
			Values.Remove(key);
		}
		public static void Flush() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			Directory.CreateDirectory(folder);
			File.WriteAllLines(Path.Combine(folder, "PlayerPrefs.txt"), lines);
		}
	}
}
