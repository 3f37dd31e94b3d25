/*
 * First newbie-guide prompt: it scales in and offers two choices, Study and Skip, each closing the
 * popup before handing over to the guide manager; the back key takes the Skip path.
 */
using UnityEngine; 
using DG.Tweening; 
 
public class TipNewbieGuide1Controllers : BaseSceneController 
{ 
	public static TipNewbieGuide1Controllers Instance; 
 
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
		Skip();
	} 
	 
	public void ViewEffect() 
	{ 
		bgGo.transform.DOKill(); 
 
		bgGo.transform.localScale = Vector3.zero; 
        bgGo.transform.DOScale(1, 0.4f);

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
 
	public void Study()
	{
		Close();
		// Close is called first, so the guide manager's next step starts after this popup has been
		// told to close.
		NewbieGuideManagerBe.Study();
	}

	public void Skip()
	{
		Close();
		NewbieGuideManagerBe.Skip();
	}

	protected override void Update() 
	{ 
		base.Update(); 
	} 
} 
