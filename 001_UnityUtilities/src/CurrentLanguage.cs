/*
 * Holds one app-wide language name; reading it while unset or empty stores and returns the system
 * language's enum name.
 */
using UnityEngine;
using Language;

public class CurrentLanguage
{
    public static string Language { 
        get
        {
            if (string.IsNullOrEmpty(language))
            {
                language = Application.systemLanguage.ToString();
            }
            return language;
        }
        set { language = value; }
    }

    private static string language;

}
