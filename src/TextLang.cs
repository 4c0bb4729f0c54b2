/*
 * Looks up localized text through SmartLocalization's LanguageManager, either for a given key or
 * for its own keyName.
 */
using UnityEngine;
using SmartLocalization;

[System.Serializable]
public class TextLang {
    public string keyName;

    public static string get(string keyName) 
    {
        return LanguageManager.Instance.GetTextValue(keyName);
    }

    public string get()
    {
        return LanguageManager.Instance.GetTextValue(keyName);
    }
}
