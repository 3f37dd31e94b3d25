/*
 * Backs one row of the settings screen, chosen by its Type string. Set toggles the matching player
 * setting when its argument is true, then refreshes the row's look from the stored value. Start
 * calls it with false, so on load the row only shows the current state. Language, Email and
 * Privacy rows have no displayed state and act only when toggled. A Type matching no case does
 * nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using LanguageService = Language.LanguageService;
using System;

public class SettingItemBe : MonoBehaviour
{
    public Sprite OnSpr;
    public Sprite OffSpr;
    public Button StateBtn;
    public Image IconIma;
    public Text IconTex;
    /// <summary>
    /// Must match one of the case labels in Set exactly, letter case included.
    /// </summary>
    public string Type = string.Empty;
    protected void Start()
    {
        Intial();
    }

    public void Intial()
    {
        // Display only, without toggling. For the Music row this still starts or stops the music
        // to match the saved flag.
        Set(false);
    }
    /// <summary>
    /// When called with no argument, IsReaverse defaults to true, so a plain call flips the
    /// setting.
    /// </summary>
    public void Set(bool IsReaverse = true)
    {
        switch (this.Type)
        {
            case "Music":
                if (IsReaverse)
                {
                    UserModel.Instance.IsMusic = !UserModel.Instance.IsMusic;
                    // The new music flag is also passed to Vungle's sound switch.
                    Vungle.setSoundEnabled(UserModel.Instance.IsMusic);
                }
                if (UserModel.Instance.IsMusic)
                {
                    this.StateBtn.image.sprite = this.OnSpr;
                    MusicManager.Play();
                }
                else
                {
                    this.StateBtn.image.sprite = this.OffSpr;
                    MusicManager.Stop();
                }

                break;
            case "Sound":
                if (IsReaverse)
                {
                    UserModel.Instance.IsSound = !UserModel.Instance.IsSound;
                }
                if (UserModel.Instance.IsSound)
                {
                    this.StateBtn.image.sprite = this.OnSpr;
                }
                else
                {
                    this.StateBtn.image.sprite = this.OffSpr;
                }
                break;
            case "Language":
                if (IsReaverse)
                {
                    // Forwards to the settings controller only on a toggle, so nothing happens on
                    // load.
                    SettingControllers.Instance.OnLanguageChangeClick(this.gameObject);
                }
                break;
            case "DoubleSpeed":
                if (IsReaverse)
                {
                    UserModel.Instance.IsDoubleSpeed = !UserModel.Instance.IsDoubleSpeed;
                    // The game speed is reapplied only on a toggle, not when the row is first
                    // displayed.
                    MainController.Instance.SetGameSpeed(false);
                }
                if (UserModel.Instance.IsDoubleSpeed)
                {
                
                    // The label text comes from the Common language file, so it follows the
                    // current language. This row's button sprite is left untouched.
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "On", "ON");
                }
                else
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "Off", "OFF");
                }
                
                break;
            case "Trainer":
                if (IsReaverse)
                {
                    UserModel.Instance.IsEV = !UserModel.Instance.IsEV;

                }

                if (UserModel.Instance.IsEV)
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "On", "ON");
                }
                else
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "Off", "OFF");
                }
                break;
            case "DiceGame":
                if (IsReaverse)
                {
                    UserModel.Instance.IsDiceGameClose = !UserModel.Instance.IsDiceGameClose;

                }

                // This flag records the game as closed, so the label is inverted: ON shows when
                // IsDiceGameClose is false.
                if (!UserModel.Instance.IsDiceGameClose)
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "On", "ON");
                }
                else
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "Off", "OFF");
                }
                break;
            case "CardGame":
                if (IsReaverse)
                {
                    UserModel.Instance.IsCardGameClose = !UserModel.Instance.IsCardGameClose;

                }

                // Same inverted reading as the dice row: ON means IsCardGameClose is false.
                if (!UserModel.Instance.IsCardGameClose)
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "On", "ON");
                }
                else
                {
                
                    this.IconTex.text = LanguageService.Instance.GetFromFile("Common", "Off", "OFF");
                }
                break;
            case "Email":

                if (IsReaverse)
                {
                    SettingControllers.Instance.OnMailBtnClick(this.gameObject);
                }

                break;
            case "Privacy":

                if (IsReaverse)
                {
                    SettingControllers.Instance.OnPrivacyBtnClick(this.gameObject);
                }

                break;
        }
    }
    protected void Update()
    {

    }

    
}
