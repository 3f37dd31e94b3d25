/*
 * Drives the achievement screen: showing it initializes and resets its item manager, animates the
 * background panel in and logs the screen name to analytics. On back, it animates the panel out
 * and calls Close only once that tween completes. The static IntialPosition, when non-zero, is the
 * world point the panel grows from and shrinks back to.
 */
using UnityEngine;
using DG.Tweening;

public class AchievementControllers : BaseSceneController {

    public static AchievementControllers Instance;

    public AchievementItemManageBe CurAchievementItemManageBe;

    public static Vector3 IntialPosition;

    public GameObject bgGo;

    protected override void Awake()
    {
        // Instance holds the most recently awakened controller and is assigned before the base
        // Awake runs.
        Instance = this;

        base.Awake();
    }

    protected override void Start(){
        base.Start ();
    }

    public override void OnView(){
        base.OnView ();
        if (CurAchievementItemManageBe != null) {
            CurAchievementItemManageBe.Intial ();
            CurAchievementItemManageBe.Reset ();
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

        UnViewEffect ();

        // Reparents the achievement collect particles under the home screen's FrontGo, keeping
        // their local rather than world transform values.
        if (HomeControllers.Instance.CurParticlesChipAchievementCollect != null) {
            HomeControllers.Instance.CurParticlesChipAchievementCollect.transform.SetParent (HomeControllers.Instance.FrontGo.transform, false);
        }
    }

    public void ViewEffect()
    {
        // Kills running tweens first, so a close still in progress stops moving the panel and its
        // pending Close callback never fires.
        bgGo.transform.DOKill ();

        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale (1, 0.4f);

        // A zero IntialPosition counts as unset, so the panel starts at its local origin and the
        // 0.2 s move has no visible effect.
        if (IntialPosition != Vector3.zero) {
            bgGo.transform.position = IntialPosition;
        } else {
            bgGo.transform.localPosition = Vector3.zero;
        }

        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f);
    }

    public void UnViewEffect()
    {
        bgGo.transform.DOKill ();

        bgGo.transform.DOScale (0, 0.2f);

        if (IntialPosition != Vector3.zero) {
            bgGo.transform.DOMove (IntialPosition, 0.2f).OnComplete(UnViewEffectComplete);
        } else {
            bgGo.transform.DOLocalMove(Vector3.zero, 0.2f).OnComplete(UnViewEffectComplete);
        }
    }

    public void UnViewEffectComplete()
    {
        Close ();
    }

    protected override void Update(){
        base.Update ();
    }
}
