/*
 * Gives the game typed access to its saved values: each property forwards to PlayerPrefs through
 * four helpers, and CallerMemberName fills in the property's name as the key, so P3_Crop is stored
 * under "P3_Crop". The properties keep no state, so every read goes back to PlayerPrefs.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// The saved game. Each property is kept in PlayerPrefs under its own name; ints read 0 when
/// unset, strings read null, and setting a string to null removes it.
/// </summary>
public class Preferences {

	/// <summary>
	/// One shared instance; since nothing is cached, any other instance would read and write the
	/// same keys.
	/// </summary>
	public static readonly Preferences Instance = new Preferences ();

	/// <summary>
	/// Renaming any of these properties changes its key, so values saved under the old name stop
	/// being read.
	/// </summary>
	public int Score1 { get { return GetInt (); } set { SetInt (value); } }
	public int Level { get { return GetInt (); } set { SetInt (value); } }
	public int PlotNumber { get { return GetInt (); } set { SetInt (value); } }
	public int Start { get { return GetInt (); } set { SetInt (value); } }
	public int Tutorial { get { return GetInt (); } set { SetInt (value); } }
	public int RateUs { get { return GetInt (); } set { SetInt (value); } }

	//bought crops
	public int Cotton { get { return GetInt (); } set { SetInt (value); } }
	public int Corn { get { return GetInt (); } set { SetInt (value); } }
	public int SugarCane { get { return GetInt (); } set { SetInt (value); } }
	public int SunFlower { get { return GetInt (); } set { SetInt (value); } }

	//stage of each plot
	public int P1_Level { get { return GetInt (); } set { SetInt (value); } }
	public int P2_Level { get { return GetInt (); } set { SetInt (value); } }
	public int P3_Level { get { return GetInt (); } set { SetInt (value); } }
	public int P4_Level { get { return GetInt (); } set { SetInt (value); } }
	public int P5_Level { get { return GetInt (); } set { SetInt (value); } }
	public int P6_Level { get { return GetInt (); } set { SetInt (value); } }

	//1 once a plot may be opened
	public int P1_Lock { get { return GetInt (); } set { SetInt (value); } }
	public int P2_Lock { get { return GetInt (); } set { SetInt (value); } }
	public int P3_Lock { get { return GetInt (); } set { SetInt (value); } }
	public int P4_Lock { get { return GetInt (); } set { SetInt (value); } }
	public int P5_Lock { get { return GetInt (); } set { SetInt (value); } }
	public int P6_Lock { get { return GetInt (); } set { SetInt (value); } }

	//crop planted on each plot
	public string P1_Crop { get { return GetString (); } set { SetString (value); } }
	public string P2_Crop { get { return GetString (); } set { SetString (value); } }
	public string P3_Crop { get { return GetString (); } set { SetString (value); } }
	public string P4_Crop { get { return GetString (); } set { SetString (value); } }
	public string P5_Crop { get { return GetString (); } set { SetString (value); } }
	public string P6_Crop { get { return GetString (); } set { SetString (value); } }

	//time of the last step, as DateTime.ToBinary text
	public string P1_Time { get { return GetString (); } set { SetString (value); } }
	public string P2_Time { get { return GetString (); } set { SetString (value); } }
	public string P3_Time { get { return GetString (); } set { SetString (value); } }
	public string P4_Time { get { return GetString (); } set { SetString (value); } }
	public string P5_Time { get { return GetString (); } set { SetString (value); } }
	public string P6_Time { get { return GetString (); } set { SetString (value); } }

	// The property's own name is the key.
	private int GetInt ([CallerMemberName] string key = null)
	{
		return PlayerPrefs.GetInt (key);
	}

	private void SetInt (int value, [CallerMemberName] string key = null)
	{
		PlayerPrefs.SetInt (key, value);
	}

	private string GetString ([CallerMemberName] string key = null)
	{
		// HasKey comes first because PlayerPrefs.GetString gives an empty string for a missing
		// key, which could not be told apart from a stored empty string.
		if (PlayerPrefs.HasKey (key)) {
			return PlayerPrefs.GetString (key);
		}
		return null;
	}

	private void SetString (string value, [CallerMemberName] string key = null)
	{
		// DeleteKey is used instead of storing text, so a later read finds HasKey false and
		// returns null.
		if (value == null) {
			PlayerPrefs.DeleteKey (key);
		} else {
			PlayerPrefs.SetString (key, value);
		}
	}
}
