/*
 * Keeps a UI Text showing the string for localizedKey. It subscribes in Start, refreshes
 * immediately and on every language change, and unsubscribes when destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    [RequireComponent(typeof(Text))]
    public class LocalizedText : MonoBehaviour
    {
        public string localizedKey = "INSERT_KEY_HERE";

        Text textObject;

        void Start()
        {
            textObject = GetComponent<Text>();
            LanguageManager languageManager = LanguageManager.Instance;

            languageManager.OnChangeLanguage += OnChangeLanguage;
            OnChangeLanguage(languageManager);
        }

        void OnDestroy()
        {
            // Checks HasInstance first, so teardown does not touch Instance once the manager is
            // gone.
            if (LanguageManager.HasInstance)
                LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
        }

        void OnChangeLanguage(LanguageManager languageManager)
        {
            textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
        }
    }
}
