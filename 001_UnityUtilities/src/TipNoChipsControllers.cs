/*
 * A popup scene controller: each time it is viewed, it grows its background panel from zero scale
 * and moves it to its local origin, and it logs the screen name to analytics when that manager
 * exists. The back key and GoStore both close it, and GoStore then opens the Store scene.
 */
#region Namespaces

using UnityEngine;
using DG.Tweening;

#endregion

public class TipNoChipsControllers : BaseSceneController
{

    #region Variables

    /// <summary>
    /// Static, so an opener can set it before showing the popup; zero means the panel starts at its
    /// local origin.
    /// </summary>
    public static Vector3 IntialPosition;

    public GameObject bgGo;
    #endregion

    #region UnityFunctions


    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        base.Start();
    }


    #endregion

    #region Functions


    public override void OnView()
    {
        base.OnView();
        Intial();
        ViewEffect();

        if (GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen", name);
        }

    }

    public override void OnFocus()
    {
        base.OnFocus();

    }

    public void Intial()
    {
       
    }
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();

        Close();
    }

    public void ViewEffect()
    {
        // Stops tweens left from an earlier view so they do not fight the new ones.
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1, 0.4f); ;
        // A nonzero start is a world position, which the move below slides back to local zero over
        // 0.2 seconds.
        if (IntialPosition != Vector3.zero)
            bgGo.transform.position = IntialPosition;

        else
            bgGo.transform.localPosition = Vector3.zero;
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }

    public void GoStore()
    {
        // Closes this popup first, then clears the Store scene's static start position before
        // navigating to it.
        Close();

        StoreControllers.IntialPosition = Vector3.zero;
        MainController.Instance.NavigateTo("Store", true);

    }





    protected override void Update()
    {
        base.Update();

    }

    #endregion

}
