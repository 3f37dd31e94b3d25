/*
 * Bottom bar controller that holds the current bet, drives the bet buttons, slides the bar in with
 * DOTween and forwards deal/draw to the game controller. The static Instance is set in Awake, so
 * the most recently awakened bar is the one reachable globally. ChipBet is the static
 * ChipBetBe.ChipBetBase times the selected slot's BetRatio. It is mirrored into the top bar's
 * CurChipStepPlayBe, and the selected slot also sets GamePlayBaseControllers.CurMode. Betting and
 * base changes are ignored while IsNotGaming returns false.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayBottomBe : MonoBehaviour {
    public static PlayBottomBe Instance;
    public long ChipBet = 0;
    public long ChipBetBase = 10;

    public Transform bgTransform;
    public Button ChipBetBaseBtn;
    public Text ChipBetBaseTex;
    public List<ChipBetBe> ChipBetBeList = new List<ChipBetBe>();

    /// <summary>
    /// Static 1-based slot of the last accepted bet, with -1 before any; Bet sets it only after the
    /// balance check passes.
    /// </summary>
    public static int LastBetIndex = -1;

    public DealDrawBe CurDealDrawBe;

    // Use this for initialization
    public void Awake() {
        SetInstance();
    }

    public void SetInstance()
    {
        Instance = this;
    }

    // Use this for initialization
    public void Start()
    {

    }

    /// <summary>
    /// False from EffectIn until the slide-in tween reports completion.
    /// </summary>
    public bool IsEffectInComplete = false;

    public void EffectIn()//控制初始位置
    {
        // DOKill(false) stops a running tween without snapping it to its end, so repeat calls
        // restart from -200 instead of stacking tweens.
        this.transform.DOKill(false);
        this.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -200, 0);
        // Slides up 200 units to y 0 over 0.68 s; EffectInComplete then sets the flag.
        this.transform.GetComponent<RectTransform>().DOAnchorPosY(0, 0.68f, false).OnComplete(EffectInComplete);
        IsEffectInComplete = false;
    }

    public void EffectInComplete()
    {
        IsEffectInComplete = true;
    }

    public virtual void OnBetBase()
    {
        if (!GamePlayBaseControllers.InstanceBase.IsNotGaming())
        {
            return;
        }
        // The button's world position is stored for the BetBase screen before navigating to it.
        BetBaseControllers.IntialPosition = ChipBetBaseBtn.transform.position;
        MainController.Instance.NavigateTo("BetBase", true);
    }

    public virtual void SetBetBase(long betBase)
    {
        if (!GamePlayBaseControllers.InstanceBase.IsNotGaming())
        {
            return;
        }
        ChipBetBase = betBase;
        // Bet reads the base from the static ChipBetBe.ChipBetBase, so it must be updated
        // alongside this field.
        ChipBetBe.ChipBetBase = ChipBetBase;
        ChipBetBaseTex.text = ChipBetBase.NormalChipString();

        // Slots are re-initialised and slot 1 is selected, so a base change always drops the bet
        // back to the first slot.
        BetIntial();
        Bet(1);
    }

    //点击Bet之后   2017-12-29
    //点击Bet时  余额不足以下注 ： 此处逻辑为当前为1,3,5，点击Bet时不再自动切换组合，恢复操作
    //点击Bet时  余额不足以下注  当前模式为1,3,5  时  和之前一样继续自动切换 --> 充值
    public virtual void BetDetect()
    {
        // When the balance no longer covers the bet, the bet is cleared, mirrored to the top bar,
        // and all slots are re-enabled and unmarked.
        if (UserModel.Instance.Chip < ChipBet)
        {
            ChipBet = 0;
            GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.Bet = ChipBet;
            BetEnable();
            UnBetEffect();
            if (ChipBet <= 0)
            {
                if (CurDealDrawBe.State != (int)DealDrawBe.PlayState.DrawDisable)
                {
                }
            }
            else
            {
                if (CurDealDrawBe.State != (int)DealDrawBe.PlayState.DealDisable)
                {
                    CurDealDrawBe.DealEnable();
                }
               
            }
        }    
    }

    public virtual void BetIntial()
    {
        for (int index = 0; index < ChipBetBeList.Count; index++)
        {
            ChipBetBe _ChipBetBe = ChipBetBeList[index];
            // Slots are numbered from 1, matching the 1-based index that Bet takes.
            _ChipBetBe.Intial(index + 1);
        }
    }

    public virtual void BetDisable()
    {
        ChipBetBaseBtn.interactable = false;
        ChipBetBaseTex.color = new Color(0.54f, 0.54f, 0.54f, 255f / 255f);
        for (int index = 0; index < ChipBetBeList.Count; index++)
        {
            ChipBetBe _ChipBetBe = ChipBetBeList[index];
            _ChipBetBe.Disable();
        }
    }

    public virtual void BetEnable()
    {
        ChipBetBaseBtn.interactable = true;
        ChipBetBaseTex.color = new Color(255f / 255f, 255f / 255f, 255f / 255f, 255f / 255f);
        for (int index = 0; index < ChipBetBeList.Count; index++)
        {
            ChipBetBe _ChipBetBe = ChipBetBeList[index];
            _ChipBetBe.Enable();
        }
    }

    public virtual void UnBetEffect()
    {
        for (int index = 0; index < ChipBetBeList.Count; index++)
        {
            ChipBetBe _ChipBetBe = ChipBetBeList[index];
            _ChipBetBe.UnBet();
        }
    }

    public virtual void Bet(int index)
    {
        if (!GamePlayBaseControllers.InstanceBase.IsNotGaming())
        {
            return;
        }

        // An empty list or an out-of-range index clears the bet: with 5 slots, Bet(0) or Bet(6)
        // sets ChipBet to 0 and unmarks every slot.
        if (ChipBetBeList == null || ChipBetBeList.Count <= 0 || index < 1 || index > ChipBetBeList.Count)
        {
            UnBetEffect();
            ChipBet = 0;
            GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.Bet = ChipBet;
            return;
        }

        ChipBetBe _ChipBetBe = ChipBetBeList[index - 1];

        // Base 10 with ratio 5 gives a bet of 50. With a balance of 40 the bet is cleared and
        // LastBetIndex keeps its old value.
        ChipBet = ChipBetBe.ChipBetBase * _ChipBetBe.BetRatio;
        if (UserModel.Instance.Chip < ChipBet)
        {
            UnBetEffect();
            ChipBet = 0;
            GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.Bet = ChipBet;
            return;
        }

        LastBetIndex = index;
        // All slots are unmarked first, so the chosen slot is the last one marked.
        UnBetEffect();
        _ChipBetBe.Bet();
        // A zero bet, such as from a ratio of 0, resets the deal/draw control and falls back to
        // mode 1.
        if (ChipBet <= 0)
        {
            if (CurDealDrawBe.State != (int)DealDrawBe.PlayState.DrawDisable)
            {
                CurDealDrawBe.Reset();
            }
            GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode1;
          
        }
        else
        {
            if (CurDealDrawBe.State != (int)DealDrawBe.PlayState.DealDisable)
            {
                CurDealDrawBe.DealEnable();
            }                       

            // Slot index maps directly to mode; an index above 5 that passes the range check
            // leaves the mode unchanged.
            switch (index)
            {
                case 1:
                    GamePlayBaseControllers.CurModeId = 1;
                    GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode1;
                    break;
                case 2:
                    GamePlayBaseControllers.CurModeId = 2;
                    GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode2;
                    break;
                case 3:
                    GamePlayBaseControllers.CurModeId = 3;
                    GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode3;
                    break;
                case 4:
                    GamePlayBaseControllers.CurModeId = 4;
                    GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode4;
                    break;
                case 5:
                    GamePlayBaseControllers.CurModeId = 5;
                    GamePlayBaseControllers.CurMode = GamePlayBaseControllers.CurMode5;
                    break;
            }
        }
    }

    //Scratch
    public void DealDraw()
    {
        // Does nothing without an active game controller. Otherwise the deal/draw runs first, and
        // then any pending newbie guide step 2 or 5 is completed.
        if (GamePlayBaseControllers.InstanceBase != null)
        {
            GamePlayBaseControllers.InstanceBase.DealDraw();
            if (NewbieGuideManagerBe.IsNewbieGuide && NewbieGuideManagerBe.NewbieGuideStep == 2)
            {
                NewbieGuideManagerBe.NewbieGuideStep2Complete();
            }
            if (NewbieGuideManagerBe.IsNewbieGuide && NewbieGuideManagerBe.NewbieGuideStep == 5)
            {
                NewbieGuideManagerBe.NewbieGuideStep5Complete();
            }
        }
    }

    // Update is called once per frame
    protected void Update () {
		
	}
}
