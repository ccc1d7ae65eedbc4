using UnityEngine;

/// <summary>
/// Keeps the player's progress in PlayerPrefs.
/// </summary>
public class LevelManger {

	public static LevelManger ins = new LevelManger ();

	/// <summary>
	/// Stores the stars won on the level in "CurrentLevel" and unlocks the level after it.
	/// </summary>
	public void LevelCompleted (int stars) {
		int level = PlayerPrefs.GetInt ("CurrentLevel");
		PlayerPrefs.SetInt ("Level" + level + "Stars", stars);
		PlayerPrefs.SetInt ("Level" + (level + 1) + "Unlocked", 1);
	}
}
