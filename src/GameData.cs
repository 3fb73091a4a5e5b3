using UnityEngine;

/// <summary>
/// The shop's weapons, and the player's coins, purchases and loadout. Weapon i is grid item "i". The
/// saved values load from PlayerPrefs when GameData is first used.
/// </summary>
public static class GameData
{
	public static string[] WeaponNames = { "AK47", "M4A1", "MP5", "Awp" };
	public static string[] WeaponDescs =
	{
		"Assault rifle: hard hitting, hard to hold steady.",
		"Assault rifle: accurate and easy to control.",
		"Submachine gun: light, with a high rate of fire.",
		"Sniper rifle: one shot at long range.",
	};
	public static int[] WeaponPrices = { 0, 800, 1200, 2000 };

	public static int coinCount = PlayerPrefs.GetInt("coinCount", 1000);
	// Weapon 0 is owned from the start.
	public static bool[] gunBActivate = LoadGunBActivate();
	// The weapon index in slot 1 and in slot 2 (the sniper slot); -1 is empty.
	public static int curSelectedJiQiang = PlayerPrefs.GetInt("curSelectedJiQiang", 0);
	public static int curSelectedAwp = PlayerPrefs.GetInt("curSelectedAwp", -1);

	private static bool[] LoadGunBActivate()
	{
		bool[] bought = new bool[WeaponNames.Length];
		for(int i = 0; i < bought.Length; i++)
		{
			bought[i] = PlayerPrefs.GetInt("gunBActivate" + i, i == 0 ? 1 : 0) == 1;
		}
		return bought;
	}

	public static bool isWeaponPurchased(int index)
	{
		return gunBActivate[index];
	}

	public static void saveGunBActivate(int index, bool value)
	{
		gunBActivate[index] = value;
		PlayerPrefs.SetInt("gunBActivate" + index, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	public static void saveCoinCount(int count)
	{
		coinCount = count;
		PlayerPrefs.SetInt("coinCount", count);
		PlayerPrefs.Save();
	}

	public static void saveCurSelectedJiQiang(int index)
	{
		curSelectedJiQiang = index;
		PlayerPrefs.SetInt("curSelectedJiQiang", index);
		PlayerPrefs.Save();
	}

	public static void saveCurSelectedAwp(int index)
	{
		curSelectedAwp = index;
		PlayerPrefs.SetInt("curSelectedAwp", index);
		PlayerPrefs.Save();
	}
}
