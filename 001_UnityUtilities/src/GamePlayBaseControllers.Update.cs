using UnityEngine;

public partial class GamePlayBaseControllers : BaseSceneController
{
	/// <summary>
	/// The table's hand, frame by frame: deal, show, EV, hint, hold, draw, result, award end.
	/// </summary>
	protected override void Update()
	{
		base.Update();

		PlayTimeAchievement += Time.unscaledDeltaTime;
		if (PlayTimeAchievement >= 1f)
		{
			AchievementModel.Instance.PlayTime += PlayTimeAchievement;
			PlayTimeAchievement = 0f;
			AchievementModel.Instance.PlayTimeDetect();
		}

		if (IsPause)
		{
			return;
		}

		// The first turn starts once the bottom bar has slid in.
		if (!this.IsGameTurnIntial)
		{
			if (this.IsGameIntial && this.CurPlayBottomBe.IsEffectInComplete)
			{
				this.GameTurnIntial();
			}
			return;
		}

		this.BrokenDetect();

		if (this.IsDealing)
		{
			this.CardDealing();
		}
		if (this.IsDeal && !this.IsDealComplete)
		{
			this.CardShowing();
		}
		if (!this.IsDeal || this.IsDealing || !this.IsDealComplete)
		{
			return;
		}

		if (!this.IsDrawComplete)
		{
			if (!this.IsEVComplete)
			{
				this.EVCalculateDelay += Time.deltaTime;
				if (this.EVCalculateDelay >= GamePlayBaseControllers.EVCalculateDelayDefault)
				{
					this.EVDrawPoker();
					this.IsEVComplete = true;
				}
			}
			else if (!this.IsAutomaticHoldComplete)
			{
				this.AutomaticHoldDelay += Time.deltaTime;
				if (this.AutomaticHoldDelay >= GamePlayBaseControllers.AutomaticHoldDelayDefault)
				{
					this.AutomaticHoldPoker();
					this.IsAutomaticHoldComplete = true;
					this.LockEnable();
					this.CurPlayBottomBe.CurDealDrawBe.DrawEnable();
				}
			}
			else if (this.IsDraw)
			{
				// The drawn cards are dealt into the empty slots and shown like the first five.
				this.Draw();
				this.DealingIndex = 0;
				this.DealIndex = 0;
				this.IsDealComplete = false;
			}
		}
		else if (!this.IsResult)
		{
			this.ResultDelay += Time.deltaTime;
			if (this.ResultDelay >= GamePlayBaseControllers.ResultDelayDefault)
			{
				this.IsResult = true;
				this.Result();
			}
		}
		else if (!this.IsAwardEndComplete)
		{
			this.AwardEndDelay -= Time.deltaTime;
			if (this.AwardEndDelay <= 0f)
			{
				this.AwardEnd();
				this.IsFirstDealing = false;
			}
		}
	}

	/// <summary>
	/// Every DealingIntervalTime a card goes face down to the next empty slot: past the end on the
	/// first deal, a null slot after a draw.
	/// </summary>
	void CardDealing()
	{
		while (this.DealingIndex < this.CardDeal.Count && this.CardDeal[this.DealingIndex] != null)
		{
			this.DealingIndex++;
		}
		if (this.DealingIndex >= 5)
		{
			this.IsDealing = false;
			// The guide lifts the DEAL button once the first five lie on the table.
			if (!this.IsDeal && NewbieGuideManagerBe.IsNewbieGuide && NewbieGuideManagerBe.NewbieGuideStep == 2)
			{
				this.CurNewbieGuideBe.ShowDeal();
			}
			return;
		}

		this.DealingIntervalTime -= Time.deltaTime;
		if (this.DealingIntervalTime > 0f)
		{
			return;
		}
		this.DealingIntervalTime = GamePlayBaseControllers.DealingIntervalTimeDefault;

		Card card = null;
		if (this.IsDrawComplete)
		{
			card = this.CardDealNatural.Find(c => !this.CardDeal.Exists(b => b != null && b.Card == c));
		}
		else if (NewbieGuideManagerBe.IsNewbieGuide && this.NewbieGuideCardList != null)
		{
			card = this.NewbieGuideCardList[0];
			this.NewbieGuideCardList.RemoveAt(0);
		}
		else
		{
			card = this.CardNotDeal[IsCardTest ? 0 : Random.Range(0, this.CardNotDeal.Count)];
			this.CardNotDeal.Remove(card);
		}

		GameObject cardGo = GameObject.Instantiate(this.CurCardResourceBe.CardGo);
		cardGo.transform.SetParent(this.GameContainer.transform, false);
		cardGo.transform.localPosition = this.CardPositionsNotDeal;
		cardGo.transform.localEulerAngles = this.CardRotationNotDeal;
		CardBe cardBe = cardGo.GetComponent<CardBe>();
		cardBe.CardBgSprite = this.CurCardResourceBe.CardBg;
		cardBe.CardValueSprite = this.CardSpriteGet(card);
		cardBe.Intial(card, this.DealingIndex, this.CardPositions[this.DealingIndex]);
		cardBe.LockUnlockAction = this.LockUnLock;
		cardBe.LockDisable();
		cardBe.ToTar();
		if (this.DealingIndex < this.CardDeal.Count)
		{
			this.CardDeal[this.DealingIndex] = cardBe;
		}
		else
		{
			this.CardDeal.Add(cardBe);
		}
	}

	/// <summary>
	/// Every DealIntervalTime the next dealt card turns face up; cards already up are passed over.
	/// </summary>
	void CardShowing()
	{
		while (this.DealIndex < this.CardDeal.Count && this.CardDeal[this.DealIndex] != null && this.CardDeal[this.DealIndex].IsShow)
		{
			this.DealIndex++;
		}
		if (this.DealIndex >= 5)
		{
			this.IsDealComplete = true;
			return;
		}

		this.DealIntervalTime -= Time.deltaTime;
		if (this.DealIntervalTime > 0f || this.DealIndex >= this.CardDeal.Count || this.CardDeal[this.DealIndex] == null)
		{
			return;
		}
		this.DealIntervalTime = GamePlayBaseControllers.DealIntervalTimeDefault;
		this.CardDeal[this.DealIndex].Show();
		this.DealIndex++;
	}

	/// <summary>
	/// At an idle table, as Home's BrokenDetect: the broken bonus when it is due.
	/// </summary>
	void BrokenDetect()
	{
		if (!this.IsBrokenDetectNeed || !this.IsNotGaming() || !TimeManager.Instance.Sync)
		{
			return;
		}
		this.IsBrokenDetectNeed = false;

		if (UserModel.Instance.ChipBonusBrokenEnable())
		{
			TipGetChipsBrokenControllers.CurChipsGet = ConfigSettingModel.Instance.Common.BonusBroken.Amount;
			TipGetChipsBrokenControllers.IntialPosition = Vector3.zero;
			TipGetChipsBrokenControllers.CurParticlesChipAdCollect = HomeControllers.Instance.CurParticlesChipAdCollect;
			this.Popup("TipGetChipsBroken");
		}
	}
}
