/*
 * Names a language by a string. Two infos are equal when their names match exactly, and Equals
 * expects a non-null argument. English is a shared preset.
 */
using System;
using UnityEngine;

namespace Language
{
    public class LanguageInfo : IEquatable<LanguageInfo>
    {
        public string Name;

        public LanguageInfo()
        {

        }

        public LanguageInfo(string name)
        {
            Name = name;
        }

        public static readonly LanguageInfo English = new LanguageInfo("English");

        public bool Equals(LanguageInfo other)
        {
            return other.Name == Name;
        }
    }
}
