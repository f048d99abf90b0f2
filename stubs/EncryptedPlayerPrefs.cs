// Stand-in for EncryptedPlayerPrefs, outside code that saves ints in the player's prefs with a
// check made from its keys; here they are kept in memory. A value saved under other keys fails
// its check and reads as 0, as does a key never set.
using System.Collections.Generic;

public class EncryptedPlayerPrefs {
	public static string[] keys;
	static readonly Dictionary<string, (int value, int check)> saved = new Dictionary<string, (int, int)>();

	static int Check(string key, int value) { return (string.Join("|", keys) + "|" + key + "|" + value).GetHashCode(); }

	public static void SetInt(string key, int value) { saved[key] = (value, Check(key, value)); }

	public static int GetInt(string key) {
		return saved.TryGetValue(key, out var entry) && entry.check == Check(key, entry.value) ? entry.value : 0;
	}
}
