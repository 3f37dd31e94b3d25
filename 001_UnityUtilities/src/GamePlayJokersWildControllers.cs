/*
 * Scores five-card draw hands for a Jokers Wild table, ranking them with the base controller's
 * Wild-named checks from natural royal flush down to kings or better. GameIntial only sets
 * WildValue before the base setup runs. EVDrawPoker sends the keep-everything draw to EVDraw_0,
 * which ranks the dealt hand once into the JW_ pay slots and folds the result into AwardEV.
 * AutomaticHoldPoker locks cards for the best hand, falling back to a GetAssignWild2 pick when
 * nothing pays. Award sets AwardType 1 to 11, WinAmount and the card highlights, padding partial
 * hands with GetAssignWildMore.
 */
using System.Collections.Generic;

/// <summary>
/// As on the Jacks or Better table, every hand test is an if/else chain from the top hand down, so
/// only the highest matching hand counts.
/// </summary>
public class GamePlayJokersWildControllers : GamePlayBaseControllers
{
    /// <summary>
    /// Points at whichever instance ran Awake most recently; as a static field it is null before
    /// any has.
    /// </summary>
    public static GamePlayJokersWildControllers Instance;

    protected override void Awake()
    {
        base.Awake();
        // Set only after base.Awake returns, so code inside the base Awake cannot reach this
        // instance through Instance yet.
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
    /// WildValue is set before base.GameIntial so the base setup runs with -1; unlike the Jacks or
    /// Better controller, no pay slot IDs are assigned here.
    /// </summary>
    protected override void GameIntial()
    {
        WildValue = -1;
        base.GameIntial();
    }
    /// <summary>
    /// Runs base.EVDrawPoker first, then routes each DrawEVList entry by DrawIndex size: an empty
    /// draw is scored by EVDraw_0 and kept as EVManagerBe.DrawEV_0, and one to five discards go to
    /// EVDraw_12345. Any other count is skipped.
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
        // Set after every entry is visited, whether or not IsEVNeedShow let the scoring run.
        IsEVCalculateComplete = true;
    }
    /// <summary>
    /// Ranks the dealt hand as held in full, writing 1 into the first matching JW_ slot and leaving
    /// every other slot at 0.
    /// </summary>
    public void EVDraw_0(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow)
            return;
        DrawEV drawEV = inDrawEV;
        // Appends a zero per CurMode1 pay item onto whatever the list already holds, so an entry
        // needs an empty AwardTypeCount for slot i to line up with pay item i.
        for (int i = 0; i < CurMode1.ModeBonuItem.Count; i++)
        {
            drawEV.AwardTypeCount.Add(0);
        }
        // Clears the shared card lists and rank statistics before the hand checks run.
        CardAll.Clear();
        CardStatisticsAll.Clear();
        CardKeep.Clear();
        CardStatisticsKeep.Clear();
        CardDraw.Clear();
        CardStatisticsDraw.Clear();
        // RoyalFlush is tested before WildRoyalFlush, so a hand that meets both is scored only in
        // the natural royal flush slot.
        if (RoyalFlush())
        {
            drawEV.AwardTypeCount[JW_NaturalRoyalFlush - 1] = 1;
        }
        else if (WildRoyalFlush())
        {
            drawEV.AwardTypeCount[JW_JokerRoyalFlush - 1] = 1;
        }
        else if (WildFiveOfKind())
        {
            drawEV.AwardTypeCount[JW_FiveofaKind - 1] = 1;
        }
        else if (WildStraightFlush())
        {
            drawEV.AwardTypeCount[JW_StraightFlush - 1] = 1;
        }
        else if (WildFourOfKind())
        {
            drawEV.AwardTypeCount[JW_Fourofakind - 1] = 1;
        }
        else if (WildFullHouse())
        {
            drawEV.AwardTypeCount[JW_FullHouse - 1] = 1;
        }
        else if (WildFlush())
        {
            drawEV.AwardTypeCount[JW_Flush - 1] = 1;
        }
        else if (WildStraight())
        {
            drawEV.AwardTypeCount[JW_Straight - 1] = 1;
        }
        else if (WildThreeOfKind())
        {
            drawEV.AwardTypeCount[JW_Threeofakind - 1] = 1;
        }
        else if (WildTwoPair())
        {
            drawEV.AwardTypeCount[JW_TwoPair - 1] = 1;
        }
        else if (WildKingsOrBetter())
        {
            drawEV.AwardTypeCount[JW_KingsorBetter - 1] = 1;
        }
        // Folds nonzero slots into AwardEV as count / SelectCount * (Amount / CurModeId); count 1,
        // SelectCount 1, Amount 50 and CurModeId 5 add 10. AwardEV is increased here, never reset.
        for (int i = 0; i < drawEV.AwardTypeCount.Count; i++)
        {
            if (drawEV.AwardTypeCount[i] > 0)
            {
                drawEV.AwardEV += drawEV.AwardTypeCount[i] / drawEV.SelectCount * (CurMode.ModeBonuItem[i].Amount / CurModeId);
            }
        }
    }
    public void EVDraw_12345(DrawEV inDrawEV)
    {
        if (!IsEVNeedShow)
            return;
    }
    /// <summary>
    /// Locks the cards of the best hand in the dealt five and counts each one in
    /// AutomaticHoldPokerCount; unlike the Jacks or Better version, a final else still picks cards
    /// when no hand matches.
    /// </summary>
    protected override void AutomaticHoldPoker()
    {
        // Both guards return before Holds is cleared, so a finished or disabled auto-hold changes
        // nothing and skips the base call.
        if (IsAutomaticHoldComplete)
        {
            return;
        }
        if (!IsAutomaticHold)
        {
            return;
        }
        Holds.Clear();
        // Five-card patterns (natural or wild royal, five of a kind, straight flush, full house,
        // flush, straight) lock all dealt cards.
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
        else if (WildRoyalFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFiveOfKind())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildStraightFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFourOfKind())
        {
            // Four of a kind, three of a kind, two pair and kings or better lock only the
            // positions GetAssignWild returns.
            List<int> posssAssign = GetAssignWild();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFullHouse())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildFlush())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildStraight())
        {
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildThreeOfKind())
        {
            List<int> posssAssign = GetAssignWild();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildTwoPair())
        {
            List<int> posssAssign = GetAssignWild();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else if (WildKingsOrBetter())
        {
            List<int> posssAssign = GetAssignWild();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
            }
        }
        else
        {
            // With no paying hand, the positions from GetAssignWild2 are locked, and each one is
            // also counted in AutomaticHoldWildPokerCount.
            List<int> posssAssign = GetAssignWild2();
            for (int i = 0; i < posssAssign.Count; i++)
            {
                CardBe cardBe = CardDeal[posssAssign[i]];
                cardBe.Lock(true);
                cardBe.LockHintStart();
                AutomaticHoldPokerCount++;
                AutomaticHoldWildPokerCount++;
            }
        }
        // The base version runs after the locks, whichever branch was taken.
        base.AutomaticHoldPoker();
    }
    /// <summary>
    /// True as soon as any _N check passes, tried in the same order as Award, and false when none
    /// do.
    /// </summary>
    protected override bool CRDAward()
    {
        bool result = false;
        if (RoyalFlush_N())
        {
            result = true;
        }
        else if (WildRoyalFlush_N())
        {
            result = true;
        }
        else if (WildFiveOfKind_N())
        {
            result = true;
        }
        else if (WildStraightFlush_N())
        {
            result = true;
        }
        else if (WildFourOfKind_N())
        {
            result = true;
        }
        else if (WildFullHouse_N())
        {
            result = true;
        }
        else if (WildFlush_N())
        {
            result = true;
        }
        else if (WildStraight_N())
        {
            result = true;
        }
        else if (WildThreeOfKind_N())
        {
            result = true;
        }
        else if (WildTwoPair_N())
        {
            result = true;
        }
        else if (WildKingsOrBetter_N())
        {
            result = true;
        }
        return result;
    }
    /// <summary>
    /// Sets AwardType to the first matching hand's 1-based pay slot, from 1 for a natural royal
    /// flush to 11 for kings or better. WinAmount is ChipBetBase times that slot's Amount, so 5
    /// times 800 gives 4000. With no match, both fields stay as they were when base.Award runs.
    /// </summary>
    protected override void Award()
    {
        if (RoyalFlush())
        {
            AwardType = 1;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Only the natural royal flush branch checks IsJackpot; the wild royal flush branch
            // never adds the jackpot here.
            if(CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                WinAmount += UserModel.Instance.Jackpot;
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            AchievementModel.Instance.NaturalRoyalFlushCount++;
            AchievementModel.Instance.NaturalRoyalFlushCountDetect();
        }
        else if (WildRoyalFlush())
        {
            // Wild royal flush and five of a kind mark every card but update no achievement
            // counter.
            AwardType = 2;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
        }
        else if (WildFiveOfKind())
        {
            AwardType = 3;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
        }
        else if (WildStraightFlush())
        {
            AwardType = 4;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            // Straight flush, four of a kind, full house, flush and straight bump achievement
            // counters; three of a kind, two pair and kings or better bump none.
            AchievementModel.Instance.StraightFlushCount++;
            AchievementModel.Instance.StraightFlushCountDetect();
        }
        else if (WildFourOfKind())
        {
            AwardType = 5;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            // Four of a kind highlights only the positions from GetAssignWild, with no padding,
            // and marks every other card UnAward.
            List<int> posssAssign = GetAssignWild();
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
        else if (WildFullHouse())
        {
            AwardType = 6;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            AchievementModel.Instance.FullHouseCount++;
            AchievementModel.Instance.FullHouseCountDetect();
        }
        else if (WildFlush())
        {
            AwardType = 7;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            AchievementModel.Instance.FlushCount++;
            AchievementModel.Instance.FlushCountDetect();
        }
        else if (WildStraight())
        {
            AwardType = 8;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                cardBe.Award();
            }
            AchievementModel.Instance.StraightCount++;
            AchievementModel.Instance.StraightCountDetect();
        }
        else if (WildThreeOfKind())
        {
            AwardType = 9;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> posssAssign = GetAssignWild();
            // GetAssignWildMore receives the current list, and its result is appended until three
            // positions are held; if GetAssignWild returned two, one call completes the list.
            while (posssAssign.Count < 3)
            {
                int ind = GetAssignWildMore(posssAssign);
                posssAssign.Add(ind);
            }
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardBe cardBe = CardDeal[i];
                // Matching uses cardBe.Index, so any card not in the padded list is set to
                // UnAward.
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
        else if (WildTwoPair())
        {
            AwardType = 10;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> posssAssign = GetAssignWild();
            // Two pair pads the list to four positions, making one GetAssignWildMore call per
            // missing position.
            while (posssAssign.Count < 4)
            {
                int ind = GetAssignWildMore(posssAssign);
                posssAssign.Add(ind);
            }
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
        else if (WildKingsOrBetter())
        {
            AwardType = 11;
            WinAmount = InstanceBase.CurPlayBottomBe.ChipBetBase * CurMode.ModeBonuItem[AwardType - 1].Amount;
            List<int> posssAssign = GetAssignWild();
            // Kings or better pads the list to two positions.
            while (posssAssign.Count < 2)
            {
                int ind = GetAssignWildMore(posssAssign);
                posssAssign.Add(ind);
            }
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
        // Called for every outcome, after WinAmount and the card marks are set.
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
