/*
 * Keeps the player's key count in GameSettings.health and PlayerPrefs, loading it (default 4) on
 * first use, and spends keys to respawn.
 */
using UnityEngine;

public class Keys
{
	private static int keysCount{
		get { return GameSettings.health;}
		set { GameSettings.health = value; }
	}
	
	
	public static int Count()
	{
		return keysCount;
	}

	static Keys()
	{
		Load();
	}
	
	private static void Load()
	{
	 keysCount = PlayerPrefs.GetInt("HJKLOKJHMK", 4);	
	}

	private static void Save()
	{
		PlayerPrefs.SetInt("HJKLOKJHMK", keysCount);
	}
	
	
	public static int Needed()
	{
		int UsedTimes = PlayerManager.instance.number_of_saveMeUsed;
		int needed = 0;

		// Cost by prior save-me uses: 1 after one, 2 after two, and 3 otherwise, zero included.
		if(UsedTimes == 1){needed = 1;}
		else if(UsedTimes == 2){needed = 2;}
		else {needed = 3;}
		return needed;
	}

	public static int Use()
	{
		int needed = Keys.Needed();
		// Too few keys returns -1 and changes nothing.
		if (needed > Keys.keysCount)
			return -1;
		Keys.keysCount -= needed;
		PlayerManager.instance.Respawn();
		Keys.Save();
		return Keys.keysCount;
	}

	public static int Buy(int count = 25)
	{
		Keys.keysCount += count;
        GameSettings.IsPaidUser = true;
		Keys.Save();
        GameSettings.Save();
		return 1;
	}
}
