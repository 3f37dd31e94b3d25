/*
 * Scores a five-card draw poker game against a thirteen-slot pay table, where the four-of-a-kind
 * award is split over five slots. GameIntial assigns 1-based pay-table IDs to hand categories, and
 * every other method turns an ID into a ModeBonuItem or AwardTypeCount slot by subtracting one.
 * After a deal, EVDrawPoker walks the DrawEV list and sends each entry either to EVDraw_0 (no card
 * indices to draw, so the hand is scored as dealt) or to EVDraw_12345 (one to five indices drawn,
 * so per-category results are gathered for the kept and drawn split). Both add their weighted
 * results into AwardEV. AutomaticHoldPoker locks the cards of the best made hand and bumps
 * achievement counters. CRDAward reports whether any _N predicate matches, and Award sets
 * AwardType, WinAmount and card highlights from the first matching category before handing off to
 * the base, which supplies the predicates, GetAssign and the shared card lists.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System;

public class GamePlayDoubleDoubleBonus : GamePlayBaseControllers
{

    /// <summary>
    /// Static handle to the controller, set in Awake; if more than one instance awakes, the last
    /// one to do so is the one held here.
    /// </summary>
    public static GamePlayDoubleDoubleBonus Instance;

    protected override void Awake()
    {
        base.Awake();
        // Assigned after base.Awake() returns, so Instance is still unset while the base Awake
        // runs.
        Instance = this;
       
    }

    protected override void Start()
    {
        base.Start();
    }
    

    /// <summary>
    /// This override and the other UI and lifecycle overrides below only forward to the base class
    /// and add no behaviour of their own.
    /// </summary>
    public override void OnView() {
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
        // Set before base.GameIntial() so that anything the base setup reads from WildValue
        // already sees this value.
        WildValue = -99;

        base.GameIntial();

        // IDs are 1-based pay-table positions. Slot index = ID - 1 is used for both
        // CurMode.ModeBonuItem and DrawEV.AwardTypeCount, so these numbers must match the order of
        // the mode's bonus items.
        RoyalFlushID = 1;
        StraightFlushID = 2;
        // The five four-of-a-kind categories take IDs 3 to 7, which is why the hand checks
        // elsewhere write slots 2 to 6 directly instead of going through this list.
        FourOfKindID = new List<int>();
        FourOfKindID.Add(3);
        FourOfKindID.Add(4);
        FourOfKindID.Add(5);
        FourOfKindID.Add(6);
        FourOfKindID.Add(7);
        FullHouseID = 8;
        FlushID = 9;
        StraightID = 10;
        ThreeOfKindID = 11;
        TwoPairID = 12;
        // JacksOrBetterID and TensOrBetterID both resolve to slot 13, the last of the thirteen
        // slots.
        JacksOrBetterID = 13;
        TensOrBetterID = 13;
    }

    protected override void EVDrawPoker()
    {
        
        // The base call runs first. The loop below then fills each DrawEV it finds in
        // EVManagerBe.DrawEVList.
        base.EVDrawPoker();

        for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
        {
            DrawEV drawEV = EVManagerBe.DrawEVList[i];

            // The branch is chosen by how many card indices are marked for drawing. With zero
            // indices, the hand is scored once as dealt, and that entry is also kept as
            // EVManagerBe.DrawEV_0. With 1 to 5 indices, the hand goes through the kept/drawn
            // split. Any other count leaves the entry untouched.
            if (drawEV.DrawIndex.Count == 0)
            {
                EVDraw_0(drawEV);
                EVManagerBe.DrawEV_0 = drawEV;
            }
            else if (drawEV.DrawIndex.Count == 1)
            {
                EVDraw_12345(drawEV);
            }
            else if (drawEV.DrawIndex.Count == 2)
            {
                EVDraw_12345(drawEV);
            }
            else if (drawEV.DrawIndex.Count == 3)
            {
                EVDraw_12345(drawEV);
            }
            else if (drawEV.DrawIndex.Count == 4)
            {
                EVDraw_12345(drawEV);
            }
            else if (drawEV.DrawIndex.Count == 5)
            {
                EVDraw_12345(drawEV);
            }
        }

        // Set even when IsEVNeedShow is false, because the EVDraw methods then return at once
        // without filling anything.
        IsEVCalculateComplete = true;
    }
 
    /// <summary>
    /// Scores the dealt hand with no draw. At most one AwardTypeCount slot is set to 1: the first
    /// category in the priority chain that matches. That single hit is then converted into AwardEV.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow)
        {
            return;
        }

        DrawEV TempDrawEV = inDrawEV;

        // One zero is appended per bonus item of CurMode1, so AwardTypeCount has a slot for every
        // pay-table position before any index is written.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            TempDrawEV.AwardTypeCount.Add(0);
        }

        // These shared lists may still hold the kept/drawn split that EVDraw_12345 built for an
        // earlier DrawEV in the same loop, so they are emptied here.
        CardAll.Clear();
        CardStatisticsAll.Clear();

        CardKeep.Clear();
        CardStatisticsKeep.Clear();

        CardDraw.Clear();
        CardStatisticsDraw.Clear();
        
        
        // The else-if order runs from the highest-paying category down to the lowest. A royal
        // flush also satisfies the straight-flush and flush checks, and only the first match may
        // count.
        if (RoyalFlush())
        {
            TempDrawEV.AwardTypeCount[RoyalFlushID - 1] = 1;
        }
        else if (StraightFlush())
        {
            TempDrawEV.AwardTypeCount[StraightFlushID - 1] = 1;
        }
        else if (FourOfKindAand2To4())
        {
            // Slots 2 to 6 are the four-of-a-kind IDs 3 to 7 minus one.
            TempDrawEV.AwardTypeCount[2] = 1;
        }
        else if (FourOfKind2To4andATo4())
        {
            TempDrawEV.AwardTypeCount[3] = 1;
        }
        else if (FourOfKindAand5ToK())
        {
            TempDrawEV.AwardTypeCount[4] = 1;
        }
        else if (FourOfKind2To4and5ToK())
        {
            TempDrawEV.AwardTypeCount[5] = 1;
        }
        else if (FourOfKind5ToK())
        {
            TempDrawEV.AwardTypeCount[6] = 1;
        }
        else if (FullHouse())
        {
            TempDrawEV.AwardTypeCount[FullHouseID - 1] = 1;
        }
        else if (Flush())
        {
            TempDrawEV.AwardTypeCount[FlushID - 1] = 1;
        }
        else if (Straight())
        {
            TempDrawEV.AwardTypeCount[StraightID - 1] = 1;
        }
        else if (ThreeOfKind())
        {
            TempDrawEV.AwardTypeCount[ThreeOfKindID - 1] = 1;
        }
        else if (TwoPair())
        {
            TempDrawEV.AwardTypeCount[TwoPairID - 1] = 1;
        }
        else if (JacksOrBetter())
        {
            TempDrawEV.AwardTypeCount[JacksOrBetterID - 1] = 1;
        }
        
        // Each non-zero slot adds count / SelectCount * (Amount / CurModeId). For example, slot
        // value 1, SelectCount 1, Amount 50 and CurModeId 5 add 1 / 1 * (50 / 5) = 10 to AwardEV.
        for (int i = 0; i < TempDrawEV.AwardTypeCount.Count; i++)
        {
            if (TempDrawEV.AwardTypeCount[i] > 0)
            {
                TempDrawEV.AwardEV += TempDrawEV.AwardTypeCount[i] / TempDrawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }

    /// <summary>
    /// Handles a DrawEV that draws 1 to 5 cards. It splits the dealt hand into kept and drawn cards
    /// and builds rank-count tables for the whole hand, the kept cards and the drawn cards. It then
    /// asks each category's _EV method for a value, stores it in that category's slot, and folds
    /// every slot into AwardEV.
    /// </summary>
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow)
        {
            return;
        }

        DrawEV TempDrawEV = inDrawEV;

        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            TempDrawEV.AwardTypeCount.Add(0);
        }

        CardAll.Clear();
        CardKeep.Clear();
        CardDraw.Clear();

        // A card goes into CardDraw when its position in CardDeal is listed in DrawIndex, and into
        // CardKeep otherwise. CardAll always receives all of them.
        for (int i = 0; i < CardDeal.Count; i++)
        {
            CardAll.Add(CardDeal[i].Card);

            if (!TempDrawEV.DrawIndex.Contains(i))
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

        // Three fresh tables of 13 entries are built, one entry per Value from 1 to 13, all
        // starting at count 0. New CardStatistics objects are created for each list so the three
        // tables never share an entry.
        for (int i = 0; i < 13; i++)
        {
            CardStatistics TempStatistics = new CardStatistics();
            TempStatistics.Value = i + 1;
            TempStatistics.Count = 0;
            CardStatisticsAll.Add(TempStatistics);

            TempStatistics = new CardStatistics();
            TempStatistics.Value = i + 1;
            TempStatistics.Count = 0;
            CardStatisticsKeep.Add(TempStatistics);

            TempStatistics = new CardStatistics();
            TempStatistics.Value = i + 1;
            TempStatistics.Count = 0;
            CardStatisticsDraw.Add(TempStatistics);
        }

        // Counts are taken by matching card Value. For example, values 13,13,5,7,9 with DrawIndex
        // {3,4} give All {13:2, 5:1, 7:1, 9:1}, Keep {13:2, 5:1} and Draw {7:1, 9:1}.
        for (int i = 0; i < 13; i++)
        {
            for (int j = 0; j < CardAll.Count; j++)
            {
                if (CardStatisticsAll[i].Value == CardAll[j].Value)
                {
                    CardStatisticsAll[i].Count += 1;
                }
            }
            for (int j = 0; j < CardKeep.Count; j++)
            {
                if (CardStatisticsKeep[i].Value == CardKeep[j].Value)
                {
                    CardStatisticsKeep[i].Count += 1;
                }
            }
            for (int j = 0; j < CardDraw.Count; j++)
            {
                if (CardStatisticsDraw[i].Value == CardDraw[j].Value)
                {
                    CardStatisticsDraw[i].Count += 1;
                }
            }
        }
        // The three tables are ordered with CardStatisticsCompareByCount before the zero-count
        // entries are dropped.
        CardStatisticsAll.Sort(CardStatisticsCompareByCount);
        CardStatisticsKeep.Sort(CardStatisticsCompareByCount);
        CardStatisticsDraw.Sort(CardStatisticsCompareByCount);

        // Walking from index 12 down to 0 lets RemoveAt(i) shift only entries already checked, so
        // every index still to be visited stays valid whatever the sort order. After the loop,
        // each table holds only the values present; in the example above, All keeps 4 entries and
        // Keep and Draw keep 2 each.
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

        // The tables above are shared fields. They are filled before these _EV calls so that they
        // hold this DrawEV's split while the calls run. Unlike EVDraw_0, every category's slot is
        // written here, not just the first match.
        TempDrawEV.AwardTypeCount[RoyalFlushID - 1] = RoyalFlush_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[StraightFlushID - 1] = StraightFlush_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[2] = FourOfKindAand2To4_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[3] = FourOfKind2To4andATo4_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[4] = FourOfKindAand5ToK_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[5] = FourOfKind2To4and5ToK_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[6] = FourOfKind5ToK_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[FullHouseID - 1] = FullHouse_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[FlushID - 1] = Flush_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[StraightID - 1] = Straight_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[ThreeOfKindID - 1] = ThreeOfKind_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[TwoPairID - 1] = TwoPair_EV(TempDrawEV);

        TempDrawEV.AwardTypeCount[JacksOrBetterID - 1] = JacksOrBetter_EV(TempDrawEV);
        

        // The same weighting as in EVDraw_0, but several slots can now be non-zero, so AwardEV
        // becomes a sum across categories.
        for (int i = 0; i < TempDrawEV.AwardTypeCount.Count; i++)
        {
            if (TempDrawEV.AwardTypeCount[i] > 0)
            {
                TempDrawEV.AwardEV += TempDrawEV.AwardTypeCount[i] / TempDrawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }

    /// <summary>
    /// Auto-hold runs only while IsAutomaticHold is on and IsAutomaticHoldComplete is still false.
    /// Nothing in this method sets IsAutomaticHoldComplete.
    /// </summary>
    protected override void AutomaticHoldPoker()
    {
        if (IsAutomaticHoldComplete)
        {
            return;
        }
        if (!IsAutomaticHold)
        {
            return;
        }

        // Holds is cleared before any new lock, and base.AutomaticHoldPoker() runs only after the
        // locks below.
        Holds.Clear();

        // For hands where all five cards score (royal flush, straight flush, full house, flush,
        // straight), every dealt card is locked. For four of a kind, three of a kind, two pair and
        // jacks or better, only the positions returned by GetAssign are locked.
        if (RoyalFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                // The counter rises once for each card locked, so after a full-hand hold it has
                // grown by CardDeal.Count.
                AutomaticHoldPokerCount++;
            }

            // Achievement counters are bumped only for straight and above. The three-of-a-kind,
            // two-pair and jacks-or-better branches lock cards but record no achievement.
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (StraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (FourOfKindAand2To4())
        {
            // GetAssign returns positions in CardDeal, which are used directly as list indices
            // here.
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            // All five four-of-a-kind branches feed the same FourKindCount achievement, whichever
            // rank split matched.
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKind2To4andATo4())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKindAand5ToK())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKind2To4and5ToK())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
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
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            AchievementModel.Instance.FullHouseCount++;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (Flush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }

            AchievementModel.Instance.FlushCount++;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (Straight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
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
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (TwoPair())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (JacksOrBetter())
        {
            List<int> assign = GetAssign();
            for (int i = 0; i < assign.Count; i++)
            {
                CardBe TempCardBe = CardDeal[assign[i]];
                TempCardBe.Lock(true);
                TempCardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }

        base.AutomaticHoldPoker();
    }

    /// <summary>
    /// Returns true as soon as any _N predicate matches. The else-if chain stops at the first hit,
    /// so later predicates are not evaluated, but the order does not change the boolean result.
    /// </summary>
    protected override bool CRDAward()
    {
        bool isAward = false;

        if (RoyalFlush_N())
        {
            isAward = true;
        }
        else if (StraightFlush_N())
        {
            isAward = true;
        }
        else if (FourOfKindAandATo4_N())
        {
            isAward = true;
        }
        else if (FourOfKind2To4AndATo4_N())
        {
            isAward = true;
        }
        else if (FourOfKindAand5ToK_N())
        {
            isAward = true;
        }
        else if (FourOfKind2To4And5ToK_N())
        {
            isAward = true;
        }
        else if (FourOfKind5ToK_N())
        {
            isAward = true;
        }
        else if (FullHouse_N())
        {
            isAward = true;
        }
        else if (Flush_N())
        {
            isAward = true;
        }
        else if (Straight_N())
        {
            isAward = true;
        }
        else if (ThreeOfKind_N())
        {
            isAward = true;
        }
        else if (TwoPair_N())
        {
            isAward = true;
        }
        else if (JacksOrBetter_N())
        {
            isAward = true;
        }

        return isAward;
    }

    /// <summary>
    /// Takes the first category that matches, in the same priority order as the EV chain. It then
    /// sets AwardType to that category's 1-based ID and computes WinAmount before base.Award()
    /// runs. When no category matches, AwardType and WinAmount are left as they were.
    /// </summary>
    protected override void Award()
    {
        if (RoyalFlush())
        {
            AwardType = 1;
            // The win is the base chip bet times the slot's Amount. For example, ChipBetBase 5 and
            // Amount 50 give WinAmount 250.
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // The jackpot is added only in this royal-flush branch, and only when the pay-table
            // item is flagged IsJackpot. Other categories never add it here, even if their items
            // are flagged.
            if (CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            // In full-hand categories every card is highlighted and none is given UnAward.
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Award();
            }
        }
        else if (StraightFlush())
        {
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Award();
            }
        }
        else if (FourOfKindAand2To4())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            // In partial categories each card is matched by its own Index against GetAssign, not
            // by its loop position. Assigned cards get Award() and every other card gets
            // UnAward().
            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (FourOfKind2To4andATo4())
        {
            AwardType = 4;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (FourOfKindAand5ToK())
        {
            AwardType = 5;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (FourOfKind2To4and5ToK())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (FourOfKind5ToK())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (FullHouse())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Award();
            }
        }
        else if (Flush())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Award();
            }
        }
        else if (Straight())
        {
            AwardType = 10;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                TempCardBe.Award();
            }
        }
        else if (ThreeOfKind())
        {
            AwardType = 11;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (TwoPair())
        {
            AwardType = 12;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }
        else if (JacksOrBetter())
        {
            AwardType = 13;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> assign = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe TempCardBe = CardDeal[i];
                if (assign.Contains(TempCardBe.Index))
                {
                    TempCardBe.Award();
                }
                else
                {
                    TempCardBe.UnAward();
                }
            }
        }

        // The base Award runs after AwardType, WinAmount and the card highlights are set, so it
        // sees this round's result.
        base.Award();
    }
    /// <summary>
    /// Only forwards to the base. Whatever the base does each fixed step runs unchanged, and Update
    /// below does the same.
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
