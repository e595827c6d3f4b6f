// Stand-in for PlayerPrefsX, a community script on PlayerPrefs: int arrays kept in PlayerPrefs.
using UnityEngine;

public class PlayerPrefsX
{
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] leeg = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++) leeg[i] = defaultValue;
			return leeg;
		}
		string[] delen = PlayerPrefs.GetString(key).Split(',');
		int[] getallen = new int[delen.Length];
		for (int i = 0; i < delen.Length; i++) getallen[i] = int.Parse(delen[i]);
		return getallen;
	}

	public static void SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
	}
}
