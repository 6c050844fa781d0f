// Stand-in for Anti-Cheat Toolkit's ObscuredPrefs: saved values kept in the engine's PlayerPrefs as
// they are (a long as a string, a bool as an int). GetInt also reads a key saved with SetLong.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		public static bool HasKey(string key) { return PlayerPrefs.HasKey(key); }

		public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			long l;
			if (long.TryParse(PlayerPrefs.GetString(key, ""), out l)) return (int)l;
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public static void SetLong(string key, long value) { PlayerPrefs.SetString(key, value.ToString()); }

		public static long GetLong(string key, long defaultValue = 0)
		{
			long l;
			if (long.TryParse(PlayerPrefs.GetString(key, ""), out l)) return l;
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultValue;
		}

		public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }

		public static float GetFloat(string key, float defaultValue = 0f) { return PlayerPrefs.GetFloat(key, defaultValue); }

		public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }

		public static bool GetBool(string key, bool defaultValue = false) { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1; }
	}
}
