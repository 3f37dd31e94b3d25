using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Quit controller.
/// </summary>
public class QuitControllers : BaseSceneController
{
    /// <summary>
    /// The instance.
    /// </summary>
    public static QuitControllers Instance;
    /// <summary>
    /// The index.
    /// </summary>
    int Index;
    /// <summary>
    /// The ad sprite list.
    /// </summary>
    public List<Sprite> AdSpriteList;
    /// <summary>
    /// The ad sprite list_ amazon.
    /// </summary>
    public List<Sprite> AdSpriteList_Amazon;
    /// <summary>
    /// The rec ima.
    /// </summary>
    public Image RecIma;
    /// <summary>
    /// The intial position.
    /// </summary>
    public static Vector3 IntialPosition;
    /// <summary>
    /// The background go.
    /// </summary>
    public GameObject bgGo;
    /// <summary>
    /// The identifier list.
    /// </summary>
    private List<string> IdList = new List<string>();
    /// <summary>
    /// Awakes this instance.
    /// </summary>
    protected override void Awake()
    {
        // Instance is assigned before base.Awake runs, so it is already set while the base class
        // initialises.
        Instance = this;
        base.Awake();
    }
    /// <summary>
    /// Starts this instance.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        IdList.Clear();
        // Store ids are looked up with the same Index as AdSpriteList, so this list needs an entry
        // for every sprite index that can be drawn.
        IdList.Add("com.studio.games.farmdozer");
    }
    /// <summary>
    /// Called on view.
    /// </summary>
    public override void OnView()
    {
        base.OnView();
        Intial();
        ViewEffect();
        // The interstitial delay is assigned, not added to, so opening this prompt repeatedly
        // keeps it at default plus 10 rather than growing.
        FacebookInterstitialAd.Instance.AdShowDelay = FacebookInterstitialAd.AdShowDelayDefault + 10;
    }
    /// <summary>
    /// Intials this instance.
    /// </summary>
    public void Intial()
    {
        // The int overload of Random.Range excludes the max, giving 0..Count-1. An empty
        // AdSpriteList yields 0 and the next line throws.
        Index = Random.Range(0, AdSpriteList.Count);
        RecIma.sprite = AdSpriteList[Index];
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
    /// Raises the rec button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnRecBtnClick(GameObject btnGo)
    {
        // Closes the prompt first, then opens the store page for the promoted app shown in RecIma.
        OnBackKeyPressed();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + IdList[Index]);
    }
    /// <summary>
    /// Raises the try button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnTryBtnClick(GameObject btnGo)
    {
        OnBackKeyPressed();
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + IdList[Index]);
    }
    /// <summary>
    /// Raises the exit button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnExitBtnClick(GameObject btnGo)
    {
        OnBackKeyPressed();
        // Save before quitting, since Application.Quit ends the app without returning here. In the
        // editor Quit does nothing.
        MainController.Instance.DataSave();
        Application.Quit();
    }
    /// <summary>
    /// Raises the cancel button click event.
    /// </summary>
    /// <param name="btnGo">Button go.</param>
    public void OnCancelBtnClick(GameObject btnGo)
    {
        OnBackKeyPressed();
    }
    /// <summary>
    /// Views the effect.
    /// </summary>
    public void ViewEffect()
    {
        // Kills running tweens so reopening mid-animation restarts cleanly from scale zero.
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);
        // Vector3.zero means "no start point". Otherwise the dialog appears at that world position
        // and slides to the local centre in 0.2s while scaling up over 0.4s.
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
