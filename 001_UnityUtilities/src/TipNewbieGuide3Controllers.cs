/*
 * Plays a guide popup's entrance animation each time it is viewed, and closes it on the back key.
 * Instance is the last controller awakened. A nonzero IntialPosition set beforehand makes the
 * panel start at that world position and slide back to its local origin.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TipNewbieGuide3Controllers : BaseSceneController
{
    public static TipNewbieGuide3Controllers Instance;
    public static Vector3 IntialPosition = Vector3.zero;
    public Image bgMaskIma;
    public GameObject bgGo;
    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }
    protected override void Start()
    {
        base.Start();
    }
    public override void OnView()
    {
        base.OnView();
        ViewEffect();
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
        bgMaskIma.color = new Color(0, 0, 0, 0);
        bgMaskIma.transform.DOKill();
        // The mask stays transparent during this 1.2 second tween; the completion callback then
        // darkens it to 0.47 alpha.
        bgMaskIma.transform.DOScale(1, 1.2f).OnComplete(bgMaskImaComplete);
        bgGo.transform.DOKill();
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(1, 0.4f).SetDelay(1.2f);
        if (IntialPosition != Vector3.zero)
        {
            bgGo.transform.position = IntialPosition;
        }
        else
        {
            bgGo.transform.localPosition = Vector3.zero;
        }
        // The slide runs from 1.0 to 1.2 seconds, so the panel arrives just as its scale-up
        // starts.
        bgGo.transform.DOLocalMove(Vector3.zero, 0.2f).SetDelay(1);
    }
    public void bgMaskImaComplete()
    {
        bgMaskIma.color = new Color(0, 0, 0, 0.47f);
    }
    protected override void Update()
    {
        base.Update();
    }

}
