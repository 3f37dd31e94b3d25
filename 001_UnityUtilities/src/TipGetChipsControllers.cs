/*
 * Chip reward popup: callers set title, content, amount and an optional chip particle effect
 * before opening. OnView fills the texts and scales the panel in. Once the 0.4 s scale finishes,
 * ViewEffectComplete starts the effect from the icon and parents it to this popup, and back moves
 * the effect to a front layer outside the popup and closes.
 */
using UnityEngine; 
using DG.Tweening; 
 
public class TipGetChipsControllers : BaseSceneController 
{ 
	public static TipGetChipsControllers Instance; 
    public static ParticlesChipAdCollect CurParticlesChipAdCollect;
    public static string Tittle; 
	public static string Content;
    public static int CurChipsGet;
 
	public UnityEngine.UI.Text TittleTex; 
	public UnityEngine.UI.Text ContentTex; 
    public UnityEngine.UI.Image IconIma;
    public UnityEngine.UI.Text AmountTex;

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
        TittleTex.text = Tittle;
        ContentTex.text = Content;
        // The amount shows without a prefix, e.g. 500 shows 500.
        AmountTex.text = CurChipsGet.ToString();
    }
    
	public override void OnBackKeyPressed() 
	{
        // The effect is moved out before Close, onto the gameplay front layer or else the home
        // front layer as last sibling, and the static reference is cleared; if back comes before
        // the scale-in completes, the effect is moved without having been started.
        if (CurParticlesChipAdCollect != null)
        {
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

        base.OnBackKeyPressed(); 
		Close(); 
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
        // Runs from the scale tween's completion, so the flight starts only after the panel
        // reaches full size.
        if (CurParticlesChipAdCollect != null)
        {
            CurParticlesChipAdCollect.gameObject.SetActive(true);
            CurParticlesChipAdCollect.IsWorldPosition = false;
            CurParticlesChipAdCollect.IntialWorldPosition = IconIma.transform.position;
            CurParticlesChipAdCollect.EffectStart();
            CurParticlesChipAdCollect.transform.SetParent(this.transform, false);
        }
    }
 
	protected override void Update() 
	{ 
		base.Update(); 
	} 
} 
