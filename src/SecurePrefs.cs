using UnityEngine;
using System.Collections.Generic;

// The game's saved keys. Normal mode reads and writes the engine's PlayerPrefs; the aux mode (another
// player's boat being shown) reads and writes an in-memory store until editNormalData.
// The two bool flags the callers pass change nothing about where a value is stored: a value reads back
// under its key whatever flags it was written or read with.
public class SecurePrefs {

	public static SecurePrefs instance = new SecurePrefs ();

	private int mode;
	private Dictionary<string, object> auxData = new Dictionary<string, object> ();

	public bool isNormalMode () {
		return mode == 0;
	}

	public void editNormalData () {
		mode = 0;
	}

	public void editAuxData () {
		if (mode != 1) {
			auxData = new Dictionary<string, object> ();
			mode = 1;
		}
	}

	public void concatAuxData (Dictionary<string, object> data) {
		foreach (KeyValuePair<string, object> pair in data) {
			if (!auxData.ContainsKey (pair.Key)) {
				auxData [pair.Key] = pair.Value;
			}
		}
	}


	public int getInt (string key, int defaultValue = 0, bool flag = false, bool flag2 = false) {
		return readInt (key, defaultValue);
	}

	public int getInt (string key, bool flag, bool flag2 = false) {
		return readInt (key, 0);
	}

	public float getFloat (string key, float defaultValue, bool flag = false, bool flag2 = false) {
		return readFloat (key, defaultValue);
	}

	public float getFloat (string key, bool flag, bool flag2) {
		return readFloat (key, 0f);
	}

	public string getString (string key, string defaultValue, bool flag = false, bool flag2 = false) {
		return readString (key, defaultValue);
	}

	public string getString (string key, bool flag, bool flag2) {
		return readString (key, string.Empty);
	}

	public void set (string key, int value, bool flag = false, bool flag2 = false) {
		write (key, value);
	}

	public void set (string key, float value, bool flag = false, bool flag2 = false) {
		write (key, value);
	}

	public void set (string key, string value, bool flag = false, bool flag2 = false) {
		write (key, value);
	}

	public bool hasKey (string key) {
		if (mode == 0) {
			return PlayerPrefs.HasKey (key);
		}
		return auxData.ContainsKey (key);
	}

	public bool hasKey (string key, bool flag) {
		return hasKey (key);
	}

	public void deleteKey (string key, bool flag) {
		if (mode == 0) {
			PlayerPrefs.DeleteKey (key);
		} else {
			auxData.Remove (key);
		}
	}

	public void deleteAll () {
		if (mode == 0) {
			PlayerPrefs.DeleteAll ();
		} else {
			auxData.Clear ();
		}
	}


	// A stored value of another type reads as the default, as PlayerPrefs does.
	int readInt (string key, int defaultValue) {
		if (mode == 0) {
			return PlayerPrefs.GetInt (key, defaultValue);
		}
		object v;
		return auxData.TryGetValue (key, out v) && v is int ? (int)v : defaultValue;
	}

	float readFloat (string key, float defaultValue) {
		if (mode == 0) {
			return PlayerPrefs.GetFloat (key, defaultValue);
		}
		object v;
		return auxData.TryGetValue (key, out v) && v is float ? (float)v : defaultValue;
	}

	string readString (string key, string defaultValue) {
		if (mode == 0) {
			return PlayerPrefs.GetString (key, defaultValue);
		}
		object v;
		return auxData.TryGetValue (key, out v) && v is string ? (string)v : defaultValue;
	}

	void write (string key, int value) {
		if (mode == 0) {
			PlayerPrefs.SetInt (key, value);
		} else {
			auxData [key] = value;
		}
	}

	void write (string key, float value) {
		if (mode == 0) {
			PlayerPrefs.SetFloat (key, value);
		} else {
			auxData [key] = value;
		}
	}

	void write (string key, string value) {
		if (mode == 0) {
			PlayerPrefs.SetString (key, value);
		} else {
			auxData [key] = value;
		}
	}
}
