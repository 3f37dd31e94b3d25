/*
 * Plays the Deuces Wild variant on top of GamePlayBaseControllers: WildValue is set to 2, and ten
 * hand tests, from natural royal flush down to three of a kind, drive expected value, automatic
 * holds and payouts. EVDrawPoker dispatches each DrawEV candidate as in the other variants, and
 * EVDraw_0 scores the stand-pat hand into the DW_* pay-table slots. AutomaticHoldPoker locks the
 * best made hand or, when nothing pays, the positions from GetAssignWild2. Award settles the first
 * matching hand, tops up wild-based groups with GetAssignWildMore and raises achievement counters
 * before calling the base.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayDeucesWild : GamePlayBaseControllers
{

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static GamePlayDeucesWild Instance;

    protected override void Awake()
    {
        base.Awake();
        // Assigned after base.Awake, so it is still unset while the base Awake runs.
        Instance = this;
    }
    /// <summary>
    /// These lifecycle and button overrides only forward to the base.
    /// </summary>
    protected override void Start()
    {
        base.Start();
    }

    public override void OnView()
    {
        base.OnView();
    }
    public override void OnFocus()
    {
        base.OnFocus();
    }
    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
    }
    public override void OnHomeBtnClick(GameObject btnGo)
    {
        base.OnHomeBtnClick(btnGo);
    }
    public override void OnPayTableBtnClick(GameObject btnGo)
    {
        base.OnPayTableBtnClick(btnGo);
    }
    protected override void GameIntial()
    {
        // Set before base.GameIntial so the base initialisation sees 2 as this variant's wild
        // value; no ID fields are assigned here, and the hand slots below use the DW_* names
        // instead.
        WildValue = 2;
        base.GameIntial();
    }

    protected override void EVDrawPoker()
    {
        base.EVDrawPoker();
        {
            // Same dispatch as the other variants: the empty-draw candidate goes to EVDraw_0 and
            // is stored as DrawEV_0, and counts 1 to 5 go to EVDraw_12345.
            for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
            {
                DrawEV inDrawEV = EVManagerBe.DrawEVList[i];
                if (inDrawEV.DrawIndex.Count == 0)
                {
                    EVDraw_0(inDrawEV);
                    EVManagerBe.DrawEV_0 = inDrawEV;
                }
                else
                {
                    if (inDrawEV.DrawIndex.Count == 1) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 2) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 3) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 4) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 5) { EVDraw_12345(inDrawEV); }
                }
            }
        }
        // Set whether or not the helpers returned early.
        IsEVCalculateComplete = true;
    }
    /// <summary>
    /// Scores the stand-pat option: the dealt hand is classified once and only its best rank gets a
    /// count of 1.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow) { return; }

        DrawEV drawEV = inDrawEV;
        // Appends one zero per CurMode1 pay-table entry so every DW_* index used below exists.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            drawEV.AwardTypeCount.Add(0);
        }

        // Empties the shared card and statistics lists before the hand tests run.
        CardAll.Clear(); CardStatisticsAll.Clear();
        CardKeep.Clear(); CardStatisticsKeep.Clear();
        CardDraw.Clear(); CardStatisticsDraw.Clear();

        // The order matters: a natural royal flush is tested before any wild hand, and four deuces
        // before the wild royal flush, so a hand matching several tests is counted only at the
        // first one.
        if (RoyalFlush())
        {
            drawEV.AwardTypeCount[DW_NaturalRoyalFlush - 1] = 1;
        }
        else if (WildFourWild())
        {
            drawEV.AwardTypeCount[DW_FourDeuces - 1] = 1;
        }
        else if (WildRoyalFlush())
        {
            drawEV.AwardTypeCount[DW_WildRoyalFlush - 1] = 1;
        }
        else if (WildFiveOfKind())
        {
            drawEV.AwardTypeCount[DW_FiveofaKind - 1] = 1;
        }
        else if (WildStraightFlush())
        {
            drawEV.AwardTypeCount[DW_StraightFlush - 1] = 1;
        }
        else if (WildFourOfKind())
        {
            drawEV.AwardTypeCount[DW_FourofaKind - 1] = 1;
        }
        else if (WildFullHouse())
        {
            drawEV.AwardTypeCount[DW_FullHouse - 1] = 1;
        }
        else if (WildFlush())
        {
            drawEV.AwardTypeCount[DW_Flush - 1] = 1;
        }
        else if (WildStraight())
        {
            drawEV.AwardTypeCount[DW_Straight - 1] = 1;
        }
        else if (WildThreeOfKind())
        {
            drawEV.AwardTypeCount[DW_ThreeofaKind - 1] = 1;
        }
        {
            // Each nonzero slot adds (count / SelectCount) * (Amount / CurModeId), as in the other
            // variant.
            for (int i = 0; i < drawEV.AwardTypeCount.Count; i++)
            {
                if (drawEV.AwardTypeCount[i] > 0)
                {
                    drawEV.AwardEV += (drawEV.AwardTypeCount[i] / drawEV.SelectCount) * (CurMode.ModeBonuItem[i].Amount / CurModeId);
                }
            }
        }
    }
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow) { return; }
    }

    protected override void AutomaticHoldPoker()
    {
        // Returns at once when holding already ran or automatic holding is off; Holds is cleared
        // before any lock.
        if (IsAutomaticHoldComplete) { return; }
        if (!IsAutomaticHold) { return; }
        Holds.Clear();
        // The trailing numbers match the AwardType values that Award assigns to the same hands.
        if (RoyalFlush()) // 1
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFourWild()) // 2
        {
            // Four wild cards lock only the positions from GetAssignWild, not the whole hand.
            List<int> Wild = GetAssignWild();
            for (int i = 0; i < Wild.Count; i++)
            {
                CardBe card = CardDeal[Wild[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildRoyalFlush()) // 3
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFiveOfKind()) // 4
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildStraightFlush()) // 5
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFourOfKind()) // 6
        {
            // Locks only the GetAssignWild positions, while Award tops the same list up to four
            // with GetAssignWildMore.
            List<int> Wild = GetAssignWild();
            for (int i = 0; i < Wild.Count; i++)
            {
                CardBe card = CardDeal[Wild[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFullHouse()) // 7
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFlush()) // 8
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildStraight()) // 9
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildThreeOfKind()) // 10
        {
            List<int> Wild = GetAssignWild();
            for (int i = 0; i < Wild.Count; i++)
            {
                CardBe card = CardDeal[Wild[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else // Wild
        {
            // Reached when no paying hand is found: the GetAssignWild2 positions are locked, and
            // each one raises both the general and the wild hold counters.
            List<int> Wild = GetAssignWild2();
            for (int i = 0; i < Wild.Count; i++)
            {
                CardBe card = CardDeal[Wild[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
                AutomaticHoldWildPokerCount++;
            }
        }
        // Runs after the locks on every path.
        base.AutomaticHoldPoker();
    }

    /// <summary>
    /// True if any _N test matches; the order of the tests does not change the result.
    /// </summary>
    protected override bool CRDAward()
    {
        bool isAward = false;
        if (RoyalFlush_N()) { isAward = true; }
        else if (WildFourWild_N()) { isAward = true; }
        else if (WildRoyalFlush_N()) { isAward = true; }
        else if (WildFiveOfKind_N()) { isAward = true; }
        else if (WildStraightFlush_N()) { isAward = true; }
        else if (WildFourOfKind_N()) { isAward = true; }
        else if (WildFullHouse_N()) { isAward = true; }
        else if (WildFlush_N()) { isAward = true; }
        else if (WildStraight_N()) { isAward = true; }
        else if (WildThreeOfKind_N()) { isAward = true; }
        return isAward;
    }
    /// <summary>
    /// Sets AwardType 1 to 10 for the first matching hand and pays ChipBetBase times the Amount of
    /// slot AwardType - 1, so the slots follow the same top-down order as the tests.
    /// </summary>
    protected override void Award()
    {
        if (RoyalFlush())
        {
            AwardType = 1;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Only the natural royal flush can add the jackpot, and only when its slot is flagged
            // IsJackpot.
            if (CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            // In this variant achievements are counted at award time, for natural royal flush,
            // straight flush, four of a kind, full house, flush and straight.
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (WildFourWild())
        {
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Four wild cards highlight only their own positions; the other card gets UnAward.
            List<int> assign = GetAssignWild();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        else if (WildRoyalFlush())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (WildFiveOfKind())
        {
            AwardType = 4;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (WildStraightFlush())
        {
            AwardType = 5;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (WildFourOfKind())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssignWild();
            // Tops the highlighted positions up to four. Each pass adds exactly one entry, so the
            // loop runs 4 - n times; e.g. if GetAssignWild returns 2 positions, GetAssignWildMore
            // is called twice, each time with the current list.
            while (assign.Count < 4)
            {
                int wildmore = GetAssignWildMore(assign);
                assign.Add(wildmore);
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
            AchievementModel.Instance.FourKindCount++;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (WildFullHouse())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            AchievementModel.Instance.FullHouseCount++;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (WildFlush())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            AchievementModel.Instance.FlushCount++;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (WildStraight())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            AchievementModel.Instance.StraightCount++;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (WildThreeOfKind())
        {
            AwardType = 10;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssignWild();
            // Same top-up as for four of a kind, but only up to three positions.
            while (assign.Count < 3)
            {
                int wildmore = GetAssignWildMore(assign);
                assign.Add(wildmore);
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        // When no hand matched, AwardType and WinAmount are not assigned here before the base
        // runs.
        base.Award();
    }

    /// <summary>
    /// The frame hooks only forward to the base.
    /// </summary>
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
    }
    protected override void Update()
    {
        base.Update();
    }

}
