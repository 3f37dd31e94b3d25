/*
 * Reward popup for the broken-chips bonus: callers set CurChipsGet and a pending chip particle
 * effect before opening. OnView shows the amount with an x prefix and scales the panel in. Claim,
 * reached from the back key or a direct call, grants the bonus, may re-enable betting, then starts
 * the particle flight from the icon and moves it onto a front layer outside this popup before
 * closing.
 */
using UnityEngine;
using DG.Tweening; 

public class TipGetChipsBrokenControllers : BaseSceneController
{
    public static TipGetChipsBrokenControllers Instance;
    /// <summary>
    /// Pending effect; Claim uses it and then clears it, so the grant runs once per effect set.
    /// </summary>
    public static ParticlesChipAdCollect CurParticlesChipAdCollect;
    public static int CurChipsGet;

    public UnityEngine.UI.Text TittleTex;
    public UnityEngine.UI.Image IconIma;
    public UnityEngine.UI.Text AmountTex;
    public UnityEngine.UI.Text ContentTex;
    public static Vector3 IntialPosition;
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
        Intial();
        ViewEffect(); 
	} 
 
	public override void OnFocus() 
	{ 
		base.OnFocus(); 
	}

    public void Intial()
    {
        // E.g. CurChipsGet 500 shows x500.
        AmountTex.text = "x" + CurChipsGet.ToString();
    }

    public override void OnBackKeyPressed() 
	{ 
		base.OnBackKeyPressed(); 
		Claim();
	}

    public void ViewEffect() 
	{ 
		bgGo.transform.DOKill();
		bgGo.transform.localScale = Vector3.zero; 
		bgGo.transform.DOScale(1,0.4f).OnComplete(ViewEffectComplete);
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
	
	public void ViewEffectComplete()
	{ 
	} 

	public void Claim()
	{
		// With no pending effect, Claim only closes and grants nothing.
		if (CurParticlesChipAdCollect != null)
        {
            UserModel.Instance.ChipBonusBrokenGet();
            // Betting is re-enabled and Bet(1) called only when a gameplay scene with a bottom bar
            // exists and no round is running.
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.InstanceBase.CurPlayBottomBe != null && GamePlayBaseControllers.InstanceBase.IsNotGaming())
            {
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
            }
            CurParticlesChipAdCollect.gameObject.SetActive(true);
            CurParticlesChipAdCollect.IsWorldPosition = false;
            CurParticlesChipAdCollect.IntialWorldPosition = IconIma.transform.position;

            CurParticlesChipAdCollect.EffectStart();
            // The effect is parented here and then at once reparented, without keeping its world
            // position, to the gameplay front layer or, outside gameplay, the home front layer,
            // placed last in sibling order so it draws over its siblings.
            CurParticlesChipAdCollect.transform.SetParent(this.transform, false);
            if (GamePlayBaseControllers.InstanceBase != null && GamePlayBaseControllers.IsGamePlayBase)
            {
                CurParticlesChipAdCollect.transform.SetParent(GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform, false);
                CurParticlesChipAdCollect.transform.SetAsLastSibling();
            }
            else
            {
                CurParticlesChipAdCollect.transform.SetParent(HomeControllers.Instance.FrontGo.transform, false);
                CurParticlesChipAdCollect.transform.SetAsLastSibling();
            }

            CurParticlesChipAdCollect = null;
        }

        Close();
	}

	protected override void Update() 
	{ 
		base.Update(); 
	} 
} 
