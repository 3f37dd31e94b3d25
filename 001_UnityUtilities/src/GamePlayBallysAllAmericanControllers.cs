/*
 * Plays one video-poker variant that pays nine ranked hands, from royal flush down to jacks or
 * better. GameIntial fixes each hand's 1-based pay-table position. EVDrawPoker then scores each
 * hold/draw option in EVManagerBe.DrawEVList, AutomaticHoldPoker locks the cards of the best made
 * hand, and Award pays the final hand and marks its cards. Each of these tests hands from
 * strongest to weakest and stops at the first match, so a hand is paid or held only for its top
 * category.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Ballys All American
/// </summary>
public class GamePlayBallysAllAmericanControllers : GamePlayBaseControllers
{

    /// <summary>
    /// Set in Awake; the shared code in this file reaches the game through InstanceBase instead.
    /// </summary>
    public static GamePlayBallysAllAmericanControllers Instance;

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
    }

    public override void OnFocus()
    {
        base.OnFocus();
    }

    public override void OnBackKeyPressed()
    {
        base.OnBackKeyPressed();
    }

    #region UI
    /// <summary>
    /// 返回大厅
    /// </summary>

    public override void OnHomeBtnClick(GameObject btnGo)
    {
        base.OnHomeBtnClick(btnGo);
    }

    /// <summary>
    /// 赔付
    /// </summary>

    public override void OnPayTableBtnClick(GameObject btnGo)
    {
        base.OnPayTableBtnClick(btnGo);
    }

    #endregion

    protected override void GameIntial()
    {
        // Set before base.GameIntial so the base setup runs with this value in place.
        WildValue = -99;
        base.GameIntial();

        // IDs are 1-based positions in the mode's ModeBonuItem list and are read with ID - 1, so
        // royal flush reads item 0 and jacks or better item 8. TensOrBetterID shares 9 with
        // JacksOrBetterID, so both map to the same pay line.
        RoyalFlushID = 1;
        StraightFlushID = 2;
        // Four of a kind is held as a list; the EV code here uses its slot as the literal index 2,
        // which matches the single entry 3.
        FourOfKindID = new List<int>() { 3 };
        FullHouseID = 4;
        FlushID = 5;
        StraightID = 6;
        ThreeOfKindID = 7;
        TwoPairID = 8;
        JacksOrBetterID = 9;
        TensOrBetterID = 9;
    }

    #region EV

    /// <summary>
    /// The base step runs first; each DrawEVList entry is then scored by how many positions it
    /// draws. The empty draw is scored on the current hand and also stored as DrawEV_0, one to five
    /// draws share EVDraw_12345, and any other count is left unscored. IsEVCalculateComplete is set
    /// afterwards even when the scorers returned early.
    /// </summary>
    protected override void EVDrawPoker()
    {
        base.EVDrawPoker();

        for (int i = 0; i < EVManagerBe.DrawEVList.Count; i++)
        {
            DrawEV tempDraw = EVManagerBe.DrawEVList[i];
            if (tempDraw.DrawIndex.Count == 0)
            {

                EVDraw_0(tempDraw);
                EVManagerBe.DrawEV_0 = tempDraw;

            }
            else if (tempDraw.DrawIndex.Count == 1)
            {
                EVDraw_12345(tempDraw);

            }
            else if (tempDraw.DrawIndex.Count == 2)
            {
                EVDraw_12345(tempDraw);
            }
            else if (tempDraw.DrawIndex.Count == 3)
            {
                EVDraw_12345(tempDraw);
            }
            else if (tempDraw.DrawIndex.Count == 4)
            {
                EVDraw_12345(tempDraw);
            }
            else if (tempDraw.DrawIndex.Count == 5)
            {
                EVDraw_12345(tempDraw);
            }
        }

        IsEVCalculateComplete = true;
    }

    /// <summary>
    /// Scores keeping every card. Returns without touching the entry when EV display is off. One
    /// zero per CurMode1 pay item is appended to AwardTypeCount, then the made hand's slot becomes
    /// 1; the strongest-first test sets at most one slot.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        if (IsEVNeedShow == false)
        {
            return;
        }
        DrawEV CurDraw = inDrawEV;

        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            CurDraw.AwardTypeCount.Add(0);
        }

        // Emptied so no keep/draw split from a previously scored option remains.
        CardAll.Clear();
        CardStatisticsAll.Clear();

        CardKeep.Clear();
        CardStatisticsKeep.Clear();

        CardDraw.Clear();
        CardStatisticsDraw.Clear();

        if (RoyalFlush())
        {
            CurDraw.AwardTypeCount[RoyalFlushID - 1] = 1;

        }
        else if (StraightFlush())
        {
            CurDraw.AwardTypeCount[StraightFlushID - 1] = 1;
        }
        else if (FourOfKind())
        {
            CurDraw.AwardTypeCount[2] = 1;
        }
        else if (FullHouse())
        {
            CurDraw.AwardTypeCount[FullHouseID - 1] = 1;
        }
        else if (Flush())
        {
            CurDraw.AwardTypeCount[FlushID - 1] = 1;
        }
        else if (Straight())
        {
            CurDraw.AwardTypeCount[StraightID - 1] = 1;
        }
        else if (ThreeOfKind())
        {
            CurDraw.AwardTypeCount[ThreeOfKindID - 1] = 1;
        }
        else if (TwoPair())
        {
            CurDraw.AwardTypeCount[TwoPairID - 1] = 1;
        }
        else if (JacksOrBetter())
        {
            CurDraw.AwardTypeCount[JacksOrBetterID - 1] = 1;
        }

        // AwardEV adds, for each nonzero slot, the slot count over SelectCount times that pay
        // item's Amount over CurModeId. Slots are read from CurMode but sized from CurMode1, so
        // both need at least nine items. With a count of 1, SelectCount 1 and CurModeId 1, the
        // term is just the item's Amount.
        for (int i = 0; i < CurDraw.AwardTypeCount.Count; i++)
        {
            if (CurDraw.AwardTypeCount[i] > 0)
            {
                CurDraw.AwardEV += (CurDraw.AwardTypeCount[i] / CurDraw.SelectCount) * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }

    /// <summary>
    /// Scores an option that replaces the cards at DrawIndex. Dealt cards are split into CardAll,
    /// CardKeep and CardDraw by whether their position is in DrawIndex, and per-rank tallies are
    /// built for each list for the *_EV counters below.
    /// </summary>
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (IsEVNeedShow == false)
        {
            return;
        }
        DrawEV CurDraw = inDrawEV;
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            CurDraw.AwardTypeCount.Add(0);
        }

        CardAll.Clear();
        CardKeep.Clear();
        CardDraw.Clear();
        // For example, ranks 5, 5, 9, 12, 1 with DrawIndex {2, 3, 4} give CardKeep the two 5s and
        // CardDraw the 9, 12 and 1.
        for (int i = 0; i < CardDeal.Count; i++)
        {
            CardAll.Add(CardDeal[i].Card);
            if (CurDraw.DrawIndex.Contains(i) == false)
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
        // Thirteen rank buckets, values 1 to 13, are made for each list; each list gets its own
        // objects because their counts are tallied independently.
        for (int i = 0; i < 13; i++)
        {
            CardStatistics newCard = new CardStatistics();
            newCard.Value = i + 1;
            newCard.Count = 0;
            CardStatisticsAll.Add(newCard);

            CardStatistics newCard1 = new CardStatistics();
            newCard1.Value = i + 1;
            newCard1.Count = 0;
            CardStatisticsKeep.Add(newCard1);

            CardStatistics newCard2 = new CardStatistics();
            newCard2.Value = i + 1;
            newCard2.Count = 0;
            CardStatisticsDraw.Add(newCard2);
        }
        // A card adds to a bucket when its Value matches; in the example Keep ends with 5:2, Draw
        // with 9:1, 12:1 and 1:1, and All with all four ranks.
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

        CardStatisticsAll.Sort(GamePlayBaseControllers.CardStatisticsCompareByCount);
        CardStatisticsKeep.Sort(GamePlayBaseControllers.CardStatisticsCompareByCount);
        CardStatisticsDraw.Sort(GamePlayBaseControllers.CardStatisticsCompareByCount);

        // Empty buckets are removed walking down from index 12, so a removal never shifts an index
        // still to be visited, whatever order the sort left. Each list keeps only the ranks it
        // holds; in the example Keep shrinks to one bucket.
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

        // Each *_EV result goes into its hand's slot and is later divided by SelectCount in the
        // sum below.
        CurDraw.AwardTypeCount[RoyalFlushID - 1] = RoyalFlush_EV(CurDraw);
        CurDraw.AwardTypeCount[StraightFlushID - 1] = StraightFlush_EV(CurDraw);
        CurDraw.AwardTypeCount[2] = FourOfKind_EV(CurDraw);
        CurDraw.AwardTypeCount[FullHouseID - 1] = FullHouse_EV(CurDraw);
        CurDraw.AwardTypeCount[FlushID - 1] = Flush_EV(CurDraw);
        CurDraw.AwardTypeCount[StraightID - 1] = Straight_EV(CurDraw);
        CurDraw.AwardTypeCount[ThreeOfKindID - 1] = ThreeOfKind_EV(CurDraw);
        CurDraw.AwardTypeCount[TwoPairID - 1] = TwoPair_EV(CurDraw);
        CurDraw.AwardTypeCount[JacksOrBetterID - 1] = JacksOrBetter_EV(CurDraw);

        for (int i = 0; i < CurDraw.AwardTypeCount.Count; i++)
        {
            if (CurDraw.AwardTypeCount[i] > 0)
            {
                CurDraw.AwardEV += (CurDraw.AwardTypeCount[i] / CurDraw.SelectCount) * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }


    #endregion


    #region Hold
    /// <summary>
    /// Locks the cards of the best hand already dealt. Returns early when IsAutomaticHoldComplete
    /// is set or auto-hold is off, and those returns also skip the base step. Royal flush, straight
    /// flush, full house, flush and straight lock each dealt card; four of a kind, three of a kind,
    /// two pair and jacks or better lock only the positions from GetAssign. AutomaticHoldPokerCount
    /// grows by one per locked card; with no qualifying hand nothing is locked, but
    /// base.AutomaticHoldPoker still runs.
    /// </summary>
    protected override void AutomaticHoldPoker()
    {
        if (IsAutomaticHoldComplete)
        {
            return;
        }
        if (IsAutomaticHold == false)
        {
            return;
        }
        // Holds is emptied first; cards locked below go through CardBe.Lock and are not added to
        // it here.
        Holds.Clear();

        if (RoyalFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (StraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (FourOfKind())
        {
            List<int> Assignlist = GetAssign();
            for (int i = 0; i < Assignlist.Count; i++)
            {
                CardBe card = CardDeal[Assignlist[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (FullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (Flush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (Straight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (ThreeOfKind())
        {
            List<int> Assignlist = GetAssign();
            for (int i = 0; i < Assignlist.Count; i++)
            {
                CardBe card = CardDeal[Assignlist[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (TwoPair())
        {
            List<int> Assignlist = GetAssign();
            for (int i = 0; i < Assignlist.Count; i++)
            {
                CardBe card = CardDeal[Assignlist[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }
        else if (JacksOrBetter())
        {
            List<int> Assignlist = GetAssign();
            for (int i = 0; i < Assignlist.Count; i++)
            {
                CardBe card = CardDeal[Assignlist[i]];
                card.Lock(true);
                card.LockHintStart();
                AutomaticHoldPokerCount += 1;
            }
        }


        base.AutomaticHoldPoker();

    }

    #endregion

    #region Award
    /// <summary>
    /// Runs the same strongest-first ladder with the _N checks and returns true as soon as one
    /// matches, false when none does; each branch gives the same result, so the order only decides
    /// which check stops the ladder.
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
    /// Pays the final hand: the first matching category sets AwardType 1 to 9 and WinAmount to
    /// ChipBetBase times that item's Amount, so a base of 5 and an Amount of 800 give 4000. Only
    /// royal flush can add UserModel.Instance.Jackpot, when its item has IsJackpot. If no category
    /// matches, AwardType and WinAmount keep their earlier values; base.Award runs in every case.
    /// </summary>
    protected override void Award()
    {
        if (RoyalFlush())
        {
            AwardType = 1;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            if (CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }

            // Achievement counters are raised for royal flush through straight; three of a kind,
            // two pair and jacks or better update none.
            AchievementModel.Instance.NaturalRoyalFlushCount += 1;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();


        }
        else if (StraightFlush())
        {
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }

            AchievementModel.Instance.StraightFlushCount += 1;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (FourOfKind())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            // Partial hands mark the GetAssign cards as winners and the rest as losers, matched by
            // card.Index, the card's own position, not by the loop counter.
            List<int> Assignlist = GetAssign();

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (Assignlist.Contains(card.Index))
                {
                    card.Award();
                }
                else
                {
                    card.UnAward();
                }

            }
            AchievementModel.Instance.FourKindCount += 1;
            AchievementModel.Instance.FourKindCountDetect();

        }
        else if (FullHouse())
        {
            AwardType = 4;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }

            AchievementModel.Instance.FullHouseCount += 1;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (Flush())
        {
            AwardType = 5;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            AchievementModel.Instance.FlushCount += 1;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (Straight())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                card.Award();
            }
            AchievementModel.Instance.StraightCount += 1;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (ThreeOfKind())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> Assignlist = GetAssign();

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (Assignlist.Contains(card.Index))
                {
                    card.Award();
                }
                else
                {
                    card.UnAward();
                }

            }
        }
        else if (TwoPair())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> Assignlist = GetAssign();

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (Assignlist.Contains(card.Index))
                {
                    card.Award();
                }
                else
                {
                    card.UnAward();
                }
            }

        }
        else if (JacksOrBetter())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;

            List<int> Assignlist = GetAssign();

            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe card = CardDeal[i];
                if (Assignlist.Contains(card.Index))
                {
                    card.Award();
                }
                else
                {
                    card.UnAward();
                }
            }
        }
        base.Award();
    }
    #endregion

    protected override void FixedUpdate()
    {
        base.FixedUpdate();


    }


    protected override void Update()
    {
        base.Update();


    }

}
