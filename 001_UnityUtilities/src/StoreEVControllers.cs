using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// Store EV controllers.
/// </summary>
public class StoreEVControllers : BaseSceneController
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static StoreEVControllers Instance;
    /// <summary>
    /// The EV count tex.
    /// </summary>
    public Text EVCountTex;
    /// <summary>
    /// The current store EV item manage be.
    /// </summary>
    public StoreEVItemManageBe CurStoreEVItemManageBe;
    /// <summary>
    /// The intial position.
    /// </summary>
    public static Vector3 IntialPosition;
    /// <summary>
    /// The background go.
    /// </summary>
    public GameObject bgGo;
    /// <summary>
    /// Awakes this instance.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }
    /// <summary>
    /// Starts this instance.
    /// </summary>
    protected override void Start()
    {
        // Intial is guarded here, but OnView calls Reset without a check, so
        // CurStoreEVItemManageBe must be assigned before the store is viewed.
        if (CurStoreEVItemManageBe != null)
        {
            CurStoreEVItemManageBe.Intial();
        }
        base.Start();
    }
    /// <summary>
    /// Called on view.
    /// </summary>
    public override void OnView()
    {
        base.OnView();
        // The text is rebuilt on every open because EVCount can change between views.
        TipRefresh();
        CurStoreEVItemManageBe.Reset();
        ViewEffect();
        if (GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen", name);
        }
    }
    /// <summary>
    /// Tips the refresh.
    /// </summary>
    public void TipRefresh()
    {
        // Counts of 100000 or more are treated as unlimited, and the localized "Permanent" fills
        // {0}. For example, 99999 shows "99999 training hands left", while 100000 shows
        // "Permanent".
        if (UserModel.Instance.EVCount >= 100000)
        {
            EVCountTex.text = string
                .Format(Language.LanguageService.Instance.GetFromFile("Common", "HANDSOFTRAININGTip", "TRAINER tells you what you should be holding,and helps you to find the best hand.you have {0} training hands left."), Language.LanguageService.Instance.GetFromFile("Common", "Permanent", "Permanent"));
        }
        else
        {
            EVCountTex.text = string
                .Format(Language.LanguageService.Instance.GetFromFile("Common", "HANDSOFTRAININGTip", "TRAINER tells you what you should be holding,and helps you to find the best hand.you have {0} training hands left."), UserModel.Instance.EVCount);
        }
    }
    /// <summary>
    /// Called on focus.
    /// </summary>
    public override void OnFocus()
    {
        base.OnFocus();
    }
    /// <summary>
    /// Raises the back key pressed event.
    /// </summary>
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }
    /// <summary>
    /// Views the effect.
    /// </summary>
    public void ViewEffect()
    {
        // Same opening as the quit dialog: stop old tweens, scale from zero over 0.4s, and slide
        // from IntialPosition when it is non-zero.
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);
        if (IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = IntialPosition;
        }
        else
        {
            bgGo.transform.localPosition = Vector3.zero;
        }
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }
    /// <summary>
    /// Update this instance.
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }
}
