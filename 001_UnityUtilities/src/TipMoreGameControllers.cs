/*
 * Popup listing other games: each open resets its item manager and then pops the panel in.
 */
using UnityEngine; 
using DG.Tweening; 
 
public class TipMoreGameControllers : BaseSceneController 
{ 
	public static TipMoreGameControllers Instance; 
 
    public MoreGameItemManageBe CurMoreGameItemManageBe;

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
        CurMoreGameItemManageBe.Reset();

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
		bgGo.transform.DOKill(); 
 
		bgGo.transform.localScale = Vector3.zero; 
		// The panel only scales, with no slide; OutBack overshoots slightly past full size over
		// 0.45 s, and SetUpdate(true) runs the tween on unscaled time so it still plays while
		// Time.timeScale is 0.
		bgGo.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true); 
	}
 
	protected override void Update() 
	{ 
		base.Update(); 
	} 
} 
