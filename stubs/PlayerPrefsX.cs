// Stand-in for the PlayerPrefsX helper script, which is not here: bool arrays kept in PlayerPrefs as a
// string of 1s and 0s. A key never saved gives an empty array.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool[] GetBoolArray(string key)
	{
		return PlayerPrefs.GetString(key, "").Select(c => c == '1').ToArray();
	}

	public static void SetBoolArray(string key, bool[] values)
	{
		PlayerPrefs.SetString(key, string.Concat(values.Select(v => v ? '1' : '0')));
	}
}
