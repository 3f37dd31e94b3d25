/*
 * Runs the play screen's top bar. Intial refreshes the level, experience and chip-target displays
 * and resets the favourite box. The click handlers pass through to the current gameplay
 * controller, and EffectIn slides the bar into view.
 */
using UnityEngine;
using LanguageService = Language.LanguageService;
using DG.Tweening;
using UnityEngine.UI;

public class PlayTopBe : MonoBehaviour
{
    //main
    public static PlayTopBe Instance;
    public Button CurHomeBtn;
    public LevelBe CurLevelBe;
    public EVCountStepBe CurEVCountStepBe;
    public ChipStepPlayBe CurChipStepPlayBe;
    public StarTwinkleEffectBe CurStarTwinkleEffectBe;
    public FavoBoxManager CurFavoBoxManager;
    #region -----System-----

    public void Awake()
    {
        // Awake and SetInstance both store this object as the static Instance; the last one to run
        // wins.
        Instance = this;
    }

    public void SetInstance()
    {
        Instance = this;
    }

    // Use this for initialization
    public void Start()
    {
    }
    #endregion

    #region -----MiniGame-----
    /// <summary>
    /// Each sub-display is refreshed in turn, then the favourite box is reset.
    /// </summary>
    public void Intial()
    {
        CurLevelBe.SetLevel();
        CurLevelBe.SetExpNeed();
        CurLevelBe.SetExpToTar();
        CurChipStepPlayBe.SetTar();
        CurFavoBoxManager.Reset();
    }
    #endregion

    #region Click------
    public void OnHomeBtnClick(GameObject btnGo)
    {
        // With no gameplay controller present, the click does nothing.
        if (GamePlayBaseControllers.InstanceBase != null)
        {
            GamePlayBaseControllers.InstanceBase.OnHomeBtnClick(btnGo);
        }
    }

    public void OnPayTableBtnClick(GameObject btnGo)
    {
        if (GamePlayBaseControllers.InstanceBase != null)
        {
            GamePlayBaseControllers.InstanceBase.OnPayTableBtnClick(btnGo);
        }
    }

    public void OnFavoBtnClick(GameObject btnGo)
    {
        if (GamePlayBaseControllers.InstanceBase != null)
        {
            GamePlayBaseControllers.InstanceBase.OnFavoBtnClick(btnGo);
        }
    }

    public void OnSettingBtnClick(GameObject btnGo)
    {
        if (GamePlayBaseControllers.InstanceBase != null)
        {
            GamePlayBaseControllers.InstanceBase.OnSettingBtnClick(btnGo);
        }
    }
    #endregion

    public void EffectIn()
    {
        // Any running slide is killed first, so a repeat call restarts from 240 units above and
        // glides down to 0 over 0.68 seconds.
        transform.DOKill();
        transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 240, 0);
        transform.GetComponent<RectTransform>().DOAnchorPosY(0, 0.68f);
    }

    /// <summary>
    /// Both enable and disable return at once and leave the home button unchanged.
    /// </summary>
    public void HomeBtnEnable()
    {
        return;
    }

    public void HomeBtnDisable()
    {
        return;
    }

    #region -----Update-----

    // Update is called once per frame
    protected void Update()
    {

    }
    #endregion
}
