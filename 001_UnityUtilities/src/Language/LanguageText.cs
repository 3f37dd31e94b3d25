/*
 * Keeps a UI Text filled with the string stored under File and Key, fetched through a
 * LanguageService. Start fills the text and subscribes to language changes so ChangeLanguage can
 * refill it. Once SetText has run, Start and ChangeLanguage leave the text alone.
 */
using Language;
using UnityEngine;
using UnityEngine.UI;

namespace Language
{
    [RequireComponent(typeof(Text))]
    [AddComponentMenu("Language/LanguageText")]
    public class LanguageText : MonoBehaviour
    {
        [HideInInspector]
        public string Language; 
        [HideInInspector]
        public string File;
        [HideInInspector]
        public string Key;
        [HideInInspector]
        public string Value;

        public LanguageService Localization;

        private Text text;
        private bool issetText;

        public Text Text
        {
            get
            {
                if (text == null)
                {
                    Init();
                }

                return text;
            }
        }

        private void Start()
        {
            // SetText can run before Start, and its text is kept as set.
            if (issetText)
            {
                return;
            }

            Init();

            if (string.IsNullOrEmpty(File) || string.IsNullOrEmpty(Key))
            {
                // Without both File and Key there is nothing to look up, so the component never
                // subscribes.
                return;
            }

            // The text already on the component is passed along with File and Key.
            text.text = Localization.GetFromFile(File, Key, text.text);

            // Subscribing after Init means ChangeLanguage always finds text set.
            LanguageService.Changed += ChangeLanguage;
        }

        private void Init()
        {
            if (Localization == null)
            {
                // Without a service assigned in the inspector, the shared instance is used.
                Localization = LanguageService.Instance;
            }

            if (text == null)
            {
                text = GetComponent<Text>();
            }
        }

        public void ChangeLanguage()
        {
            if (issetText || string.IsNullOrEmpty(File) || string.IsNullOrEmpty(Key))
            {
                return;
            }

            text.text = Localization.GetFromFile(File, Key, text.text);
        }

        private void OnDestroy()
        {
            LanguageService.Changed -= ChangeLanguage;
        }

        /// <summary>
        /// 设置文本将不会再跟随语言变化而变化
        /// </summary>
        public string SetText(string file, string key, params object[] args)
        {
            Init();
            text.text = Localization.GetFromFile(file, key, text.text, args);
            issetText = true;

            return text.text;
        }
    }
}
