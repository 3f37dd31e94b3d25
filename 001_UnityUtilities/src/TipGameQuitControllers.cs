/*
 * Quit confirmation popup: callers fill the static Tittle, Content and OKAction before it opens.
 * OnView copies the strings into the texts and plays the scale-in, OK closes and then runs
 * OKAction, and back closes without running it.
 */
using UnityEngine; 
using System; 
using DG.Tweening; 
 
public class TipGameQuitControllers : BaseSceneController 
{ 
	public static TipGameQuitControllers Instance; 
 
	public UnityEngine.UI.Text TittleTex; 
	public UnityEngine.UI.Text ContentTex; 
	public static string Tittle; 
	public static string Content;
	public static Action OKAction;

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
		Set();
		ViewEffect(); 
	} 
 
	public override void OnFocus() 
	{ 
		base.OnFocus(); 
	} 

	public void Set()
	{
		TittleTex.text = Tittle;
		ContentTex.text = Content;
	}

	public override void OnBackKeyPressed() 
	{ 
		base.OnBackKeyPressed(); 
		Close();
		// Back discards the action, so it cannot run on a later OK.
		OKAction = null;
	} 

	public void OnOK() 
	{ 
		Close();

		// Close runs before the callback, and the action is dropped afterwards whether or not one
		// was set.
		if (OKAction != null)
		{
			OKAction();
		}
		OKAction = null;
	}

	public void ViewEffect() 
	{ 
		bgGo.transform.DOKill();

		bgGo.transform.localScale = Vector3.zero; 
		bgGo.transform.DOScale(1,0.4f);
		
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
 
	protected override void Update() 
	{ 
		base.Update(); 
	} 
} 
