using UnityEngine;

public static class ConfigSceneModel
{
    /// <summary>
    /// Height of the width-matched 1920x1080 canvas over 1080: 1 on a 16:9 screen, 1.33 on 4:3.
    /// </summary>
    public static float RatioScreen
    {
        get { return 1920f * Screen.height / (1080f * Screen.width); }
    }
}
