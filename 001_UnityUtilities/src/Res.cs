using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background music and the game-name voice clips, loaded from Resources/Audios.
/// </summary>
public static class Res
{
    public static Dictionary<string, AudioClip> AudioClips = new Dictionary<string, AudioClip>();

    public static void Intial()
    {
        foreach (string name in new string[] { "bgmain", "bgplay", "bgminigame", "Jacks or Better", "All Aemerica", "Tens of better", "Joker Wild", "Deuces Wild", "Bonus Poker", "Double Bonus", "Double Double Bonus" })
        {
            AudioClips[name] = Resources.Load<AudioClip>("Audios/" + name);
        }
    }
}
