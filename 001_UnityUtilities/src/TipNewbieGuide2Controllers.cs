/*
 * Second newbie-guide popup: a pager over pages 0 to 8 with a dot marker, moved by Left and Right,
 * which Drag also calls, plus IKnowBtn, which stays locked for five seconds per open. Update
 * counts the lock down and shows it, and reaching the last page ends the lock at once. IKnow
 * closes the popup and, when the guide is on step 3, advances it to step 4.
 */
using UnityEngine; 
using System; 
using System.Collections.Generic; 
using DG.Tweening; 
using UnityEngine.UI;

public class TipNewbieGuide2Controllers : BaseSceneController 
{ 
	public static TipNewbieGuide2Controllers Instance; 
 
	public static Vector3 IntialPosition; 
	public GameObject bgGo;

    public int Index = 0;
    public List<Transform> ItemList;
    public List<Transform> DotList;
	public Transform DotCurTransform;
    /// <summary>
    /// Slide x positions: a page off to the left, at centre, and off to the right.
    /// </summary>
    private float leftX  = -960;
    private float centerX = 0;
    private float rightX = 960;



    public Button IKnowBtn;
    public GameObject TimeGo;
    public Text TimeTex;
    public float IKnowTimeLeft = 5;
    public bool IsIKnow;


    public Button_Release CurButton_Release;
    public Button LeftBtn;
    public Button RightBtn;

    Transform CurTransform;
    Transform NexTransform;

    protected override void Awake() 
	{ 
		base.Awake(); 
		Instance = this; 
	} 
 
	protected override void Start() 
	{ 
		base.Start();
        // Drag becomes the release button's drag callback.
        CurButton_Release.DragAction = Drag;
    } 
	 
	public override void OnView() 
	{ 
		base.OnView(); 
 
		ViewEffect();

        // Each open restarts the 5-second lock and shows its countdown. The button and its press
        // and release handlers stay disabled until Update unlocks them.
        IsIKnow = false;
        IKnowTimeLeft = 5;
        TimeGo.SetActive(true);
        IKnowBtn.interactable = false;
        IKnowBtn.GetComponent< Button_Press>().IsEnable= false;
        IKnowBtn.GetComponent<Button_Release>().IsEnable = false;
    } 
 
	public override void OnFocus() 
	{ 
		base.OnFocus(); 
	} 
 
	public override void OnBackKeyPressed() 
	{ 
		base.OnBackKeyPressed();

        // Back acts only once the lock has run out, and then does the same as IKnow.
        if (IKnowTimeLeft <= 0)
        {
            IKnow();
        }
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
 
    public void Intial()
    {
        // Hides every page and shows only the current one, so pages from an unfinished earlier
        // slide are hidden.
        for (int i = 0; i < ItemList.Count; i++)
        {
            Transform item = ItemList[i];
            item.gameObject.SetActive(false); 
        }
        ItemList[Index].gameObject.SetActive(true);
    }

    public void IKnow()
    {
        Close();

        if (NewbieGuideManagerBe.IsNewbieGuide && NewbieGuideManagerBe.NewbieGuideStep == 3)
        {
                NewbieGuideManagerBe.NewbieGuideStep4();
        }
    }

    public void Drag(int direction)
    {
        // Only -1 (Left) and 1 (Right) turn the page; 0 and any other value do nothing.
        if(direction == 0)
        {
            return;
        }

        if (direction == -1)
        {
            Left();
        }
        else if (direction == 1)
        {
            Right();
        }
    }

    public void Left()
    {
        if (Index <= 0) 
        {
            return;
        }

        Intial();

        // Going back, the current page slides from centre to the right edge while the previous one
        // comes in from the left, both over 1 s. DOKill first stops any slide still running on
        // those pages so it cannot fight the new one.
        CurTransform = ItemList[Index];
        CurTransform.gameObject.SetActive(true);
        CurTransform.DOKill();
        CurTransform.transform.localPosition = new Vector3(centerX, CurTransform.transform.localPosition.y,0);
        CurTransform.DOLocalMoveX(rightX, 1.0f);

        Index--;
        NexTransform = ItemList[Index];
        NexTransform.gameObject.SetActive(true);
        NexTransform.DOKill();
        NexTransform.transform.localPosition = new Vector3(leftX, NexTransform.transform.localPosition.y, 0);
        NexTransform.DOLocalMoveX(centerX, 1.0f);

        DotCurRefresh();
    }

    public void Right()
    {
        // Index 8 is the last page, so ItemList and DotList need at least nine entries.
        if (Index >= 8)
        {
            return;
        }

        Intial();

        // Mirror of Left: the current page leaves to the left and the next one enters from the
        // right.
        CurTransform = ItemList[Index];
        CurTransform.gameObject.SetActive(true);
        CurTransform.DOKill();
        CurTransform.transform.localPosition = new Vector3(centerX, CurTransform.transform.localPosition.y, 0);
        CurTransform.DOLocalMoveX(leftX, 1.0f);

        Index++;
        NexTransform = ItemList[Index];
        NexTransform.gameObject.SetActive(true);
        NexTransform.DOKill();
        NexTransform.transform.localPosition = new Vector3(rightX, NexTransform.transform.localPosition.y, 0);
        NexTransform.DOLocalMoveX(centerX, 1.0f);
        DotCurRefresh();
    }

    public void DotCurRefresh()
    {
        LeftBtn.gameObject.SetActive(true);
        RightBtn.gameObject.SetActive(true);
        // Both arrows show by default. The first page hides the left one, and the last page hides
        // the right one and sets the lock to zero, so Update unlocks IKnowBtn on the next frame.
        if (Index == 0)
        {
            LeftBtn.gameObject.SetActive(false);
        }
        else if (Index == 8)
        {
            IKnowTimeLeft = 0;
            RightBtn.gameObject.SetActive(false);
        }
        DotCurTransform.transform.localPosition = DotList[Index].localPosition;
    }
 
	protected override void Update() 
	{ 
		base.Update();
        if (!IsIKnow)
        {
            // Counting down; F0 rounds, so 4.6 s left shows 5s and 0.3 s left shows 0s.
            if (IKnowTimeLeft > 0)
            {
                IKnowTimeLeft -= Time.deltaTime;
                TimeTex.text = IKnowTimeLeft.ToString("F0") + "s";
            }
            else
            {
                // Runs once per open: IsIKnow stops further ticks, a negative leftover is set back
                // to 0, and the button and its press and release handlers are enabled.
                IsIKnow = true;
                IKnowTimeLeft = 0;
                IKnowBtn.interactable = true;
                IKnowBtn.GetComponent<Button_Press>().IsEnable = true;
                IKnowBtn.GetComponent<Button_Release>().IsEnable = true;
                if (TimeGo.activeSelf)
                {
                    TimeGo.SetActive(false);
                }
            }
        }
    } 
} 
