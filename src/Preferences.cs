/*
 * Keeps the game's saved counters in a lazily created singleton. Its constructor loads them from
 * PlayerPrefs, with level and unlock defaulting to 1 and the rest to 0. Each property setter
 * stores its value, then rewrites and flushes all seven keys, so every assignment is persisted at
 * once.
 */
using UnityEngine;

public class Preferences
{
	private Preferences ()
	{
		Load ();
	}

	public static Preferences Instance {
		get {
			if (_instance == null) {
				_instance = new Preferences();
			}
			return _instance;
		}
	}
	
	private void Load ()
	{	
		_isRate = PlayerPrefs.GetInt ("israte" , 0);
		_cMode = PlayerPrefs.GetInt ("cMode" , 0);
		_level = PlayerPrefs.GetInt("level", 1);
		_score = PlayerPrefs.GetInt("score", 0);
		_rateUs = PlayerPrefs.GetInt("rateUs", 0);
		_levelUnlock = PlayerPrefs.GetInt ("levelUnlock", 1);
		_ads = PlayerPrefs.GetInt ("ads", 0);

	}
	
	private void Save ()
	{
		PlayerPrefs.SetInt("israte" , _isRate);
		PlayerPrefs.SetInt ("level", _level);
		PlayerPrefs.SetInt ("score", _score);
		PlayerPrefs.SetInt ("rateUs", _rateUs);
		PlayerPrefs.SetInt ("levelUnlock", _levelUnlock);
		PlayerPrefs.SetInt ("cMode", _cMode);
		PlayerPrefs.SetInt ("ads", _ads);
		PlayerPrefs.Save ();
	}
	
	public void Reset ()
	{
		// DeleteAll clears every PlayerPrefs key the app has, not only the seven used here. Load
		// then puts the defaults back into the fields.
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.Save ();
		Load ();
	}
	
	public int isRate {
		get{ return _isRate;}
		set {_isRate = value; Save ();}
	}

	public int Level {
		get{ return _level;}
		set {_level = value; Save ();}
	}

	public int CarrerMode {
		get{ return _cMode;}
		set {_cMode = value; Save ();}
	}


	public int Score {
		get{ return _score;}
		set {_score = value; Save ();}
	}

	public int RateUs {
		get{ return _rateUs;}
		set {_rateUs = value; Save ();}
	}

	public int LevelUnlock {
		get{ return _levelUnlock;}
		set {_levelUnlock = value; Save ();}
	}

	public int RemoveAds {
		get{ return _ads;}
		set {_ads = value; Save ();}
	}

	private static Preferences _instance = null;
	private int _score;
	private int _rateUs;
	private int _cMode;
	private int _level =1;
	private int _levelUnlock =1 ;
	/// <summary>
	/// Load and Save never read or write useCar and Reward, so these values last only for the
	/// current session.
	/// </summary>
	public bool useCar = false;

	private int _isRate = 0;
	public bool Reward = false;


	private int _ads;

}
