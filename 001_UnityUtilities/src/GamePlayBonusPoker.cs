/*
 * Plays the Bonus Poker variant on top of GamePlayBaseControllers by supplying its hand order, its
 * pay-table slot numbers and the per-hand logic for expected value, automatic holds and payouts.
 * GameIntial fixes the slot IDs, and every later step turns a hand into an index as ID - 1 into
 * ModeBonuItem and AwardTypeCount. EVDrawPoker walks each DrawEV candidate held by EVManagerBe and
 * hands it to EVDraw_0 or EVDraw_12345, which share the CardAll/CardKeep/CardDraw lists and their
 * rank statistics. AutomaticHoldPoker, CRDAward and Award each test hands from the highest rank
 * down and act on the first match before calling the base.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayBonusPoker : GamePlayBaseControllers
{

    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance and is null until
    /// then.
    /// </summary>
    public static GamePlayBonusPoker Instance;

    protected override void Awake()
    {
        base.Awake();
        // Assigned after base.Awake, so code running inside the base Awake cannot reach this
        // instance through Instance yet.
        Instance = this;
    }
    /// <summary>
    /// These lifecycle and button overrides only forward to the base and add no behaviour of their
    /// own.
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
        // Set before base.GameIntial so the base initialisation already sees this variant's value.
        WildValue = -99;
        base.GameIntial();
        // The IDs are assigned after the base call, so they replace anything the base set; each
        // one is a 1-based pay-table slot.
        RoyalFlushID = 1;
        StraightFlushID = 2;
        // Three slots, one per four-of-a-kind tier; the code below indexes them with the literals
        // 3 - 1, 4 - 1 and 5 - 1 rather than through this list.
        FourOfKindID = new List<int> { 3, 4, 5 };
        FullHouseID = 6;
        FlushID = 7;
        StraightID = 8;
        ThreeOfKindID = 9;
        TwoPairID = 10;
        JacksOrBetterID = 11;
        // Shares slot 11 with JacksOrBetterID, so any lookup through either field lands on the
        // same pay-table entry.
        TensOrBetterID = 11;
    }

    protected override void EVDrawPoker()
    {
        // The candidates are read from EVManagerBe.DrawEVList after the base call; DrawIndex holds
        // the dealt positions that a candidate replaces.
        base.EVDrawPoker();
        {
            for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
            {
                DrawEV inDrawEV = EVManagerBe.DrawEVList[i];
                // A candidate with nothing to draw stands pat; it is scored and also stored as
                // DrawEV_0.
                if (inDrawEV.DrawIndex.Count == 0)
                {
                    EVDraw_0(inDrawEV);
                    EVManagerBe.DrawEV_0 = inDrawEV;
                }
                else
                {
                    // Draw counts 1 through 5 all take the same path; a DrawIndex with more than 5
                    // entries is not scored.
                    if (inDrawEV.DrawIndex.Count == 1) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 2) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 3) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 4) { EVDraw_12345(inDrawEV); }
                    else if (inDrawEV.DrawIndex.Count == 5) { EVDraw_12345(inDrawEV); }
                }
            }
        }
        // Set even when IsEVNeedShow is false, because the helpers return early but this loop
        // still completes.
        IsEVCalculateComplete = true;
    }
    /// <summary>
    /// Scores the stand-pat option: the dealt hand is classified once, and only its best rank gets
    /// a count of 1.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow) { return; }
        DrawEV drawEV = inDrawEV;
        // Appends one zero per CurMode1 pay-table entry, so every slot index used below exists
        // before it is written.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            drawEV.AwardTypeCount.Add(0);
        }
        // Empties the shared card and statistics lists that EVDraw_12345 fills, so no data from a
        // previous candidate stays in them.
        CardAll.Clear(); CardStatisticsAll.Clear();
        CardKeep.Clear(); CardStatisticsKeep.Clear();
        CardDraw.Clear(); CardStatisticsDraw.Clear();
        // Tested from highest to lowest rank, so a hand that passes several tests is counted only
        // at the first one.
        if (RoyalFlush())
        {
            drawEV.AwardTypeCount[RoyalFlushID - 1] = 1;
        }
        else if (StraightFlush())
        {
            drawEV.AwardTypeCount[StraightFlushID - 1] = 1;
        }
        else if (FourOfKindA())
        {
            // The literals 3, 4 and 5 match the three entries of FourOfKindID.
            drawEV.AwardTypeCount[3 - 1] = 1;
        }
        else if (FourOfKind234())
        {
            drawEV.AwardTypeCount[4 - 1] = 1;
        }
        else if (FourOfKind5ToK())
        {
            drawEV.AwardTypeCount[5 - 1] = 1;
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
        {
            // Only nonzero slots contribute, so ranks the hand did not make add nothing.
            for (int i = 0; i < drawEV.AwardTypeCount.Count; i++)
            {
                if (drawEV.AwardTypeCount[i] > 0)
                {
                    // Each slot adds (count / SelectCount) * (Amount / CurModeId); for example
                    // count 1, SelectCount 1, Amount 250 and CurModeId 1 add 250. Amounts come
                    // from CurMode, while the slot count came from CurMode1.
                    drawEV.AwardEV += (drawEV.AwardTypeCount[i] / drawEV.SelectCount) * (CurMode.ModeBonuItem[i].Amount / CurModeId);
                }
            }
        }
    }
    /// <summary>
    /// Scores a candidate that replaces 1 to 5 cards by splitting the deal into kept and drawn
    /// cards, counting ranks in each group and asking one *_EV helper per pay-table slot for its
    /// value.
    /// </summary>
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow) { return; }
        DrawEV drawEV = inDrawEV;
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            drawEV.AwardTypeCount.Add(0);
        }
        // The card lists are rebuilt from CardDeal for every candidate, so they describe only this
        // candidate's split.
        CardAll.Clear(); CardKeep.Clear(); CardDraw.Clear();
        for (int i = 0; i < CardDeal.Count; i++)
        {
            CardAll.Add(CardDeal[i].Card); // All
            // A position listed in DrawIndex goes to CardDraw and every other position to
            // CardKeep; e.g. DrawIndex {0, 4} keeps positions 1, 2 and 3 and draws 0 and 4.
            if (!drawEV.DrawIndex.Contains(i)) { CardKeep.Add(CardDeal[i].Card); } // Keep
            else { CardDraw.Add(CardDeal[i].Card); } // Draw
        }
        CardStatisticsAll.Clear(); CardStatisticsKeep.Clear(); CardStatisticsDraw.Clear();
        // Builds 13 zeroed buckets per list with Value 1 to 13, one per rank.
        for (int i = 0; i < 13; i++)
        {
            CardStatistics tempCardStatistics = new CardStatistics();
            tempCardStatistics.Value = i + 1;
            tempCardStatistics.Count = 0;
            CardStatisticsAll.Add(tempCardStatistics);
            CardStatistics tempCardStatickeep = new CardStatistics();
            tempCardStatickeep.Value = i + 1;
            tempCardStatickeep.Count = 0;
            CardStatisticsKeep.Add(tempCardStatickeep);
            CardStatistics tempCardStatcdraw = new CardStatistics();
            tempCardStatcdraw.Value = i + 1;
            tempCardStatcdraw.Count = 0;
            CardStatisticsDraw.Add(tempCardStatcdraw);
        }
        // Counts the cards of each rank in each list; a card whose Value falls outside 1 to 13
        // lands in no bucket.
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < CardAll.Count; j++)
            {
                if (CardStatisticsAll[i].Value == CardAll[j].Value) { CardStatisticsAll[i].Count++; }
            }
            for (int j = 0; j < CardKeep.Count; j++)
            {
                if (CardStatisticsKeep[i].Value == CardKeep[j].Value) { CardStatisticsKeep[i].Count++; }
            }
            for (int j = 0; j < CardDraw.Count; j++)
            {
                if (CardStatisticsDraw[i].Value == CardDraw[j].Value) { CardStatisticsDraw[i].Count++; }
            }
        }
        // Ordered by the CardStatisticsCompareByCount comparer before the empty buckets are
        // removed.
        CardStatisticsAll.Sort(CardStatisticsCompareByCount);
        CardStatisticsKeep.Sort(CardStatisticsCompareByCount);
        CardStatisticsDraw.Sort(CardStatisticsCompareByCount);
        // Walks downward from 12 so each RemoveAt cannot shift an entry not yet visited; all three
        // lists start with 13 entries, so index i stays valid in each. Afterwards a list holds
        // only ranks present, e.g. keeping K, K, 7 leaves two entries in CardStatisticsKeep.
        for (int i = 13 - 1; i >= 0; i--)
        {
            if (CardStatisticsAll[i].Count == 0) { CardStatisticsAll.RemoveAt(i); }
            if (CardStatisticsKeep[i].Count == 0) { CardStatisticsKeep.RemoveAt(i); }
            if (CardStatisticsDraw[i].Count == 0) { CardStatisticsDraw.RemoveAt(i); }
        }
        // Every slot is filled from its own helper, unlike EVDraw_0 where only the best-ranked
        // slot is set.
        drawEV.AwardTypeCount[RoyalFlushID - 1] = RoyalFlush_EV(drawEV);
        drawEV.AwardTypeCount[StraightFlushID - 1] = StraightFlush_EV(drawEV);
        drawEV.AwardTypeCount[3 - 1] = FourOfKindA_EV(drawEV);
        drawEV.AwardTypeCount[4 - 1] = FourOfKind234_EV(drawEV);
        drawEV.AwardTypeCount[5 - 1] = FourOfKind5ToK_EV(drawEV);
        drawEV.AwardTypeCount[FullHouseID - 1] = FullHouse_EV(drawEV);
        drawEV.AwardTypeCount[FlushID - 1] = Flush_EV(drawEV);
        drawEV.AwardTypeCount[StraightID - 1] = Straight_EV(drawEV);
        drawEV.AwardTypeCount[ThreeOfKindID - 1] = ThreeOfKind_EV(drawEV);
        drawEV.AwardTypeCount[TwoPairID - 1] = TwoPair_EV(drawEV);
        drawEV.AwardTypeCount[JacksOrBetterID - 1] = JacksOrBetter_EV(drawEV);
        {
            // The same accumulation as in EVDraw_0, applied to the helper results.
            for (int i = 0; i < drawEV.AwardTypeCount.Count; i++)
            {
                if (drawEV.AwardTypeCount[i] > 0)
                {
                    drawEV.AwardEV += (drawEV.AwardTypeCount[i] / drawEV.SelectCount) * (CurMode.ModeBonuItem[i].Amount / CurModeId);
                }
            }
        }
    }


    protected override void AutomaticHoldPoker()
    {
        // Returns at once when holding already ran or automatic holding is off.
        if (IsAutomaticHoldComplete) { return; }
        if (!IsAutomaticHold) { return; }
        // Previous holds are cleared before any card is locked.
        Holds.Clear();
        // Five-card hands (royal flush, straight flush, full house, flush, straight) lock every
        // dealt card; the ranked groups lock only the positions from GetAssign.
        if (RoyalFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                // Counts each card locked here, one per card.
                AutomaticHoldPokerCount++;
            }
            // Achievement counters are raised here, when holding the dealt hand, for royal flush,
            // straight flush, the four-of-a-kind tiers, full house, flush and straight; three of a
            // kind, two pair and jacks or better raise none.
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (StraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (FourOfKindA())
        {
            // GetAssign yields positions into CardDeal, which select the cards to lock.
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe card = CardDeal[assign[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKind234())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe card = CardDeal[assign[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKind5ToK())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe card = CardDeal[assign[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.FullHouseCount++;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (Flush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.FlushCount++;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (Straight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
            AchievementModel.Instance.StraightCount++;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (ThreeOfKind())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe card = CardDeal[assign[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (TwoPair())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe card = CardDeal[assign[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (JacksOrBetter())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe card = CardDeal[assign[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        // Runs after the locks, and also when no hand matched and nothing was locked.
        base.AutomaticHoldPoker();
    }


    /// <summary>
    /// Reports whether any _N hand test matches; since any match yields true, the order of the
    /// tests does not change the result.
    /// </summary>
    protected override bool CRDAward()
    {
        bool isAward = false;
        if (RoyalFlush_N()) { isAward = true; }
        else if (StraightFlush_N()) { isAward = true; }
        else if (FourOfKindA_N()) { isAward = true; }
        else if (FourOfKind234_N()) { isAward = true; }
        else if (FourOfKind5ToK_N()) { isAward = true; }
        else if (FullHouse_N()) { isAward = true; }
        else if (Flush_N()) { isAward = true; }
        else if (Straight_N()) { isAward = true; }
        else if (ThreeOfKind_N()) { isAward = true; }
        else if (TwoPair_N()) { isAward = true; }
        else if (JacksOrBetter_N()) { isAward = true; }
        return isAward;
    }
    /// <summary>
    /// Picks the first matching hand from the top down, sets AwardType 1 to 11 and pays ChipBetBase
    /// times the Amount of slot AwardType - 1; e.g. ChipBetBase 5 and Amount 800 give 4000.
    /// </summary>
    protected override void Award()
    {
        if (RoyalFlush())
        {
            AwardType = 1;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Only the royal flush branch checks IsJackpot and adds the user's jackpot on top of
            // the table payout.
            if (CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (StraightFlush())
        {
            AwardType = 2;
            WinAmount = (InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount);
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (FourOfKindA())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Ranked groups highlight only the assigned positions, matched against card.Index, and
            // mark the rest with UnAward.
            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        else if (FourOfKind234())
        {
            AwardType = 4;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        else if (FourOfKind5ToK())
        {
            AwardType = 5;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        else if (FullHouse())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (Flush())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (Straight())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
        }
        else if (ThreeOfKind())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        else if (TwoPair())
        {
            AwardType = 10;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (assign.Contains(card.Index)) { card.Award(); }
                else { card.UnAward(); }
            }
        }
        else if (JacksOrBetter())
        {
            AwardType = 11;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> assign = GetAssign();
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
