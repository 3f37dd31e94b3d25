/*
 * Popup announcing a granted count: callers set Tittle, Content and CurEVCountGet before opening,
 * and OnView fills the texts and scales the panel in.
 */
using UnityEngine; 
using DG.Tweening; 
using Language;

public class TipGetEVCountControllers : BaseSceneController
{
    public static TipGetEVCountControllers Instance;
    public static string Tittle;
    public static string Content;
    public static int CurEVCountGet;

    public UnityEngine.UI.Text TittleTex;
    public UnityEngine.UI.Text ContentTex;
    public UnityEngine.UI.Text AmountTex;
    public static Vector3 IntialPosition;
    public GameObject bgGo;
    // The amount's size as the scene set it, for ordinary counts.
    int AmountFontSize;

    protected override void Awake() 
	{ 
		base.Awake(); 
		Instance = this; 
		// Read in Awake, before Intial ever changes the size.
		AmountFontSize = AmountTex.fontSize;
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
        AmountTex.text    = CurEVCountGet.ToString();
        // Restoring the scene size on each open keeps the smaller size used for the permanent
        // label from carrying into the next open.
        AmountTex.fontSize = AmountFontSize;
        // Counts of 100000 or more show a localized permanent label at size 30 instead of the
        // number; e.g. 250 shows 250, while 100000 shows the label.
        if (CurEVCountGet>=100000)
        {
            AmountTex.text = LanguageService.Instance.GetFromFile("Common","Permanent","Permanent");
            AmountTex.fontSize = 30;
        }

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
        bgGo.transform.DOScale(1, 0.4f).OnComplete(ViewEffectComplete);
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
 
	protected override void Update() 
	{ 
		base.Update(); 
	} 
} 
