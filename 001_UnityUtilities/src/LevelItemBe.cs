/*
 * Drives one tile in the game-mode picker. It shows an icon, sets up the press and release button
 * sounds, and on play either opens the favorites screen or hands the tile's Mode to the gameplay
 * controllers and moves to the matching play screen. A mode tile needs CurMode assigned before
 * Intial, because Intial reads CurMode.Name to choose the release clip. A favorites tile is set up
 * through IntialFavo instead, and StartPlay recognises it only by Type being "Favo".
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Language;
using System.Security.Cryptography;
using System.Xml.Serialization;

public class LevelItemBe : MonoBehaviour
{
    /// <summary>
    /// Position passed in by the caller; only IntialFavo uses it further, to stagger the scale
    /// effect.
    /// </summary>
    int Index = 0;
    public Mode CurMode;

    public Button Btn_Icon;
    public Button_Press Button_Press;
    public Button_Release Button_Release;

    Sprite Spr_Icon;

    public ScaleEffectBe curScaleEffectBe;

    /// <summary>
    /// Only the exact value "Favo" sends StartPlay to the favorites screen; any other value,
    /// including whatever the prefab holds, is treated as a mode tile.
    /// </summary>
    public string Type;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    public void Intial(int inIndex, Sprite inSprite)
    {
        Index = inIndex;

        Spr_Icon = inSprite;

        Btn_Icon.image.sprite = Spr_Icon;

        // Makes the button interactable and fully opaque and enables both the press and release
        // handlers before the sounds are configured.
        ReSet();

        // Press stays silent and only release plays a clip, so each tap is heard once.
        Button_Press.IsSound = false;
        Button_Press.ButtonAudioClip = null;

        Button_Release.IsSound = true;

        // Each mode name maps to its own key in Res.AudioClips; for three modes the key differs
        // from the mode name, so the lookup must use these exact strings.
        switch (CurMode.Name)
        {
            case "Jacks or Better":
                Button_Release.ButtonAudioClip = Res.AudioClips["Jacks or Better"];
                break;
            case "Bally's All American":
                Button_Release.ButtonAudioClip = Res.AudioClips["All Aemerica"];
                break;
            case "Tens or Better":
                Button_Release.ButtonAudioClip = Res.AudioClips["Tens of better"];
                break;
            case "Joker's Wild":
                Button_Release.ButtonAudioClip = Res.AudioClips["Joker Wild"];
                break;
            case "Deuces Wild":
                Button_Release.ButtonAudioClip = Res.AudioClips["Deuces Wild"];
                break;
            case "Bonus Poker":
                Button_Release.ButtonAudioClip = Res.AudioClips["Bonus Poker"];
                break;
            case "Double Bonus":
                Button_Release.ButtonAudioClip = Res.AudioClips["Double Bonus"];
                break;
            case "Double Double Bonus":
                Button_Release.ButtonAudioClip = Res.AudioClips["Double Double Bonus"];
                break;
            // An unknown mode name leaves Button_Release.ButtonAudioClip as it already was, while
            // IsSound is still true.
            default:
                break;
        }
    }

    /// <summary>
    /// Sets up the favorites tile: it marks Type, enables the button like ReSet does, and leaves
    /// the button sounds untouched.
    /// </summary>
    public void IntialFavo(int inIndex, Sprite inSprite)
    {
        Type = "Favo";

        Index = inIndex;

        Spr_Icon = inSprite;

        Btn_Icon.image.sprite = Spr_Icon;

        Btn_Icon.interactable = true;
        Btn_Icon.image.color = new Color(1, 1, 1, 1);

        Button_Press.IsEnable = true;
        Button_Release.IsEnable = true;

        // Staggers the scale effect by 0.8 s per index; the manager passes 8, so the delay is 8 *
        // 0.8 = 6.4 s.
        curScaleEffectBe.Delay = Index * 0.8f;
    }

    public void ReSet()
    {
        Btn_Icon.interactable = true;
        Btn_Icon.image.color = new Color(1, 1, 1, 1);

        Button_Press.IsEnable = true;
        Button_Release.IsEnable = true;
    }

    public void StartPlay()
    {
        if (Type == "Favo")
        {
            // These static values are set before NavigateTo, so they are already in place when the
            // favorites screen opens.
            FavoGroupControllers.IsBookOpenEffect = true;
            FavoGroupControllers.BackType = 1;

            MainController.Instance.NavigateTo("FavoGroup", true);
        }
        else
        {
            // Both static slots receive the same mode, so code reading either one sees this tile's
            // choice.
            GamePlayBaseControllers.CurMode = CurMode;
            GamePlayBaseControllers.CurMode1 = CurMode;

            switch (CurMode.Name)
            {
                case "Jacks or Better":
                    MainController.Instance.NavigateTo("GamePlayJackOrBetter", false);
                    break;
                case "Bally's All American":
                    MainController.Instance.NavigateTo("GamePlayBallysAllAmerican", false);
                    break;
                case "Tens or Better":
                    MainController.Instance.NavigateTo("GamePlayTensorBetter", false);
                    break;
                case "Joker's Wild":
                    MainController.Instance.NavigateTo("GamePlayJokersWild", false);
                    break;
                case "Deuces Wild":
                    MainController.Instance.NavigateTo("GamePlayDeucesWild", false);
                    break;
                case "Bonus Poker":
                    MainController.Instance.NavigateTo("GamePlayBonusPoker", false);
                    break;
                case "Double Bonus":
                    MainController.Instance.NavigateTo("GamePlayDoubleBonus", false);
                    break;
                case "Double Double Bonus":
                    MainController.Instance.NavigateTo("GamePlayDoubleDoubleBonus", false);
                    break;
                // An unrecognised mode name falls back to the Jacks or Better play screen.
                default:
                    MainController.Instance.NavigateTo("GamePlayJackOrBetter", false);
                    break;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
