/*
 * Ties a sibling Text to language changes. Start caches the Text, calls OnChaged once and
 * subscribes it to LanguageService changes. OnChaged only tests for a cached text and the
 * ChineseSimplified language.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Style;

namespace Style {
    public class FontHelper : MonoBehaviour
    {
        private Text text;

        private void Start()
        {
            
            Init();
            OnChaged();
            Language.LanguageService.Changed += OnChaged;
        }

        // A destroyed text leaves the language event.
        private void OnDestroy()
        {
            Language.LanguageService.Changed -= OnChaged;
        }

        private void Init()
        {
            if (text == null)
            {
                text = GetComponent<Text>();
            }
           
        }

        private void OnChaged()
        {
            if (text != null && CurrentLanguage.Language == "ChineseSimplified")
                return;
        }
    }
}
