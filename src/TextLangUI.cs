/*
 * Fills the Text on this object with preText, the localized value of keyName, and posText. It does
 * this on each enable and whenever the language changes.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class TextLangUI : MonoBehaviour {
    public string keyName;
    public string preText;
    public string posText;

    Text text;

    // Use this for initialization
    void Start () {
        text=GetComponent<Text>();

        LanguageManager languageManager=LanguageManager.Instance;
        languageManager.OnChangeLanguage += OnChangeLanguage;
        OnChangeLanguage(languageManager);        
    }

    void OnEnable () {
        // The Text is fetched here as well because OnEnable runs before Start, when text is still
        // unset.
        text=GetComponent<Text>();

        text.text=preText+LanguageManager.Instance.GetTextValue(keyName)+posText;                    
    }

    void OnChangeLanguage (LanguageManager languageManager) 
    {
        text.text=preText+LanguageManager.Instance.GetTextValue(keyName)+posText;                    
    }
}
