/*
 * Popup that scales in, optionally sliding from a set world point, and just closes on OK or back.
 */
using UnityEngine; 
using DG.Tweening; 
 
public class TipCloseMiniGameControllers : BaseSceneController 
{ 
	public static TipCloseMiniGameControllers Instance; 
 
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

	public void OnOK()
	{
		Close();
	}

	public void ViewEffect() 
	{ 
		// Kills earlier tweens so a reopen restarts cleanly, grows from 0 to 1 in 0.4 s and,
		// unless IntialPosition is exactly the origin, jumps there and slides home in 0.2 s.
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
