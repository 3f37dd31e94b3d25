/*
 * Runs the draw and payout phases of a five-card poker round and holds the hand-ranking tests that
 * the rest of the class uses. Each phase method is driven by a pair of flags: the IsX flag lets
 * the phase run, and the IsXComplete flag stops it from running twice. Draw replaces unheld cards
 * and fills CardDealNatural with the five cards of the final hand. Result calls Award, which pays
 * out or records the loss, then sets IsAwardEnd so that AwardEnd can reopen betting. Most rank
 * tests count how many of the ten card pairs share a value or suit, over either CardDeal (card
 * objects) or CardDealNatural (plain Card values), and WildValue acts as a joker in the Wild
 * variants.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public partial class GamePlayBaseControllers : BaseSceneController
{
	/// <summary>
	/// Does nothing until IsDraw is set, and only runs once per round because IsDrawComplete is set
	/// before any work is done.
	/// </summary>
	protected virtual void Draw()
	{
		if (IsDrawComplete)
		{
			return;
		}
		if (!IsDraw)
		{
			return;
		}
		IsDraw = true;
		IsDrawComplete = true;
		// Player input is locked for the rest of the draw.
		LockDisable();
		// Counts replaced cards, so each one gets a 1-based position in the draw order.
		int dealCount = 0;
		for (int i = 0; i < CardDeal.Count; i++)
		{
			CardBe cardBe = CardDeal[i];
            // Holds stores the Index of each kept card. Kept cards are unlocked, their hint ends,
            // and their Card seeds CardDealNatural; the Contains check keeps a card from being
            // added twice.
            if (Holds.Contains(cardBe.Index))
            {
                cardBe.UnLock(true);
                cardBe.LockHintEnd();
                if (!CardDealNatural.Contains(cardBe.Card))
                {
                    CardDealNatural.Add(cardBe.Card);
                }
            }
			else
			{
				dealCount++;
				// Replaced cards animate in order (1, 2, 3…). Their slot in CardDeal is cleared to
				// null, so CardDeal holds only the kept cards after this loop.
				cardBe.Draw(dealCount);
				CardDeal[i] = null;
			}
		}
        // Tops the natural hand up to five from the undealt pool; with 3 held cards, two cards are
        // drawn.
        if (CardDealNatural.Count < 5)
        {
            while (CardDealNatural.Count < 5)
            {
                Card cardNotDeal = null;
                if (!IsCardTest)
                {
                    // Random.Range with int arguments excludes the upper bound, so any pool index
                    // can be picked; test mode always takes the first pool card so the outcome is
                    // repeatable.
                    cardNotDeal = CardNotDeal[UnityEngine.Random.Range(0, CardNotDeal.Count)];
                }
                else
                {
                    cardNotDeal = CardNotDeal[0];
                }
                // The pool card is removed even in newbie-guide mode, where it is then swapped for
                // the next scripted card from NewbieGuideCardList.
                CardNotDeal.Remove(cardNotDeal);
                if (NewbieGuideManagerBe.IsNewbieGuide)
                {
                    cardNotDeal = NewbieGuideCardList[0];
                    NewbieGuideCardList.RemoveAt(0);
                }

                if (!CardDealNatural.Contains(cardNotDeal))
                {
                    CardDealNatural.Add(cardNotDeal);
                    // CardNotDealCRD records only the cards drawn this time, so the redraw below
                    // can take back exactly these and leave the held cards alone.
                    CardNotDealCRD.Add(cardNotDeal);
                }
                if (CardDealNatural.Count >= 5)
                {
                    break;
                }
            }

            //CRD
            if (!NewbieGuideManagerBe.IsNewbieGuide && ConfigSettingModel.Instance.Common.CRDRatio > 0)
            {
                // CRDAward returns false here, so the redraw only happens when a subclass override
                // reports a qualifying hand, and then only with probability CRDRatio (for example
                // 0.3 gives about three redraws in ten).
                bool haveNatural = CRDAward();
                if (haveNatural && Random.Range(0f, 1f) <= ConfigSettingModel.Instance.Common.CRDRatio)
                {
                    // Takes the drawn cards back out of the natural hand. They are not returned to
                    // CardNotDeal, so the redraw cannot pick them again.
                    for (int i = 0; i < CardNotDealCRD.Count; i++)
                    {
                        if (CardDealNatural.Contains(CardNotDealCRD[i]))
                        {
                            CardDealNatural.Remove(CardNotDealCRD[i]);
                        }
                    }
                    CardNotDealCRD.Clear();
                    // Redraws once with the same random or test-mode pick; newbie-guide mode never
                    // reaches this branch.
                    while (CardDealNatural.Count < 5)
                    {
                        Card cardNotDeal = null;
                        if (!IsCardTest)
                        {
                            cardNotDeal = CardNotDeal[UnityEngine.Random.Range(0, CardNotDeal.Count)];
                        }
                        else
                        {
                            cardNotDeal = CardNotDeal[0];
                        }
                        CardNotDeal.Remove(cardNotDeal);

                        if (!CardDealNatural.Contains(cardNotDeal))
                        {
                            CardDealNatural.Add(cardNotDeal);
                            CardNotDealCRD.Add(cardNotDeal);
                        }
                        if (CardDealNatural.Count >= 5)
                        {
                            break;
                        }
                    }
                }
            }
        }

		// Resets the deal/draw button and turns on the dealing state, with both interval timers at
		// zero so the card animation starts at once.
		InstanceBase.CurPlayBottomBe.CurDealDrawBe.Reset();
		IsDealing = true;
		// dealCount is capped at 2 here.
		if (dealCount > 2)
		{
			dealCount = 2;
		}
		DealingIntervalTime = 0f;
        DealIntervalTime = 0f;
	}

	/// <summary>
	/// Runs at most once per round, after IsResult is set. Setting IsAwardEnd is what lets AwardEnd
	/// run next.
	/// </summary>
	protected virtual void Result()
	{
		if (IsResultComplete)
		{
			return;
		}
		if (!IsResult)
		{
			return;
		}
		Award();
		IsResultComplete = true;
		IsAwardEnd = true;
	}
    /// <summary>
    /// Reports whether the natural hand should trigger the redraw in Draw; this version always
    /// returns false.
    /// </summary>
    protected virtual bool CRDAward()
    {
        return false;
    }
	/// <summary>
	/// Settles one finished hand: updates play counters and the bonus balloon, pays or marks the
	/// loss, grows the jackpot on a loss, and adds experience.
	/// </summary>
	protected virtual void Award()
	{
        //本地记录玩游戏的次数奖励气球里面的筹码
        AchievementModel.Instance.PlayCount++;
        AchievementModel.Instance.PlayCountDetect();

        // The balloon gains ChipAddPlayAmount each time ChipAddPlayCount plays build up, capped at
        // MaxChip. With a count of 10, an amount of 100, a max of 1000 and a current 950, the
        // tenth play gives 1050, which is cut to 1000, and the counter starts over.
        UserModel.Instance.ChipBonusBalloonPlayCount++;
        if (UserModel.Instance.ChipBonusBalloonPlayCount >= ConfigSettingModel.Instance.Common.BonusBalloon.ChipAddPlayCount)
        {
            UserModel.Instance.ChipBonusBalloonAmount += ConfigSettingModel.Instance.Common.BonusBalloon.ChipAddPlayAmount;
            UserModel.Instance.ChipBonusBalloonPlayCount = 0;
            if (UserModel.Instance.ChipBonusBalloonAmount > ConfigSettingModel.Instance.Common.BonusBalloon.MaxChip)
            {
                UserModel.Instance.ChipBonusBalloonAmount = ConfigSettingModel.Instance.Common.BonusBalloon.MaxChip;
            }
        }
        //Award
        if (WinAmount > 0)
        {
            // AwardType is a 1-based index into ModeBonuItem (0 means no award). The shown
            // multiplier is Amount divided by CurModeId, formatted with up to two decimals, so 2.5
            // prints as "x2.5" and 3 prints as "x3".
            WinnerBe.WinString = CurMode.ModeBonuItem[AwardType - 1].Name + " x" + (CurMode.ModeBonuItem[AwardType - 1].Amount / CurModeId).ToString("#.##");
            WinnerBe.WinAmount = System.Convert.ToInt64(WinAmount);
            CurWinnerBe.Effect();
            //为MiniGame准备数据
            MiniGameCardControllers.WinAmount = System.Convert.ToInt64(WinAmount);
            MiniGameCardControllers.IntialWinAmount = MiniGameCardControllers.WinAmount;

            MiniGameDiceControllers.WinAmount = System.Convert.ToInt64(WinAmount);
            MiniGameDiceControllers.IntialWinAmount = MiniGameDiceControllers.WinAmount;

            CurPlayFrontBe.MiniGameEnable();
            //Jackpot
            if (AwardType == 1 && CurMode.ModeBonuItem[AwardType - 1].IsJackpot)
            {
                UserModel.Instance.Jackpot = ConfigSettingModel.Instance.Common.JackpotIntial;
            }
            //一定是赢了 加钱
            UserModel.Instance.Chip += System.Convert.ToInt64(WinAmount);
            if (TrackingChipBe.Instance != null)
            {
                // The tracking label joins the mode short name, "_Win_" and the bonus entry Index.
                TrackingChipBe.Instance.GetCurrency("Chips", System.Convert.ToInt64(WinAmount), UserModel.Instance.Chip, CurMode.ShortName + "_Win_" + CurMode.ModeBonuItem[AwardType - 1].Index);
            }
            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("win", 1f);
            }
            AchievementModel.Instance.WinCount++;
            AchievementModel.Instance.WinCountDetect();
            AchievementModel.Instance.WinAmount += System.Convert.ToInt64(WinAmount);
            AchievementModel.Instance.WinAmountDetect();

            // Cleared once it has been paid, so a later call cannot pay the same win again.
            WinAmount = 0;
        }
        else
        {
            // On a loss, every card in CardDeal is told it took no part in an award.
            for (int i = 0; i < CardDeal.Count; i++)
            {
                CardDeal[i].UnAward();
            }
            CurLostBe.Effect();
            // Short pause before the round can end.
            AwardEndDelay = 0.2f;
            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("lost", 1f);
            }
        }
        //组Jacpot
        bool isLevelup = false;
        if (AwardType == 0)
        {
            // A losing hand feeds the jackpot with the bet times JackpotAdd, rounded, and never
            // less than 1. For example, a bet of 50 with JackpotAdd 0.004 gives 0.2, which rounds
            // to 0 and is raised to 1.
            int jackpot = Mathf.RoundToInt(InstanceBase.CurPlayBottomBe.ChipBet * ConfigSettingModel.Instance.Common.JackpotAdd);
            if (jackpot < 1)
            {
                jackpot = 1;
            }
            UserModel.Instance.Jackpot += jackpot;
            InstanceBase.CurPlayTopBe.CurStarTwinkleEffectBe.EffectStart();
            // ExpAdd returns whether the level went up; losses and wins use different experience
            // amounts.
            isLevelup = UserModel.Instance.ExpAdd(ConfigSettingModel.Instance.Common.ExpAddLost);
        }
        else
        {
            isLevelup = UserModel.Instance.ExpAdd(ConfigSettingModel.Instance.Common.ExpAddWin);
        }
        InstanceBase.CurPlayTopBe.CurLevelBe.SetExp();
        if (isLevelup)
        {
            InstanceBase.CurPlayTopBe.CurLevelBe.SetLevel();
            // Looks up the mode that unlocks at the new level. The unlock hint shows only when
            // such a mode exists and its Id is not yet in ModeUnlockIds; a null list counts as
            // nothing unlocked.
            Mode curMode = ConfigSettingModel.ModeGetByUnLockLevel(UserModel.Instance.Level);
            if (curMode != null)
            {
                if (UserModel.Instance.ModeUnlockIds == null || !UserModel.Instance.ModeUnlockIds.Contains(curMode.Id))
                {
                    CurPlayFrontBe.CurUnlockHintBe.Effect(curMode);
                }
            }
        }
    }

    /// <summary>
    /// Runs at most once per round, once Award has set IsAwardEnd; it ends the round and gives back
    /// the home and bet controls.
    /// </summary>
    protected virtual void AwardEnd()
    {
        if (IsAwardEndComplete)
        {
            return;
        }
        if (!IsAwardEnd)
        {
            return;
        }
        IsAwardEndComplete = true;
        IsGameStart = false;
        InstanceBase.CurPlayTopBe.HomeBtnEnable();
        InstanceBase.CurPlayBottomBe.BetEnable();
        //自动BET
        if (UserModel.Instance.IsAutoBet == true)
        {
            // The chip sound is turned off only for the auto bet call and turned back on right
            // after, so the automatic bet of the last index makes no sound.
            ChipBetBe.IsSound = false;
            CurPlayBottomBe.Bet(PlayBottomBe.LastBetIndex);
            ChipBetBe.IsSound = true;
            CurPlayBottomBe.CurDealDrawBe.DealEnable();
        }

        //破产补助
        if (UserModel.Instance.Chip < ConfigSettingModel.Instance.Common.BonusBroken.MinChip)
        {
            IsBrokenDetectNeed = true;
        }
    }
    /// <summary>
    /// Closes the mini-game, goes back to the normal background music and repeats the bankrupt
    /// check against the chip count after the mini-game.
    /// </summary>
    public virtual void MiniGameEnd()
    {
        CurPlayFrontBe.MiniGameDisable();
        MusicManager.ChangeMusic(MusicManager.PlayBgClip);
        //破产补助
        if (UserModel.Instance.Chip < ConfigSettingModel.Instance.Common.BonusBroken.MinChip)
        {
            IsBrokenDetectNeed = true;
        }
    }

    #region 算法

    /// <summary>
    /// True when all five cards share a suit and every value is 10 or above, or 1; value 1 ranks
    /// with the top cards here. It returns at the first card that fails either test.
    /// </summary>
    public bool RoyalFlush()
    {
        bool bFlush = true;
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value < 10 && CardDeal[i].Card.Value != 1)
            {
                bFlush = false;
                return bFlush;
            }
            // Comparing each card with the one before it is enough, because equal suit links
            // through the whole chain of five.
            if (i != 0 && CardDeal[i].Card.CardSuit != CardDeal[i - 1].Card.CardSuit)
            {
                bFlush = false;
                return bFlush;
            }
        }
        return bFlush;
    }

    /// <summary>
    /// Needs one suit, then either all cards high (the 10 to 1 run, so a royal flush also passes)
    /// or five values that form a run.
    /// </summary>
    public bool StraightFlush()
    {
        bool bAllHigh = true;
        //花色检查
        for (int i = 0; i < 5; i++)
        {
            if (i != 0 && CardDeal[i].Card.CardSuit != CardDeal[i - 1].Card.CardSuit)
            {
                return false;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value < 10 && CardDeal[i].Card.Value != 1)
            {
                bAllHigh = false;
                break;
            }
        }
        if (bAllHigh)
        {
            return true;
        }
        // Five values in which no two are equal and no two differ by 5 or more must be five
        // consecutive values. For example, 3,4,5,6,7 passes and 3,4,5,6,8 fails on 3 and 8.
        // Because value 1 is low here, 1,2,3,4,5 also passes.
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) >= 5 || Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// True when all five cards share one suit; values are not checked.
    /// </summary>
    public bool Flush()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i != 0 && CardDeal[i].Card.CardSuit != CardDeal[i - 1].Card.CardSuit)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Two ways to pass: five distinct high cards (10, 11, 12, 13 and 1), or the run rule used in
    /// StraightFlush. Suits are ignored.
    /// </summary>
    public bool Straight()
    {
        bool bAllHigh = true;
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value < 10 && CardDeal[i].Card.Value != 1)
            {
                bAllHigh = false;
                break;
            }
        }
        if (bAllHigh)
        {
            int indexNum = 0;
            for (int i = 0; i < 5; i++)
            {
                for(int j = i + 1; j < 5; j++)
                {
                    if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                    {
                        indexNum++;
                    }
                }
            }
            if(indexNum == 0)
            {
                return true;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) >= 5 || Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Counts the card pairs with equal values out of the ten pairs of five cards: one pair gives
    /// 1, two pair 2, three of a kind 3, full house 3+1=4, four of a kind 6 and five equal values
    /// 10. This test wants exactly 6.
    /// </summary>
    public bool FourOfKind()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    indexNum++;
                }
                    
            }
        }
        if (indexNum == 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A count of exactly 4 happens only with three of one value plus a pair of another.
    /// </summary>
    public bool FullHouse()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 4)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A count of 3 is three of one value with the other two cards unmatched; a full house gives 4
    /// and fails.
    /// </summary>
    public bool ThreeOfKind()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A count of 2 is two separate pairs; three of a kind already reaches 3.
    /// </summary>
    public bool TwoPair()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Only pairs of value 13 or 1 are counted, so exactly 1 means one such pair. Pairs of lower
    /// values do not add to the count, and three kings (count 3) fail.
    /// </summary>
    public bool KingsOrBetter()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value >= 13 || CardDeal[j].Card.Value == 1)
                    {
                        indexNum++;
                    }
                    
                }

            }
        }
        if (indexNum == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same as KingsOrBetter, but a pair of 11 or higher, or of 1, qualifies.
    /// </summary>
    public bool JacksOrBetter()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value >= 11 || CardDeal[j].Card.Value == 1)
                    {
                        indexNum++;
                    }

                }

            }
        }
        if (indexNum == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts pairs of value 10 or higher; here the ace test reads the first card of the pair,
    /// which has the same value once they match.
    /// </summary>
    public bool TensOrBetter()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value >= 10 || CardDeal[i].Card.Value == 1)
                    {
                        indexNum++;
                    }

                }

            }
        }
        if (indexNum == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts only pairs of value 1, so 6 means four cards of value 1.
    /// </summary>
    public bool FourOfKindA()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[j].Card.Value == 1)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 6 means four of a kind whose value is 2, 3 or 4.
    /// </summary>
    public bool FourOfKind234()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value == 2 || CardDeal[j].Card.Value == 3 || CardDeal[j].Card.Value == 4)
                    {
                        indexNum++;
                    }
                }

            }
        }
        if (indexNum == 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any value from 5 up gives 6 here; value 1 is below 5 and never counts.
    /// </summary>
    public bool FourOfKind5ToK()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[j].Card.Value >= 5)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Four cards of value 1, plus at least one card of value 2, 3 or 4 as the kicker.
    /// </summary>
    public bool FourOfKindAand2To4()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[j].Card.Value == 1)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 6)
        {
            for (int i = 0; i < 5; i++)
            {
                if (CardDeal[i].Card.Value == 2 || CardDeal[i].Card.Value == 3 || CardDeal[i].Card.Value == 4)
                {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Four cards of value 1 whose fifth card is 5 or higher.
    /// </summary>
    public bool FourOfKindAand5ToK()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[j].Card.Value == 1)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 6)
        {
            for (int i = 0; i < 5; i++)
            {
                if (CardDeal[i].Card.Value >= 5)
                {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// Four of a kind of 2, 3 or 4 in which no card is above 4, so the kicker must be 1, 2, 3 or 4.
    /// </summary>
    public bool FourOfKind2To4andATo4()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value == 2 || CardDeal[j].Card.Value == 3 || CardDeal[j].Card.Value == 4)
                    {
                        indexNum++;
                    }
                }

            }
        }
        if (indexNum == 6)
        {
            for (int i = 0; i < 5; i++)
            {
                if (CardDeal[i].Card.Value > 4)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Four of a kind of 2, 3 or 4 with at least one card of 5 or higher as the kicker.
    /// </summary>
    public bool FourOfKind2To4and5ToK()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value == 2 || CardDeal[j].Card.Value == 3 || CardDeal[j].Card.Value == 4)
                    {
                        indexNum++;
                    }
                }

            }
        }
        if (indexNum == 6)
        {
            for (int i = 0; i < 5; i++)
            {
                if (CardDeal[i].Card.Value >= 5)
                {
                    return true;
                }
            }
            return false;

        }
        return false;
    }

    /// <summary>
    /// Only pairs where both cards are the wild value count, so 6 means four wild cards.
    /// </summary>
    public bool WildFourWild()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[i].Card.Value == WildValue)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each card must be wild or high (10 or above, or 1). Then all ten pairs must share a suit or
    /// include a wild card, so wilds fit any suit.
    /// </summary>
    public bool WildRoyalFlush()
    {
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value != WildValue && CardDeal[i].Card.Value < 10 && CardDeal[i].Card.Value != 1)
            {
                return false;
            }
        }
        

        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.CardSuit == CardDeal[i].Card.CardSuit || CardDeal[i].Card.Value== WildValue
                    || CardDeal[j].Card.Value == WildValue)
                {
                    indexNum++;
                }
            }
        }

        if (indexNum == 10)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Every one of the ten pairs must match in value or include a wild card; for example, three 7s
    /// and two wilds give 10.
    /// </summary>
    public bool WildFiveOfKind()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value || CardDeal[i].Card.Value == WildValue || CardDeal[j].Card.Value == WildValue)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 10)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Flush test first: all ten pairs must share a suit or include a wild. An all-high hand, with
    /// wilds counting as high, then passes; otherwise the run rule applies, but pairs that include
    /// a wild are skipped.
    /// </summary>
    public bool WildStraightFlush()
    {
        bool bStraight = true;
        bool bFlush = true;

        int indexNum = 0;
        //花色检查
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.CardSuit == CardDeal[i].Card.CardSuit || CardDeal[i].Card.Value == WildValue
                    || CardDeal[j].Card.Value == WildValue)
                {
                    indexNum++;
                }
            }
        }
        if (indexNum == 10)
        {
            bFlush = true;
        }
        else
        {
            return false;
        }
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value < 10 && CardDeal[i].Card.Value != 1 && CardDeal[i].Card.Value != WildValue)
            {
                bStraight = false;
                break;
            }
        }
        if (bStraight)
        {
            return true;
        }
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) >= 5 || Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) == 0)
                {
                    if (CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                    {
                        return false;
                    }
                }
            }
        }
        // bFlush is always true by this point, because a failed flush count has already returned
        // false.
        if (bFlush)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts matching pairs among non-wild cards and the number of wilds separately, and passes
    /// when wilds can fill the four: four naturals (6), three naturals and 1 wild (3 and 1), a pair
    /// and 2 wilds (1 and 2), or 3 wilds with no natural pair (0 and 3).
    /// </summary>
    public bool WildFourOfKind()
    {
        int indexNum = 0;
        int wildNum = 0;

        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                {
                    indexNum++;
                }
                    
            }
        }

        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value == WildValue)
            {
                wildNum++;
            }
        }

        if (indexNum == 6 || (indexNum == 3 && wildNum == 1) || (indexNum == 1 && wildNum == 2) || (indexNum == 0 && wildNum == 3))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes on a natural full house (4) or two pair plus one wild (2 and 1), where the wild turns
    /// one pair into three.
    /// </summary>
    public bool WildFullHouse()
    {
        int indexNum = 0;
        int wildNum = 0;

        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                {
                    indexNum++;
                }

            }
        }

        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value == WildValue)
            {
                wildNum++;
            }
        }

        if (indexNum == 4 || (indexNum == 2 && wildNum == 1))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Each pair must share a suit or include a wild card, so every non-wild card shares one suit.
    /// </summary>
    public bool WildFlush()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.CardSuit == CardDeal[i].Card.CardSuit || CardDeal[i].Card.Value == WildValue
                    || CardDeal[j].Card.Value == WildValue)
                {
                    indexNum++;
                }
            }
        }
        if (indexNum == 10)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A card below 10 that is not 1 breaks the all-high path unless it is wild, and then the
    /// remaining non-wild cards must all differ. Otherwise the run rule applies with wild pairs
    /// skipped; for example, 4,5,wild,7,8 passes because 4 and 8 differ by exactly 4.
    /// </summary>
    public bool WildStraight()
    {
        bool bAllHigh = true;
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value < 10 && CardDeal[i].Card.Value != 1)
            {
                if (CardDeal[i].Card.Value == WildValue)
                {
                    bAllHigh = true;
                }
                else
                {
                    bAllHigh = false;
                    break;
                }
            }
        }
        if (bAllHigh)
        {
            int indexNum = 0;
            for (int i = 0; i < 5; i++)
            {
                for (int j = i + 1; j < 5; j++)
                {
                    if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[j].Card.Value != WildValue && CardDeal[i].Card.Value != WildValue)
                    {
                        indexNum++;
                    }
                }
            }
            if (indexNum == 0)
            {
                return true;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) >= 5 || Mathf.Abs(CardDeal[j].Card.Value - CardDeal[i].Card.Value) == 0)
                {
                    if (CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Passes on natural trips (3), a pair plus one wild (1 and 1), or two wilds with no natural
    /// pair (0 and 2).
    /// </summary>
    public bool WildThreeOfKind()
    {
        int indexNum = 0;
        int wildNum = 0;

        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                {
                    indexNum++;
                }

            }
        }

        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value == WildValue)
            {
                wildNum++;
            }
        }

        if (indexNum == 3 || (indexNum == 1 && wildNum == 1) || (indexNum == 0 && wildNum == 2))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Passes on two natural pairs, one pair plus one wild, or exactly two wilds whatever the other
    /// cards are.
    /// </summary>
    public bool WildTwoPair()
    {
        int indexNum = 0;
        int wildNum = 0;

        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value && CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                {
                    indexNum++;
                }

            }
        }

        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value == WildValue)
            {
                wildNum++;
            }
        }

        if (indexNum == 2 || (indexNum == 1 && wildNum == 1) || wildNum == 2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts high pairs (13 or 1) that hold no wild, counts wilds, and notes whether any card is
    /// 13 or 1. It passes on one high natural pair, one wild plus a high card with no high pair, or
    /// exactly two wilds. A high card that is itself the wild value also sets bOrBetter.
    /// </summary>
    public bool WildKingsOrBetter()
    {
        int indexNum = 0;
        bool bOrBetter = false;
        int wildNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (CardDeal[j].Card.Value >= 13 || CardDeal[j].Card.Value == 1)
                    {
                        if (CardDeal[i].Card.Value != WildValue && CardDeal[j].Card.Value != WildValue)
                        {
                            indexNum++;
                        }
                    }
                }
            }
        }
        
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value == WildValue)
            {
                wildNum++;
            }
            if (CardDeal[i].Card.Value >= 13 || CardDeal[i].Card.Value == 1)
            {
                bOrBetter = true;
            }
        }

        if (indexNum == 1 || (indexNum == 0 && wildNum == 1 && bOrBetter) || wildNum == 2)
        {
            return true;
        }
        return false;
    }

    //获取需要保持的cards
    public List<int> GetAssign()
    {
        // Builds a new local list of indices into CardDeal; it hides the Holds member that Draw
        // reads, and that member is not changed.
        List<int> Holds = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (!Holds.Contains(i))
                    {
                        Holds.Add(i);
                    }
                    if (!Holds.Contains(j))
                    {
                        Holds.Add(j);
                    }
                    // Each i stops at its first match, and later values of i add the rest of a
                    // set. For values 5,9,5,5,2 this gives [0,2,3]: i=0 matches j=2, then i=2
                    // matches j=3.
                    break;
                }

            }
        }
        return Holds;
    }

    public List<int> GetAssignWild()
    {
        List<int> Holds = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDeal[j].Card.Value == CardDeal[i].Card.Value)
                {
                    if (!Holds.Contains(i))
                    {
                        Holds.Add(i);
                    }
                    if (!Holds.Contains(j))
                    {
                        Holds.Add(j);
                    }
                    break;
                }
                else
                {
                    // A wild card at i with no equal card ahead of it is held on its own. A wild
                    // that equals the next card was already taken by the equality branch.
                    if (CardDeal[i].Card.Value == WildValue)
                    {
                        if (!Holds.Contains(i))
                        {
                            Holds.Add(i);
                        }
                        break;
                    }
                }

            }
            // Index 4 has no later cards, so its inner loop never runs; a wild in the last slot is
            // added here instead.
            if (i == 4 && CardDeal[i].Card.Value == WildValue)
            {
                if (!Holds.Contains(4))
                {
                    Holds.Add(i);
                }
            }
        }
        return Holds;
    }

    /// <summary>
    /// Returns the index of every wild card, in order.
    /// </summary>
    public List<int> GetAssignWild2()
    {
        List<int> Holds = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            if (CardDeal[i].Card.Value == WildValue)
            {
                Holds.Add(i);
            }
        }
        return Holds;
    }

    /// <summary>
    /// Picks one unheld card to keep: the first card of value 1 is returned at once, otherwise the
    /// highest value wins. Because the test is &gt;=, a tie goes to the later index. For example,
    /// with Holds [0,1] and values 12,12,7 at indices 2,3,4, the result is 3. The result is -1 only
    /// when all five indices are held.
    /// </summary>
    public int GetAssignWildMore(List<int> Holds)
    {
        int bestIndex = -1;
        int highestValue = 0;

        for (int i = 0; i < 5; i++)
        {
            if (!Holds.Contains(i))
            {
                if (CardDeal[i].Card.Value == 1)
                {
                   bestIndex = i;
                   return bestIndex;
                }
                if (CardDeal[i].Card.Value >= highestValue)
                {
                    highestValue = CardDeal[i].Card.Value;
                    bestIndex = i;
                }
            }
        }
        return bestIndex;
    }
    #endregion

    //natural
   
    #region 自然状态算法
    public bool RoyalFlush_N()
    {
        // Same test as RoyalFlush, but it reads the Card values in CardDealNatural directly, so it
        // needs all five natural cards in place (Draw fills them).
        bool bFlush = true;
        for (int i = 0; i < 5; i++)
        {
            if (CardDealNatural[i].Value < 10 && CardDealNatural[i].Value != 1)
            {
                bFlush = false;
                return bFlush;
            }
            if (i != 0 && CardDealNatural[i].CardSuit != CardDealNatural[i - 1].CardSuit)
            {
                bFlush = false;
                return bFlush;
            }
        }
        return bFlush;
    }

    /// <summary>
    /// Same as StraightFlush, applied to CardDealNatural: one suit, then all high or a run of five
    /// distinct values that differ by at most 4.
    /// </summary>
    public bool StraightFlush_N()
    {
        bool bAllHigh = true;
        //花色检查
        for (int i = 0; i < 5; i++)
        {
            if (i != 0 && CardDealNatural[i].CardSuit != CardDealNatural[i - 1].CardSuit)
            {
                return false;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            if (CardDealNatural[i].Value < 10 && CardDealNatural[i].Value != 1)
            {
                bAllHigh = false;
                break;
            }
        }
        if (bAllHigh)
        {
            return true;
        }
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (Mathf.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) >= 5 || Mathf.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Same suit chain as Flush, over CardDealNatural.
    /// </summary>
    public bool Flush_N()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i != 0 && CardDealNatural[i].CardSuit != CardDealNatural[i - 1].CardSuit)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Same two paths as Straight: five distinct high values, or five distinct values where no two
    /// differ by 5 or more.
    /// </summary>
    public bool Straight_N()
    {
        bool bAllHigh = true;
        for (int i = 0; i < 5; i++)
        {
            if (CardDealNatural[i].Value < 10 && CardDealNatural[i].Value != 1)
            {
                bAllHigh = false;
                break;
            }
        }
        if (bAllHigh)
        {
            int indexNum = 0;
            for (int i = 0; i < 5; i++)
            {
                for (int j = i + 1; j < 5; j++)
                {
                    if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                    {
                        indexNum++;
                    }
                }
            }
            if (indexNum == 0)
            {
                return true;
            }
        }
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (Mathf.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) >= 5 || Mathf.Abs(CardDealNatural[j].Value - CardDealNatural[i].Value) == 0)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Exactly 6 equal-value pairs, four of a kind, as in FourOfKind.
    /// </summary>
    public bool FourOfKind_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 6)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exactly 4 equal pairs: three of one value and a pair of another.
    /// </summary>
    public bool FullHouse_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 4)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exactly 3 equal pairs: trips with two unmatched cards.
    /// </summary>
    public bool ThreeOfKind_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 3)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exactly 2 equal pairs: two separate pairs.
    /// </summary>
    public bool TwoPair_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    indexNum++;
                }

            }
        }
        if (indexNum == 2)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exactly one pair of 13 or 1 counted; lower pairs are ignored, as in KingsOrBetter.
    /// </summary>
    public bool KingsOrBetter_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    if (CardDealNatural[j].Value >= 13 || CardDealNatural[j].Value == 1)
                    {
                        indexNum++;
                    }

                }

            }
        }
        if (indexNum == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exactly one pair of 11 or above, or of 1, counted.
    /// </summary>
    public bool JacksOrBetter_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    if (CardDealNatural[j].Value >= 11 || CardDealNatural[j].Value == 1)
                    {
                        indexNum++;
                    }

                }

            }
        }
        if (indexNum == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Exactly one pair of 10 or above, or of 1; as in TensOrBetter, the ace test reads the first
    /// card of the pair.
    /// </summary>
    public bool TensOrBetter_N()
    {
        int indexNum = 0;
        for (int i = 0; i < 5; i++)
        {
            for (int j = i + 1; j < 5; j++)
            {
                if (CardDealNatural[j].Value == CardDealNatural[i].Value)
                {
                    if (CardDealNatural[j].Value >= 10 || CardDealNatural[i].Value == 1)
                    {
                        indexNum++;
                    }

                }

            }
        }
        if (indexNum == 1)
        {
            return true;
        }
        return false;
    }
    #endregion
}
