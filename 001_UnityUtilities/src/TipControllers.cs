using UnityEngine; 
using System; 
using DG.Tweening; 
 
public class TipControllers : BaseSceneController 
{ 
	public static TipControllers Instance; 
 
	public UnityEngine.UI.Text TittleTex; 
	public UnityEngine.UI.Text ContentTex; 
	/// <summary>
	/// Set these before the dialog is shown. OnView copies them into the text fields.
	/// </summary>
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
		// The back key cancels, so the pending OKAction is dropped without running.
		Close();
		OKAction = null;
	} 

	public void OnOK() 
	{ 
		Close();

		// The action is cleared before it runs so it fires at most once, and a later open that sets
		// no new action does nothing on OK; an action that opens another tip keeps that tip's own.
		Action okAction = OKAction;
		OKAction = null;
		if (okAction != null)
		{
			okAction();
		}
	}

	public void ViewEffect() 
	{ 
		bgGo.transform.DOKill();

		bgGo.transform.localScale = Vector3.zero; 
		bgGo.transform.DOScale(1,0.4f); 
 
		// A non-zero IntialPosition makes the dialog slide from that world point to center.
		// Vector3.zero keeps it centered.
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
