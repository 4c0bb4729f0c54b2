/*
 * Every public method builds one text from its own name and its arguments, joined by single
 * spaces, and passes it to log. Nothing is stored or sent, so the calls may come in any order and
 * need no setup.
 */
using UnityEngine;

// No analytics service is named by the code: each call writes one line to the log.
public static class Analytics {

	public static void LogEvent (string name) {
		log ("LogEvent " + name);
	}

	public static void LogEvent (string name, string value) {
		log ("LogEvent " + name + " " + value);
	}

	public static void LogEvent (string name, string value, int n) {
		log ("LogEvent " + name + " " + value + " " + n);
	}

	public static void LogException (string message, bool fatal) {
		// A bool joins as True or False, so LogException("timeout", true) gives "LogException
		// timeout True".
		log ("LogException " + message + " " + fatal);
	}

	public static void LogViewItemList (string name) {
		log ("LogViewItemList " + name);
	}

	public static void logSpentCoins (string name, int value) {
		log ("logSpentCoins " + name + " " + value);
	}

	public static void logSpentMoney (string name, int value) {
		log ("logSpentMoney " + name + " " + value);
	}

	public static void logEarnCoins (int value) {
		log ("logEarnCoins " + value);
	}

	public static void logEarnMoney (int value) {
		log ("logEarnMoney " + value);
	}

	public static void LogLevel (int level) {
		log ("LogLevel " + level);
	}

	public static void LogAchievement (string id) {
		log ("LogAchievement " + id);
	}

	public static void LogTutorialBegin () {
		log ("LogTutorialBegin");
	}

	public static void LogTutorialComplete () {
		log ("LogTutorialComplete");
	}

	/// <summary>
	/// The only writer: it prefixes "Analytics: " and calls Debug.Log, so LogEvent("buy", "rod", 3)
	/// logs "Analytics: LogEvent buy rod 3".
	/// </summary>
	static void log (string text) {
		Debug.Log ("Analytics: " + text);
	}
}
