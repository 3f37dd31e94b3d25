using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

namespace Language
{
    /// <summary>
    /// Texts of the current language, shared by every instance. Files: Resources/Language/&lt;Name&gt;/&lt;File&gt;.xml
    /// as &lt;Language&gt;&lt;Item Key="Deal"&gt;DEAL&lt;/Item&gt;&lt;/Language&gt;.
    /// </summary>
    public class LanguageService : MonoBehaviour
    {
        public static event Action Changed;

        private static LanguageService instance;
        private static string loaded;
        private static LanguageInfo language;
        private static readonly Dictionary<string, Dictionary<string, string>> files = new Dictionary<string, Dictionary<string, string>>();

        public static LanguageService Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new GameObject("LanguageService").AddComponent<LanguageService>();
                }
                return instance;
            }
        }

        /// <summary>
        /// CurrentLanguage.Language, "Default" meaning the system language; English when it has no files.
        /// </summary>
        public LanguageInfo Language
        {
            get
            {
                Load();
                return language;
            }
        }

        private void Awake()
        {
            if (instance == null)
            {
                instance = this;
            }
        }

        /// <summary>
        /// The key's text in the current language, else defaultValue; formatted with args when given.
        /// </summary>
        public string GetFromFile(string file, string key, string defaultValue = null, params object[] args)
        {
            Load();
            Dictionary<string, string> items;
            if (!files.TryGetValue(file, out items))
            {
                items = files[file] = new Dictionary<string, string>();
                TextAsset asset = Resources.Load<TextAsset>("Language/" + language.Name + "/" + file);
                if (asset != null)
                {
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(asset.text);
                    foreach (XmlElement item in doc.GetElementsByTagName("Item"))
                    {
                        items[item.GetAttribute("Key")] = item.InnerText;
                    }
                }
            }
            string value;
            if (!items.TryGetValue(key, out value))
            {
                value = defaultValue;
            }
            return args.Length > 0 ? string.Format(value, args) : value;
        }

        /// <summary>
        /// Reloads the files of the current language, then raises Changed.
        /// </summary>
        public void LoadContent()
        {
            loaded = null;
            Load();
            if (Changed != null)
            {
                Changed();
            }
        }

        // Nothing calls LoadContent at start, so the files follow CurrentLanguage on first use.
        private static void Load()
        {
            if (loaded == CurrentLanguage.Language)
            {
                return;
            }
            loaded = CurrentLanguage.Language;
            string name = loaded == "Default" ? Application.systemLanguage.ToString() : loaded;
            if (Resources.Load<TextAsset>("Language/" + name + "/Common") == null)
            {
                name = LanguageInfo.English.Name;
            }
            language = new LanguageInfo(name);
            files.Clear();
        }
    }
}
