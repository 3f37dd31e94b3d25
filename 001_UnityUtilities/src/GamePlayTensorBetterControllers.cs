/*
 * Runs one five-card draw poker variant on top of GamePlayBaseControllers by overriding the base's
 * hooks for setup, expected-value calculation, auto-hold and payout. GameIntial maps each hand
 * rank to a pay-table slot, and the other methods rely on that mapping: slot index is always the
 * rank ID minus one, into ModeBonuItem and AwardTypeCount. The hand checks (RoyalFlush,
 * StraightFlush, ... TensOrBetter) are always tried from the strongest rank down, so only the best
 * matching rank counts. Most lifecycle overrides here only forward to the base class.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GamePlayTensorBetterControllers : GamePlayBaseControllers {
    /// <summary>
    /// Static handle to this controller. It is set in Awake, so if several instances wake up, the
    /// last one assigned is the one kept.
    /// </summary>
    public static GamePlayTensorBetterControllers Instance;
    protected override void Awake() {
        base.Awake();
        // Assigned after base.Awake has run, so the base setup is complete before this instance
        // becomes reachable through Instance.
        Instance = this;
    }
    /// <summary>
    /// Start, OnView, OnFocus and the button and key handlers below only forward to the base
    /// implementation and add no behaviour of their own.
    /// </summary>
    protected override void Start() {
        base.Start();
    }
    public override void OnView() {
        base.OnView();
    }
    public override void OnFocus() {
        base.OnFocus();
    }
    public override void OnBackKeyPressed() {
        base.OnBackKeyPressed();
    }
    public override void OnHomeBtnClick(GameObject btnGo) {
        base.OnHomeBtnClick(btnGo);
    }
    public override void OnPayTableBtnClick(GameObject btnGo) {
        base.OnPayTableBtnClick(btnGo);
    }
    protected override void GameIntial()
    {
        // Set before base.GameIntial runs, while the rank IDs are set after it, so any rank IDs
        // the base assigns are replaced by these values.
        WildValue = -99;
        base.GameIntial();
        RoyalFlushID = 1;
        StraightFlushID = 2;
        // Four of a kind is kept as a list, so the code that reads its slot uses the literal index
        // 2 (ID 3 minus one) instead of FourOfKindID.
        FourOfKindID = new List<int>{3};
        FullHouseID = 4;
        FlushID = 5;
        StraightID = 6;
        ThreeOfKindID = 7;
        TwoPairID = 8;
        JacksOrBetterID = 9;
        // Shares ID 9 with JacksOrBetterID, so the tens-or-better result is written to slot index
        // 8, the same slot the jacks-or-better ID points to.
        TensOrBetterID = 9;
    }
    protected override void EVDrawPoker()
    {
        // The base runs first and fills EVManagerBe.DrawEVList, which this loop reads; each
        // entry's DrawIndex lists the dealt positions that will be replaced.
        base.EVDrawPoker();
        for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
        {
            DrawEV tEV = EVManagerBe.DrawEVList[i];
            // An empty DrawIndex means all five cards are held, so the hand is scored as dealt and
            // the entry is also stored as DrawEV_0. Counts 1 to 5 all use the general routine, and
            // any larger count is skipped.
            if (tEV.DrawIndex.Count == 0)
            {
                EVDraw_0(tEV);
                EVManagerBe.DrawEV_0 = tEV;
            }
            else if (tEV.DrawIndex.Count == 1)
            {
                EVDraw_12345(tEV);
            }
            else if (tEV.DrawIndex.Count == 2)
            {
                EVDraw_12345(tEV);
            }
            else if (tEV.DrawIndex.Count == 3)
            {
                EVDraw_12345(tEV);
            }
            else if (tEV.DrawIndex.Count == 4)
            {
                EVDraw_12345(tEV);
            }
            else if (tEV.DrawIndex.Count == 5)
            {
                EVDraw_12345(tEV);
            }
        }
        // Set only after every entry has been processed.
        IsEVCalculateComplete = true;
    }
    public void EVDraw_0(DrawEV inDrawEV)
    {
        // When EV display is off, the entry is left untouched and its AwardEV stays as it was.
        if (!IsEVNeedShow)
        {
            return;
        }
        DrawEV tDrawEV = inDrawEV;
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            // Appends one zero per pay-table item, so each rank ID minus one can be used directly
            // as an index into AwardTypeCount.
            tDrawEV.AwardTypeCount.Add(0);
        }
        // The card and rank-count lists are cleared because the rank checks below look at the full
        // dealt hand, not at a keep or draw split.
        CardAll.Clear();
        CardStatisticsAll.Clear();
        CardKeep.Clear();
        CardStatisticsKeep.Clear();
        CardDraw.Clear();
        CardStatisticsDraw.Clear();
        // Tested from the strongest rank down, so exactly one slot, the best made hand, is set to
        // 1, and a hand that matches nothing leaves every slot at zero.
        if (RoyalFlush())
        {
            tDrawEV.AwardTypeCount[RoyalFlushID - 1] = 1;
        }
        else if (StraightFlush())
        {
            tDrawEV.AwardTypeCount[StraightFlushID - 1] = 1;
        }
        else if (FourOfKind())
        {
            tDrawEV.AwardTypeCount[2] = 1;
        }
        else if (FullHouse())
        {
            tDrawEV.AwardTypeCount[FullHouseID - 1] = 1;
        }
        else if (Flush())
        {
            tDrawEV.AwardTypeCount[FlushID - 1] = 1;
        }
        else if (Straight())
        {
            tDrawEV.AwardTypeCount[StraightID - 1] = 1;
        }
        else if (ThreeOfKind())
        {
            tDrawEV.AwardTypeCount[ThreeOfKindID - 1] = 1;
        }
        else if (TwoPair())
        {
            tDrawEV.AwardTypeCount[TwoPairID - 1] = 1;
        }
        else if (TensOrBetter())
        {
            tDrawEV.AwardTypeCount[TensOrBetterID - 1] = 1;
        }
        // Adds each nonzero slot's count over SelectCount, times that item's Amount over
        // CurModeId. For example, a full house with SelectCount 1, Amount 9 and CurModeId 1 adds 9
        // to AwardEV.
        for (int i = 0; i < tDrawEV.AwardTypeCount.Count; i++)
        {
            if (tDrawEV.AwardTypeCount[i] > 0)
            {
                tDrawEV.AwardEV += tDrawEV.AwardTypeCount[i] / tDrawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow)
        {
            return;
        }
        DrawEV tDrawEV = inDrawEV;
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            tDrawEV.AwardTypeCount.Add(0);
        }
        CardAll.Clear();
        CardKeep.Clear();
        CardDraw.Clear();
        // Splits the deal by position: every card goes into CardAll, and it goes into CardDraw if
        // its index is in DrawIndex, otherwise into CardKeep.
        for (int i = 0; i < CardDeal.Count; i++)
        {
            CardAll.Add(CardDeal[i].Card);
            if (!tDrawEV.DrawIndex.Contains(i))
            {
                CardKeep.Add(CardDeal[i].Card);
            }
            else
            {
                CardDraw.Add(CardDeal[i].Card);
            }
        }
        CardStatisticsAll.Clear();
        CardStatisticsKeep.Clear();
        CardStatisticsDraw.Clear();
        // Builds 13 zero-count bins with Value 1 to 13 for each of the three card sets, so every
        // set starts at exactly 13 entries.
        for (int i = 0; i < 13; i++)
        {
            CardStatistics tCS = new CardStatistics();
            tCS.Value = i + 1;
            tCS.Count = 0;
            CardStatisticsAll.Add(tCS);
            CardStatistics tCS1 = new CardStatistics();
            tCS1.Value = i + 1;
            tCS1.Count = 0;
            CardStatisticsKeep.Add(tCS1);
            CardStatistics tCS2 = new CardStatistics();
            tCS2.Value = i + 1;
            tCS2.Count = 0;
            CardStatisticsDraw.Add(tCS2);
        }
        // Counts cards into bins by Value. For example, dealt values 13,13,5,8,2 with DrawIndex
        // {2,3,4} give Keep {13:2}, Draw {5:1, 8:1, 2:1} and All {13:2, 5:1, 8:1, 2:1}.
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < CardAll.Count; j++)
            {
                if (CardStatisticsAll[i].Value == CardAll[j].Value)
                {
                    CardStatisticsAll[i].Count++;
                }
            }
            for (int j = 0; j < CardKeep.Count; j++)
            {
                if (CardStatisticsKeep[i].Value == CardKeep[j].Value)
                {
                    CardStatisticsKeep[i].Count++;
                }
            }
            for (int j = 0; j < CardDraw.Count; j++)
            {
                if (CardStatisticsDraw[i].Value == CardDraw[j].Value)
                {
                    CardStatisticsDraw[i].Count++;
                }
            }
        }
        CardStatisticsAll.Sort(CardStatisticsCompareByCount);
        CardStatisticsKeep.Sort(CardStatisticsCompareByCount);
        CardStatisticsDraw.Sort(CardStatisticsCompareByCount);
        // Removes empty bins walking from index 12 down, so a RemoveAt never shifts an entry that
        // has not been checked yet. Each list is tested at the same index, and all three still
        // hold 13 entries when the walk starts.
        for (int i = 12; i >= 0; i--)
        {
            if (CardStatisticsAll[i].Count == 0)
            {
                CardStatisticsAll.RemoveAt(i);
            }
            if (CardStatisticsKeep[i].Count == 0)
            {
                CardStatisticsKeep.RemoveAt(i);
            }
            if (CardStatisticsDraw[i].Count == 0)
            {
                CardStatisticsDraw.RemoveAt(i);
            }
        }
        // Each *_EV method gets the entry and returns the value for its rank's slot. These methods
        // read the Card and CardStatistics lists prepared above, so those lists must be built
        // first.
        tDrawEV.AwardTypeCount[RoyalFlushID - 1] = RoyalFlush_EV(tDrawEV);
        tDrawEV.AwardTypeCount[StraightFlushID - 1] = StraightFlush_EV(tDrawEV);
        tDrawEV.AwardTypeCount[2] = FourOfKind_EV(tDrawEV);
        tDrawEV.AwardTypeCount[FullHouseID - 1] = FullHouse_EV(tDrawEV);
        tDrawEV.AwardTypeCount[FlushID - 1] = Flush_EV(tDrawEV);
        tDrawEV.AwardTypeCount[StraightID - 1] = Straight_EV(tDrawEV);
        tDrawEV.AwardTypeCount[ThreeOfKindID - 1] = ThreeOfKind_EV(tDrawEV);
        tDrawEV.AwardTypeCount[TwoPairID - 1] = TwoPair_EV(tDrawEV);
        tDrawEV.AwardTypeCount[TensOrBetterID - 1] = TensOrBetter_EV(tDrawEV);
        // Same weighting as in EVDraw_0, applied to the values the *_EV methods returned.
        for (int i = 0; i < tDrawEV.AwardTypeCount.Count; i++)
        {
            if (tDrawEV.AwardTypeCount[i] > 0)
            {
                tDrawEV.AwardEV += tDrawEV.AwardTypeCount[i] / tDrawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    protected override void AutomaticHoldPoker()
    {
        // Runs at most once per hand and only while auto-hold is on. Either guard skips the base
        // call as well.
        if (IsAutomaticHoldComplete)
        {
            return;
        }
        if (!IsAutomaticHold)
        {
            return;
        }
        Holds.Clear();
        if (RoyalFlush())
        {
            // Royal flush, straight flush, full house, flush and straight use all five cards, so
            // every dealt card is locked and flagged. Each lock adds one to
            // AutomaticHoldPokerCount.
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (StraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FourOfKind())
        {
            // For partial hands, GetAssign supplies the dealt positions that make up the rank, and
            // only those positions are locked.
            List<int> tList = GetAssign();
            for (int i = 0; i < tList.Count; i++)
            {
                CardBe tCBE = CardDeal[tList[i]];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (Flush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (Straight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (ThreeOfKind())
        {
            List<int> tList = GetAssign();
            for (int i = 0; i < tList.Count; i++)
            {
                CardBe tCBE = CardDeal[tList[i]];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (TwoPair())
        {
            List<int> tList = GetAssign();
            for (int i = 0; i < tList.Count; i++)
            {
                CardBe tCBE = CardDeal[tList[i]];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (TensOrBetter())
        {
            List<int> tList = GetAssign();
            for (int i = 0; i < tList.Count; i++)
            {
                CardBe tCBE = CardDeal[tList[i]];
                tCBE.Lock(true);
                tCBE.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        // Reached even when no rank matched. In that case nothing was locked and Holds is left
        // empty.
        base.AutomaticHoldPoker();
    }
    /// <summary>
    /// Uses the _N variants of the rank checks in the same strongest-first order. It returns true
    /// as soon as one matches, and later checks are not called.
    /// </summary>
    protected override bool CRDAward()
    {
        bool tIsAward = false;
        if (RoyalFlush_N())
        {
            tIsAward = true;
        }
        else if (StraightFlush_N())
        {
            tIsAward = true;
        }
        else if (FourOfKind_N())
        {
            tIsAward = true;
        }
        else if (FullHouse_N())
        {
            tIsAward = true;
        }
        else if (Flush_N())
        {
            tIsAward = true;
        }
        else if (Straight_N())
        {
            tIsAward = true;
        }
        else if (ThreeOfKind_N())
        {
            tIsAward = true;
        }
        else if (TwoPair_N())
        {
            tIsAward = true;
        }
        else if (TensOrBetter_N())
        {
            tIsAward = true;
        }
        return tIsAward;
    }
    protected override void Award()
    {
        if (RoyalFlush())
        {
            // AwardType is the rank ID, so ModeBonuItem[AwardType - 1] is its pay-table entry.
            // WinAmount is ChipBetBase times Amount: for example, a bet base of 5 and an Amount of
            // 250 gives 1250.
            AwardType = 1;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // The current jackpot is added on top only when this pay-table item is flagged as a
            // jackpot, and that check is made only for the royal flush.
            if (CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Award();
            }

            // The counter is increased before its Detect method is called, so the check sees this
            // hand. Three of a kind, two pair and tens-or-better update no achievement counter.
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (StraightFlush())
        {
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Award();
            }

            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (FourOfKind())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> tList = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                // Matches on the card's own Index, not on the loop position. Cards that are part
                // of the rank get Award, and the rest get UnAward.
                if (tList.Contains(tCBE.Index))
                {
                    tCBE.Award();
                }
                else
                {
                    tCBE.UnAward();
                }
            }

            AchievementModel.Instance.FourKindCount++;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FullHouse())
        {
            AwardType = 4;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Award();
            }

            AchievementModel.Instance.FullHouseCount++;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (Flush())
        {
            AwardType = 5;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Award();
            }

            AchievementModel.Instance.FlushCount++;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (Straight())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                tCBE.Award();
            }

            AchievementModel.Instance.StraightCount++;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (ThreeOfKind())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> tList = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                if (tList.Contains(tCBE.Index))
                {
                    tCBE.Award();
                }
                else
                {
                    tCBE.UnAward();
                }
            }
        }
        else if (TwoPair())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> tList = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                if (tList.Contains(tCBE.Index))
                {
                    tCBE.Award();
                }
                else
                {
                    tCBE.UnAward();
                }
            }
        }
        else if (TensOrBetter())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> tList = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe tCBE = CardDeal[i];
                if (tList.Contains(tCBE.Index))
                {
                    tCBE.Award();
                }
                else
                {
                    tCBE.UnAward();
                }
            }
        }
        // If no rank matched, AwardType and WinAmount are not changed here before the base payout
        // runs.
        base.Award();
    }
    /// <summary>
    /// FixedUpdate and Update only forward to the base class.
    /// </summary>
    protected override void FixedUpdate() {
        base.FixedUpdate();
    }
    protected override void Update() {
        base.Update();
    }
}
