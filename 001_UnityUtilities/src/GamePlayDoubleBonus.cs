/*
 * Scores five-card draw poker hands for a pay table whose four-of-a-kind payout is split into
 * three separate entries. GameIntial fixes the pay-table slot numbers, which then serve as 1-based
 * indexes into both the per-draw award tallies and CurMode.ModeBonuItem. EVDrawPoker walks every
 * candidate draw. It sends the stand-pat draw to EVDraw_0 and draws of one to five cards to
 * EVDraw_12345, which fill shared card lists and rank counts before the *_EV helpers run.
 * AutomaticHoldPoker, CRDAward and Award test hand categories in the same order, from royal flush
 * down to jacks or better, and act on the first match only.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Game controller variant that overrides the base controller's hooks with its own pay-table
/// numbering, hold choices, payout and expected-value tallies.
/// </summary>
public class GamePlayDoubleBonus : GamePlayBaseControllers
{
    /// <summary>
    /// Set from Awake, so it points at whichever instance ran Awake most recently and is null
    /// before any has.
    /// </summary>
    public static GamePlayDoubleBonus Instance;

    protected override void Awake()
    {
        base.Awake();

        // Assigned after base.Awake so the base setup has already run when other code reaches this
        // instance through the static field.
        Instance = this;
    }


    // Use this for initialization
    protected override void Start()
    {
        base.Start();

    }

    /// <summary>
    /// OnView, OnFocus, OnBackKeyPressed and the two button handlers only forward to the base class
    /// and add no behaviour of their own.
    /// </summary>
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
        // Set before base.GameIntial so the base initialisation already sees this value.
        WildValue = -99;

        base.GameIntial();

        // The slot numbers are assigned after the base call, so they replace anything the base
        // sets. Each is 1-based: slot n is read from AwardTypeCount[n - 1] and ModeBonuItem[n -
        // 1].
        RoyalFlushID = 1;
        StraightFlushID = 2;
        // Four of a kind takes three slots; element 0 is the aces case, element 1 the 2/3/4 case
        // and element 2 the 5-to-K case, matching the FourOfKind* checks that use them.
        FourOfKindID = new List<int>() { 3, 4, 5 };
        FullHouseID = 6;
        FlushID = 7;
        StraightID = 8;
        ThreeOfKindID = 9;
        TwoPairID = 10;
        JacksOrBetterID = 11;
        // Shares slot 11 with JacksOrBetterID, so either name addresses the same tally and pay
        // entry.
        TensOrBetterID = 11;
    }

    protected override void EVDrawPoker()
    {
        base.EVDrawPoker();

        // Each DrawEV is routed by how many positions it draws. A count of 0 is the
        // keep-everything case; counts 1 to 5 share one routine; any other count is skipped and
        // its AwardEV is left untouched.
        for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
        {
            DrawEV drawEV = EVManagerBe.DrawEVList[i];
            if (drawEV.DrawIndex.Count == 0)
            {
                EVDraw_0(drawEV);
                // Keeps a reference to the stand-pat entry on the manager so it can be reached
                // without searching the list again.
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

        // Set even when IsEVNeedShow is false and both routines returned without tallying, so the
        // flag only means the loop has finished.
        IsEVCalculateComplete = true;
    }
    /// <summary>
    /// Handles a draw that replaces no cards, so at most one category can pay. The routine scores
    /// the dealt hand as it stands and records a 1 in the first matching slot.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        // Skips all work, including growing AwardTypeCount, when expected values are not being
        // shown.
        if (!IsEVNeedShow) return;

        DrawEV cardDrawEV = inDrawEV;

        // Appends one zero per pay-table entry, so the later slot writes at index ID - 1 need at
        // least 11 entries. The list is sized from CurMode1, while payouts are read from CurMode.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            cardDrawEV.AwardTypeCount.Add(0);
        }
        // The shared working lists are emptied here, so the hand checks below do not see cards
        // left over from a previous draw's EVDraw_12345 call.
        CardAll.Clear();
        CardStatisticsAll.Clear();
        CardKeep.Clear();
        CardStatisticsKeep.Clear();
        CardDraw.Clear();
        CardStatisticsDraw.Clear();

        // The order matters: a royal flush also satisfies the straight flush and flush tests, so
        // only the first true branch may set its slot.
        if (RoyalFlush())
        {
            cardDrawEV.AwardTypeCount[RoyalFlushID - 1] = 1;
        }
        else if (StraightFlush())
        {
            cardDrawEV.AwardTypeCount[StraightFlushID - 1] = 1;
        }
        else if (FourOfKindA())//A 1111
        {
            cardDrawEV.AwardTypeCount[FourOfKindID[0] - 1] = 1;
        }
        else if (FourOfKind234())// 2 3 4 different)
        {
            cardDrawEV.AwardTypeCount[FourOfKindID[1] - 1] = 1;
        }
        else if (FourOfKind5ToK())// 5 -K different
        {
            cardDrawEV.AwardTypeCount[FourOfKindID[2]-1] = 1;
        }
        else if (FullHouse())
        {
            cardDrawEV.AwardTypeCount[FullHouseID - 1] = 1;
        }
        else if (Flush())
        {
            cardDrawEV.AwardTypeCount[FlushID-1] = 1;
        }
        else if (Straight())
        {
            cardDrawEV.AwardTypeCount[StraightID - 1] = 1;
        }
        else if (ThreeOfKind())
        {
            cardDrawEV.AwardTypeCount[ThreeOfKindID-1] = 1;
        }
        else if (TwoPair())
        {
            cardDrawEV.AwardTypeCount[TwoPairID-1] = 1;
        }
        else if (JacksOrBetter())
        {
            cardDrawEV.AwardTypeCount[JacksOrBetterID - 1] = 1;
        }

        // Adds each non-zero slot's contribution: count / SelectCount times the slot's pay amount
        // divided by CurModeId. For example, a full house with count 1, SelectCount 1, Amount 9
        // and CurModeId 1 adds 9 to AwardEV.
        for (int i = 0; i < cardDrawEV.AwardTypeCount.Count; i++)
        {
            if (cardDrawEV.AwardTypeCount[i] > 0)
            {
                cardDrawEV.AwardEV += cardDrawEV.AwardTypeCount[i] / cardDrawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    /// <summary>
    /// Handles draws of one to five cards. It splits the dealt hand into kept and drawn cards,
    /// builds per-rank counts for each group and lets each *_EV helper return a tally for its slot.
    /// </summary>
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow) return;

        DrawEV cardDrawEV = inDrawEV;

        // As in EVDraw_0, zeros are appended rather than reset, and the slots indexed below must
        // already exist.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            cardDrawEV.AwardTypeCount.Add(0);
        }
        CardAll.Clear();
        CardKeep.Clear();
        CardDraw.Clear();
        // A position is drawn if DrawIndex lists it, otherwise kept. For example, DrawIndex {0, 2}
        // on five dealt cards puts positions 1, 3 and 4 in CardKeep, positions 0 and 2 in
        // CardDraw, and all five in CardAll.
        for (int i = 0; i < CardDeal.Count; i++)
        {
            CardAll.Add(CardDeal[i].Card);
            if (cardDrawEV.DrawIndex.Contains(i) == false)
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
        // Creates one counter per rank value 1 to 13 in each of the three lists. A card whose
        // Value falls outside 1 to 13 is therefore never counted.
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

        // Sorted by CardStatisticsCompareByCount before the empty ranks are dropped. The *_EV
        // helpers then read these lists in that order.
        CardStatisticsAll.Sort(CardStatisticsCompareByCount);
        CardStatisticsKeep.Sort(CardStatisticsCompareByCount);
        CardStatisticsDraw.Sort(CardStatisticsCompareByCount);
        // Walks backwards from 12 so a RemoveAt in any list never shifts an entry not yet visited.
        // All three lists still hold exactly 13 entries at the start, so index i is valid in each.
        // For example, kept cards valued 13, 13 and 5 leave CardStatisticsKeep with two entries,
        // 13 with count 2 and 5 with count 1.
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

        // Unlike EVDraw_0, every slot is written here, since several categories can occur across
        // the possible replacement cards.
        cardDrawEV.AwardTypeCount[RoyalFlushID - 1] = RoyalFlush_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[StraightFlushID - 1] = StraightFlush_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[FourOfKindID[0] - 1] = FourOfKindA_EV(cardDrawEV);//A 1111      
        cardDrawEV.AwardTypeCount[FourOfKindID[1] - 1] = FourOfKind234_EV(cardDrawEV);// 2 3 4        
        cardDrawEV.AwardTypeCount[FourOfKindID[2] - 1] = FourOfKind5ToK_EV(cardDrawEV);//5 -K  different
        cardDrawEV.AwardTypeCount[FullHouseID - 1] = FullHouse_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[FlushID - 1] = Flush_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[StraightID - 1] = Straight_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[ThreeOfKindID - 1] = ThreeOfKind_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[TwoPairID - 1] = TwoPair_EV(cardDrawEV);
        cardDrawEV.AwardTypeCount[JacksOrBetterID - 1] = JacksOrBetter_EV(cardDrawEV);

        // Same weighting as in EVDraw_0: each tally is divided by SelectCount and scaled by the
        // slot's amount over CurModeId.
        for (int i = 0; i < cardDrawEV.AwardTypeCount.Count; i++)
        {
            if (cardDrawEV.AwardTypeCount[i] > 0)
            {
                cardDrawEV.AwardEV += cardDrawEV.AwardTypeCount[i] / cardDrawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    /// <summary>
    /// Locks the cards worth keeping for the best made hand, once per deal and only when automatic
    /// holding is on.
    /// </summary>
    protected override void AutomaticHoldPoker()
    {
        if (IsAutomaticHoldComplete) return;
        if (!IsAutomaticHold) return;
        // Holds is emptied here but not refilled in this method; the cards are marked through Lock
        // on each CardBe instead.
        Holds.Clear();

        // Hands that use all five cards (royal flush, straight flush, full house, flush, straight)
        // lock every dealt card. The others lock only the positions returned by GetAssign. If
        // nothing matches, no card is locked.
        if (RoyalFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                // Counts every card locked in this pass, giving five for a whole-hand match.
                AutomaticHoldPokerCount++;
            }
        }
        else if (StraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FourOfKindA())
        {
            // GetAssign's results are used as positions into CardDeal, so they must stay within 0
            // to CardDeal.Count - 1.
            List<int> indexs = GetAssign();
            for (int i = 0; i < indexs.Count; i++)
            {
                CardBe CardBe = CardDeal[indexs[i]];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FourOfKind234())
        {
            List<int> indexs = GetAssign();
            for (int i = 0; i < indexs.Count; i++)
            {
                CardBe CardBe = CardDeal[indexs[i]];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FourOfKind5ToK())
        {
            List<int> indexs = GetAssign();
            for (int i = 0; i < indexs.Count; i++)
            {
                CardBe CardBe = CardDeal[indexs[i]];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (FullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (Flush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (Straight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (ThreeOfKind())
        {
            List<int> indexs = GetAssign();
            for (int i = 0; i < indexs.Count; i++)
            {
                CardBe CardBe = CardDeal[indexs[i]];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (TwoPair())
        {
            List<int> indexs = GetAssign();
            for (int i = 0; i < indexs.Count; i++)
            {
                CardBe CardBe = CardDeal[indexs[i]];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (JacksOrBetter())
        {
            List<int> indexs = GetAssign();
            for (int i = 0; i < indexs.Count; i++)
            {
                CardBe CardBe = CardDeal[indexs[i]];
                CardBe.Lock(true);
                CardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        // Runs after the locks so the base step sees which cards were held.
        base.AutomaticHoldPoker();
    }

    /// <summary>
    /// Reports whether any paying category is present, using the _N variants of the checks. Every
    /// branch sets the same result, so the order only decides which check ends the chain first.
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
        else if (FourOfKindA_N())//A 1111
        {
            isAward = true;
        }
        else if (FourOfKind234_N())// 2 3 4 different)
        {
            isAward = true;
        }
        else if (FourOfKind5ToK_N())// 5 -K different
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
    /// Pays the first matching category and marks which cards take part. WinAmount is ChipBetBase
    /// times the slot's Amount; for example, a bet base of 5 and an Amount of 50 give 250. If
    /// nothing matches, AwardType and WinAmount are not changed here.
    /// </summary>
    protected override void Award()
    {

        if (RoyalFlush())
        {
            // The literal AwardType values in this method must stay equal to the slot numbers
            // assigned in GameIntial. Only the four-of-a-kind branches read them from
            // FourOfKindID.
            AwardType = 1;

            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Only the royal flush branch can add the jackpot, and only when its pay entry is
            // flagged IsJackpot.
            if (CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Award();

            }
            // Achievement counters are bumped for royal flush, straight flush, every
            // four-of-a-kind variant, full house, flush and straight, but not for three of a kind,
            // two pair or jacks or better.
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (StraightFlush())
        {
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Award();
            }

            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (FourOfKindA())//A 1111
        {
            AwardType = FourOfKindID[0];
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Cards are matched by their Index property against GetAssign's positions, so Index
            // must equal a card's position in CardDeal for the right cards to be highlighted.
            List<int> indexs = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                if (indexs.Contains(CardBe.Index))
                {
                    CardBe.Award();
                }
                else
                {
                    CardBe.UnAward();
                }
            }

            // All three four-of-a-kind variants feed the same FourKindCount.
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKind234())// 2 3 4 different)
        {
            AwardType = FourOfKindID[1];
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> indexs = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                if (indexs.Contains(CardBe.Index))
                {
                    CardBe.Award();
                }
                else
                {
                    CardBe.UnAward();
                }
            }
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FourOfKind5ToK())// 5 -K different
        {
            AwardType = FourOfKindID[2];
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> indexs = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                if (indexs.Contains(CardBe.Index))
                {
                    CardBe.Award();
                }
                else
                {
                    CardBe.UnAward();
                }
            }

            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();
        }
        else if (FullHouse())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Award();
            }
            AchievementModel.Instance.FullHouseCount++;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (Flush())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Award();
            }

            AchievementModel.Instance.FlushCount++;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (Straight())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                CardBe.Award();
            }
            AchievementModel.Instance.StraightCount++;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (ThreeOfKind())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> indexs = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                if (indexs.Contains(CardBe.Index))
                {
                    CardBe.Award();
                }
                else
                {
                    CardBe.UnAward();
                }
            }
        }
        else if (TwoPair())
        {
            AwardType = 10;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> indexs = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                if (indexs.Contains(CardBe.Index))
                {
                    CardBe.Award();
                }
                else
                {
                    CardBe.UnAward();
                }
            }
        }
        else if (JacksOrBetter())
        {
            AwardType = 11;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> indexs = GetAssign();
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe CardBe = CardDeal[i];
                if (indexs.Contains(CardBe.Index))
                {
                    CardBe.Award();
                }
                else
                {
                    CardBe.UnAward();
                }
            }
        }
        // Runs after AwardType and WinAmount are set, so the base step works with this hand's
        // result.
        base.Award();
    }



    /// <summary>
    /// FixedUpdate and Update only forward to the base class.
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
