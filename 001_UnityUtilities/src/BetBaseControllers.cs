/*
 * Drives the bet base screen: showing it refreshes its item manager, grows the background panel in
 * from IntialPosition (or from its local origin when that is zero) and logs the screen name. The
 * back key closes it at once with no exit animation.
 */
using UnityEngine;
using DG.Tweening;

public class BetBaseControllers : BaseSceneController
{
    public static BetBaseControllers Instance;

    public BetBaseItemManageBe CurBetBaseItemManageBe;

    public static Vector3 IntialPosition;

    public GameObject bgGo;

    protected override void Awake ()
    {
        base.Awake ();

        // Instance is assigned only after the base Awake has run.
        Instance = this;
    }
    // Use this for initialization
    protected override void Start ()
    {
        base.Start ();
    }

    public override void OnView(){
        base.OnView ();

         if (CurBetBaseItemManageBe != null) {
            CurBetBaseItemManageBe.Refresh ();
        }

        ViewEffect ();

        if (GoogleAnalyticsManager.Instance != null) {
            GoogleAnalyticsManager.Instance.Log ("LogScreen", this.name);
        }
    }

    public override void OnFocus(){
        base.OnFocus ();
    }

    public override void OnBackKeyPressed(){
        base.OnBackKeyPressed ();

        Close ();
    }

    public void ViewEffect()
    {
        bgGo.transform.DOKill ();

        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale (1, 0.4f);

        // The panel jumps to this world point while still at zero scale, then grows to full size
        // over 0.4 s and slides to its local origin over 0.2 s.
        if (IntialPosition != Vector3.zero) {
            bgGo.transform.position = IntialPosition;
        } else {
            bgGo.transform.localPosition = Vector3.zero;
        }

        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }

    protected override void Update(){
        base.Update ();
    }
}
