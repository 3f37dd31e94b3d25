/*
 * Scores five-card draw hands for a Jacks or Better table, on top of the shared poker controller
 * it extends. GameIntial fixes the 1-based pay slot of each hand, and every scoring path reads or
 * writes CurMode.ModeBonuItem at slot ID minus one. EVDrawPoker walks the candidate draws in
 * EVManagerBe, sending the keep-everything draw to EVDraw_0 and any draw of one to five cards to
 * EVDraw_12345. Both fill a per-hand count list and fold it into AwardEV. AutomaticHoldPoker locks
 * cards for the best made hand, and Award takes the first hand that matches, from royal flush
 * downward, to set AwardType, WinAmount and the card highlights.
 */
using System.Collections.Generic;

/// <summary>
/// Every hand test below is an if/else chain from the top hand down, so a hand that passes several
/// checks is scored only as the highest one.
/// </summary>
public class GamePlayJackOrBetterControllers : GamePlayBaseControllers
{
    /// <summary>
    /// Holds whichever instance ran Awake most recently; as a static field it is null until some
    /// instance's Awake has run.
    /// </summary>
    public static GamePlayJackOrBetterControllers Instance;

    protected override void Awake()
    {
        base.Awake();
        // Assigned only after base.Awake returns, so code run inside the base Awake cannot reach
        // this instance through Instance yet.
        Instance = this;
    }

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

    public override void OnHomeBtnClick(UnityEngine.GameObject btnGo)
    {
        base.OnHomeBtnClick(btnGo);
    }

    public override void OnPayTableBtnClick(UnityEngine.GameObject btnGo)
    {
        base.OnPayTableBtnClick(btnGo);
    }

    /// <summary>
    /// WildValue is set before base.GameIntial so the base setup runs with it, and the pay slot IDs
    /// are set after it returns, so these are the values in effect once this method ends.
    /// </summary>
    protected override void GameIntial()
    {
        WildValue = -99;
        base.GameIntial();
        RoyalFlushID = 1;
        StraightFlushID = 2;
        // Four of a kind is a list holding the single ID 3; the scoring code below writes that
        // hand's slot through the literal index 2, which is this ID minus one.
        FourOfKindID = new List<int> {3};
        FullHouseID = 4;
        FlushID = 5;
        StraightID = 6;
        ThreeOfKindID = 7;
        TwoPairID = 8;
        // JacksOrBetterID and TensOrBetterID are both 9, so both names point at the same pay slot,
        // index 8.
        JacksOrBetterID = 9;
        TensOrBetterID = 9;
    }
    /// <summary>
    /// base.EVDrawPoker runs first. Each DrawEVList entry is then routed by the size of its
    /// DrawIndex: zero discards go to EVDraw_0 and are also stored as EVManagerBe.DrawEV_0, one to
    /// five discards go to EVDraw_12345, and any other count is left unscored.
    /// </summary>
    protected override void EVDrawPoker()
    {
        base.EVDrawPoker();
        for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
        {
            DrawEV curDrawEV = EVManagerBe.DrawEVList[i];
            if (curDrawEV.DrawIndex.Count == 0)
            {
                EVDraw_0(curDrawEV);
                EVManagerBe.DrawEV_0 = curDrawEV;
            }
            else if (curDrawEV.DrawIndex.Count == 1)
            {
                EVDraw_12345(curDrawEV);
            }
            else if (curDrawEV.DrawIndex.Count == 2)
            {
                EVDraw_12345(curDrawEV);
            }
            else if (curDrawEV.DrawIndex.Count == 3)
            {
                EVDraw_12345(curDrawEV);
            }
            else if (curDrawEV.DrawIndex.Count == 4)
            {
                EVDraw_12345(curDrawEV);
            }
            else if (curDrawEV.DrawIndex.Count == 5)
            {
                EVDraw_12345(curDrawEV);
            }
        }
        // Raised after the loop even when IsEVNeedShow made every scoring call return early, so it
        // only means each entry has been visited.
        IsEVCalculateComplete = true;
    }
    /// <summary>
    /// Scores holding all five dealt cards: the dealt hand is ranked once, the first matching slot
    /// gets a count of 1, and every other slot stays 0.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        // With EV display off, the entry is left untouched, including its AwardTypeCount list.
        if (!IsEVNeedShow)
            return;
        DrawEV drawEV = inDrawEV;
        // Appends one zero per CurMode1 pay item rather than resetting the list, so slot i lines
        // up with pay item i only if the entry's AwardTypeCount starts out empty.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            drawEV.AwardTypeCount.Add(0);
        }
        // Empties the shared working lists that EVDraw_12345 fills, so nothing from the previously
        // scored draw remains in them.
        CardAll.Clear();
        CardStatisticsAll.Clear();
        CardKeep.Clear();
        CardStatisticsKeep.Clear();
        CardDraw.Clear();
        CardStatisticsDraw.Clear();
        // The checks stop at the first hit, so a straight flush is never also counted as a flush
        // or a straight.
        if (RoyalFlush())
        {
            drawEV.AwardTypeCount[RoyalFlushID - 1] = 1;
        }
        else if (StraightFlush())
        {
            drawEV.AwardTypeCount[StraightFlushID - 1] = 1;
        }
        else if (FourOfKind())
        {
            drawEV.AwardTypeCount[2] = 1;
        }
        else if (FullHouse())
        {
            drawEV.AwardTypeCount[FullHouseID - 1] = 1;
        }
        else if (Flush())
        {
            drawEV.AwardTypeCount[FlushID - 1] = 1;
        }
        else if (Straight())
        {
            drawEV.AwardTypeCount[StraightID - 1] = 1;
        }
        else if (ThreeOfKind())
        {
            drawEV.AwardTypeCount[ThreeOfKindID - 1] = 1;
        }
        else if (TwoPair())
        {
            drawEV.AwardTypeCount[TwoPairID - 1] = 1;
        }
        else if (JacksOrBetter())
        {
            drawEV.AwardTypeCount[JacksOrBetterID - 1] = 1;
        }
        // Adds each nonzero slot's share to AwardEV, which is increased and not reset here: count
        // divided by SelectCount, times that pay item's Amount divided by CurModeId. For example,
        // count 1, SelectCount 1, Amount 800 and CurModeId 5 add 1 / 1 * (800 / 5) = 160.
        for (int i = 0; i < drawEV.AwardTypeCount.Count; i++)
        {
            if (drawEV.AwardTypeCount[i] > 0)
            {
                drawEV.AwardEV += drawEV.AwardTypeCount[i] / drawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    /// <summary>
    /// Scores one discard choice: DrawIndex lists the dealt positions to be replaced and the rest
    /// are kept. Each _EV method returns the value stored in its hand's slot, and the slots are
    /// then folded into AwardEV.
    /// </summary>
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow)
            return;
        DrawEV drawEV = inDrawEV;
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            drawEV.AwardTypeCount.Add(0);
        }
        CardAll.Clear();
        CardKeep.Clear();
        CardDraw.Clear();
        // Splits CardDeal by position. With DrawIndex {1, 3}, positions 0, 2 and 4 go to CardKeep,
        // positions 1 and 3 go to CardDraw, and CardAll receives all five.
        for (int i = 0; i < CardDeal.Count; i++)
        {
            CardAll.Add(CardDeal[i].Card);
            if (!drawEV.DrawIndex.Contains(i))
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
        // Builds 13 rank buckets, Value 1 to 13, for each of the three card lists, all starting at
        // a count of zero.
        for (int i = 0; i < 13; i++)
        {
            CardStatistics allStatistics = new CardStatistics();
            allStatistics.Value = i + 1;
            allStatistics.Count = 0;
            CardStatisticsAll.Add(allStatistics);
            CardStatistics keepStatistics = new CardStatistics();
            keepStatistics.Value = i + 1;
            keepStatistics.Count = 0;
            CardStatisticsKeep.Add(keepStatistics);
            CardStatistics drawStatistics = new CardStatistics();
            drawStatistics.Value = i + 1;
            drawStatistics.Count = 0;
            CardStatisticsDraw.Add(drawStatistics);
        }
        // Counts each card into the bucket with the same Value; a card whose Value falls outside 1
        // to 13 lands in no bucket.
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
        // Sorting happens while all 13 buckets are still present, so the removal loop below can
        // index every list from 12 down.
        CardStatisticsAll.Sort(CardStatisticsCompareByCount);
        CardStatisticsKeep.Sort(CardStatisticsCompareByCount);
        CardStatisticsDraw.Sort(CardStatisticsCompareByCount);
        // Walks from the last index down so that RemoveAt only shifts entries already visited; at
        // step i each list still has at least i + 1 entries, because earlier steps removed only
        // higher indexes.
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
        // Each _EV method runs only after the statistics above are built, and its result
        // overwrites that hand's slot; the four-of-a-kind slot again uses index 2.
        drawEV.AwardTypeCount[RoyalFlushID - 1] = RoyalFlush_EV(drawEV);
        drawEV.AwardTypeCount[StraightFlushID - 1] = StraightFlush_EV(drawEV);
        drawEV.AwardTypeCount[2] = FourOfKind_EV(drawEV);
        drawEV.AwardTypeCount[FullHouseID - 1] = FullHouse_EV(drawEV);
        drawEV.AwardTypeCount[FlushID - 1] = Flush_EV(drawEV);
        drawEV.AwardTypeCount[StraightID - 1] = Straight_EV(drawEV);
        drawEV.AwardTypeCount[ThreeOfKindID - 1] = ThreeOfKind_EV(drawEV);
        drawEV.AwardTypeCount[TwoPairID - 1] = TwoPair_EV(drawEV);
        drawEV.AwardTypeCount[JacksOrBetterID - 1] = JacksOrBetter_EV(drawEV);
        // Uses the same fold as EVDraw_0, but here a slot can hold any positive value returned by
        // its _EV method, not just 1.
        for (int i = 0; i < drawEV.AwardTypeCount.Count; i++)
        {
            if (drawEV.AwardTypeCount[i] > 0)
            {
                drawEV.AwardEV += drawEV.AwardTypeCount[i] / drawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    /// <summary>
    /// Locks the cards of the best made hand in the dealt five and starts their lock hint. Each
    /// locked card is counted in AutomaticHoldPokerCount, then the base version runs.
    /// </summary>
    protected override void AutomaticHoldPoker()
    {
        // Both guards return before Holds is cleared, so a finished or switched-off auto-hold
        // leaves everything as it was and skips the base call.
        if (IsAutomaticHoldComplete)
        {
            return;
        }
        if (!IsAutomaticHold)
        {
            return;
        }
        // Holds is emptied before any lock. If no hand matches, nothing is locked here, and the
        // base version still runs.
        Holds.Clear();
        // Hands built from all five cards (royal flush, straight flush, full house, flush,
        // straight) lock every dealt card.
        if (RoyalFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (StraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FourOfKind())
        {
            // Hands formed by matched ranks lock only the positions GetAssign returns, leaving the
            // other cards free to be drawn.
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (Flush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (Straight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (ThreeOfKind())
        {
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (TwoPair())
        {
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (JacksOrBetter())
        {
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        base.AutomaticHoldPoker();
    }
    /// <summary>
    /// Returns true as soon as one _N check passes, tried in the same order as Award, and false
    /// only when none pass.
    /// </summary>
    protected override bool CRDAward()
    {
        bool result = false;
        if (RoyalFlush_N())
        {
            result = true;
        }
        else if (StraightFlush_N())
        {
            result = true;
        }
        else if (FourOfKind_N())
        {
            result = true;
        }
        else if (FullHouse_N())
        {
            result = true;
        }
        else if (Flush_N())
        {
            result = true;
        }
        else if (Straight_N())
        {
            result = true;
        }
        else if (ThreeOfKind_N())
        {
            result = true;
        }
        else if (TwoPair_N())
        {
            result = true;
        }
        else if (JacksOrBetter_N())
        {
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Sets AwardType to the 1-based pay slot of the first matching hand and WinAmount to
    /// ChipBetBase times that slot's Amount; ChipBetBase 5 with Amount 250 gives 1250. With no
    /// match, neither field is changed here.
    /// </summary>
    protected override void Award()
    {
        if (RoyalFlush())
        {
            AwardType = 1;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Only the royal flush branch checks IsJackpot, adding UserModel.Instance.Jackpot on
            // top of the multiplied win.
            if(CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            // Achievement counters are bumped and checked for royal flush, straight flush, four of
            // a kind, full house, flush and straight; three of a kind, two pair and jacks or
            // better update none.
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (StraightFlush())
        {
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (FourOfKind())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Cards are matched to GetAssign's positions through cardBe.Index rather than the loop
            // position, and every card outside that set is explicitly marked UnAward.
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                if (posssAssign.Contains(cardBe.Index))
                {
                    cardBe.Award();
                }
                else
                {
                    cardBe.UnAward();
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
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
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
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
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
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            AchievementModel.Instance.StraightCount++;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (ThreeOfKind())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                if (posssAssign.Contains(cardBe.Index))
                {
                    cardBe.Award();
                }
                else
                {
                    cardBe.UnAward();
                }
            }
        }
        else if (TwoPair())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                if (posssAssign.Contains(cardBe.Index))
                {
                    cardBe.Award();
                }
                else
                {
                    cardBe.UnAward();
                }
            }
        }
        else if (JacksOrBetter())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> posssAssign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                if (posssAssign.Contains(cardBe.Index))
                {
                    cardBe.Award();
                }
                else
                {
                    cardBe.UnAward();
                }
            }
        }
        // Runs after the win and the card marks are set, for every outcome including no match.
        base.Award();
    }
    protected override void FixedUpdate()
    {
        base.FixedUpdate();
    }
    protected override void Update()
    {
        base.Update();
    }
}
