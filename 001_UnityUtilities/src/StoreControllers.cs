/*
 * Shows the store panel. Start initializes the assigned StoreItemManageBe once, and each view
 * resets it, replays the opening animation and logs the screen name when an analytics manager
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityUtilities;
using DG.Tweening;

public class StoreControllers : BaseSceneController
{
    public StoreItemManageBe CurStoreItemManageBe;
    public static Vector3 IntialPosition = Vector3.zero;
    public GameObject bgGo;
    #region MonoBehaviour
    protected override void Awake()
    {
        base.Awake();
    }

    protected override void Start()
    {
        // Intial runs once per panel object, before the base start-up, while Reset in OnView runs
        // on every view.
        if (CurStoreItemManageBe != null)
        {
            CurStoreItemManageBe.Intial();
        }
        base.Start();
    }
    #endregion
    #region Operation
    public override void OnView()
    {
        base.OnView();
        CurStoreItemManageBe.Reset();
        ViewEffect();

        if (GoogleAnalyticsManager.Instance != null)
        {
            GoogleAnalyticsManager.Instance.Log("LogScreen", this.name);
        }
    }

    public override void OnFocus()
    {
        base.OnFocus();
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
        Close();
    }

    public void ViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1f, 0.4f);

        // With IntialPosition left at Vector3.zero the panel grows in place; otherwise it jumps to
        // that world point and slides back to its local origin over 0.2 seconds.
        if (StoreControllers.IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = StoreControllers.IntialPosition;
        }
        else
        {
            bgGo.transform.localPosition = Vector3.zero;
        }
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }
    #endregion
    #region Data


    #endregion
    #region Update

    protected override void Update()
    {
        base.Update();
    }
    #endregion
}
