/*
 * Runs a five-card draw poker table in a Unity scene. OnView finds the UI parts, derives the
 * sibling modes from CurMode1 and calls GameIntial to reset the table and bet. DealDraw is the
 * single button handler that moves a hand forward: it deals while IsDeal is false, draws while
 * IsDraw is false, and starts a new hand through GameTurnIntial once IsAwardEndComplete is set.
 * Static fields such as InstanceBase, CurMode1 to CurMode5 and WildValue carry state to and from
 * other controllers. Holds collects the held card positions through LockUnLock, and
 * EVDrawPokerShow compares it with the first entry of EVManagerBe.DrawEVList.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Language;
using System.Collections.Generic;
using DG.Tweening;

public partial class GamePlayBaseControllers : BaseSceneController
{
	//Deal  
	public const float DealingIntervalTimeDefault = 0.04f;
	/// <summary>
	/// Starting value of DealIntervalTime; from the second hand on, GameTurnIntial sets that field
	/// to 0.72 instead.
	/// </summary>
	public const float DealIntervalTimeDefault = 0.04f; 
	public const float EVCalculateDelayDefault = 0.1f;
	public const float AutomaticHoldDelayDefault = 0.1f;
	public const float ResultDelayDefault = 0.6f;
	/// <summary>
	/// GameTurnIntial copies this into AwardEndDelay at the start of every hand.
	/// </summary>
	public const float AwardEndDelayDefault = 0.5f;

	//Instance
	public static GamePlayBaseControllers InstanceBase = null;

	//Base
	public static bool IsGamePlayBase = false;

	public static bool IsPause;
	/// <summary>
	/// When true and the config EVTest string is non-empty, InitCard puts the listed cards at the
	/// head of CardNotDeal, ahead of the full deck.
	/// </summary>
	public static bool IsCardTest = false;

	//Mode
	public static Mode CurMode;

	/// <summary>
	/// CurMode1 must be set before OnView runs; OnView reads CurMode1.Id to look up CurMode2 to
	/// CurMode5 for bet-base ids 1 to 4, and the pay table popup receives all five.
	/// </summary>
	public static Mode CurMode1;
	public static Mode CurMode2;
	public static Mode CurMode3;
	public static Mode CurMode4;
	public static Mode CurMode5;

	//Bg
	public RectTransform BgRectTransform = null;

	//Top
	public PlayTopBe CurPlayTopBe = null;


	//Middle
	public GameObject Middle = null;

	/// <summary>
	/// Supplies the card sprite arrays that CardSpriteGet indexes by Value - 1.
	/// </summary>
	public CardResourceBe CurCardResourceBe;
	public GameObject GameContainer = null;

	//Bottom
	public PlayBottomBe CurPlayBottomBe = null;

	//Front
	public PlayFrontBe CurPlayFrontBe = null;

	public GameObject CurFrontWGo = null;

	//Card
	/// <summary>
	/// 隱藏著的卡片未發牌位置
	/// </summary>
	protected Vector3 CardPositionsNotDeal = new Vector2(0f, 600f);
	/// <summary>
	/// 隱藏著的卡片未發牌旋轉角度
	/// </summary>
	protected Vector3 CardRotationNotDeal = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// 隱藏著的卡片未發牌
	/// </summary>
	protected List<Card> CardNotDeal = new List<Card>();
	/// <summary>
	/// 隱藏著的卡片未發牌
	/// 針對2.5 Crd 機種魔術記牌卡
	/// </summary>
	protected List<Card> CardNotDealCRD = new List<Card>();
	protected List<Card> CardDealNatural = new List<Card>();
	/// <summary>
	/// Card objects currently on the table; GameTurnIntial calls Remove on each with its list index
	/// before clearing the list.
	/// </summary>
	public List<CardBe> CardDeal = new List<CardBe>();


	//發牌
	protected bool IsFirstDealing = true;
	/// <summary>
	/// While true, DealDraw ignores presses in both the deal and the new-hand branches.
	/// </summary>
	protected bool IsDealing = false;
	protected int DealingIndex = 0;
	/// <summary>
	/// Reset by GameTurnIntial: the base is 0.04, doubled to 0.08 on the first deal, and raised by
	/// 0.4 when old cards had to be removed, so a later hand gives 0.04 + 0.4 = 0.44.
	/// </summary>
	private float DealingIntervalTime = GamePlayBaseControllers.DealingIntervalTimeDefault;

	/// <summary>
	/// 每張卡片的位置
	/// </summary>
	protected List<Vector2> CardPositions = new List<Vector2>
	{
			new Vector2(0f, -26f),
			new Vector2(240f, -26f),
			new Vector2(-240f, -26f),
			new Vector2(480f, -26f),
			new Vector2(-480f, -26f),
	};

	//發牌
	public bool IsDeal = false;
	protected bool IsDealComplete = false;
	protected int DealIndex = 0;

	private float DealIntervalTime = GamePlayBaseControllers.DealIntervalTimeDefault;

	//EV
	public bool IsEVNeedShow = false;
	public bool IsEV = false;
	/// <summary>
	/// Starts at 1, but GameTurnIntial sets it to 0 at the start of every hand.
	/// </summary>
	public float EVCalculateDelay = 1f;
	public bool IsEVCalculateComplete = false;
	public bool IsEVComplete = false;
	/// <summary>
	/// Once set, EVDrawPokerShow returns at once, so the trainer count is charged only once per
	/// hand.
	/// </summary>
	public bool IsEVShowComplete = false;

	//自動Hold
	protected bool IsAutomaticHold = true;
	protected bool IsAutomaticHoldComplete = false;
	protected float AutomaticHoldDelay;
	/// <summary>
	/// Positions of held cards; LockUnLock adds a position at most once, and GameTurnIntial clears
	/// the list each hand.
	/// </summary>
	protected List<int> Holds = new List<int>();

	//換牌
	public bool IsDraw = false;
	protected bool IsDrawComplete = false;


	//結果
	protected bool IsResult = false;
	protected bool IsResultComplete = false;
	protected float ResultDelay;
	protected int AwardType = 0;
	protected float WinAmount = 0f;
	protected bool IsAwardEnd = false;
	protected bool IsAwardEndComplete = false;
	/// <summary>
	/// Set from AwardEndDelayDefault in GameTurnIntial.
	/// </summary>
	protected float AwardEndDelay;

	public WinnerBe CurWinnerBe = null;
	public LostBe CurLostBe = null;
	public bool MiniGame = false;

	protected float AutoNextTurnDelay;

	//Guide
	public GameObject NewbieGuideGo = null;
	public NewbieGuideBe CurNewbieGuideBe = null;
	protected List<Card> NewbieGuideCardList = null;

	//Game
	private bool IsGameIntial = false;
	private bool IsGameTurnIntial = false;
	public bool IsGameStart = false;
	/// <summary>
	/// Result of the last EVDrawPokerShow comparison between Holds and the first DrawEVList entry.
	/// </summary>
	bool IsEVBestHold = false;
	/// <summary>
	/// Cleared every hand; AutomaticHoldPoker plays its hint sound only when this is above zero.
	/// </summary>
	public int AutomaticHoldPokerCount = 0;
	public int AutomaticHoldWildPokerCount = 0;

	//EV
	protected List<Card> CardAll = new List<Card>();
	protected List<CardStatistics> CardStatisticsAll = new List<CardStatistics>();
	protected List<Card> CardKeep = new List<Card>();
	protected List<string> CardKeepString = new List<string>();
	protected List<CardStatistics> CardStatisticsKeep = new List<CardStatistics>();
	protected List<Card> CardDraw = new List<Card>();
	protected List<string> CardDrawString = new List<string>();
	protected List<CardStatistics> CardStatisticsDraw = new List<CardStatistics>();

	//EVTag
	protected List<int> EVTag = new List<int>();

	//JW
	protected int RoyalFlushID = 1;
	protected int StraightFlushID = 2;
	/// <summary>
	/// Unlike the other hand ids this is a list, and it starts empty.
	/// </summary>
	protected List<int> FourOfKindID = new List<int>();
	protected int FullHouseID = 4;
	protected int FlushID = 5;
	protected int StraightID = 6;
	protected int ThreeOfKindID = 7;
	protected int TwoPairID = 8;
	protected int JacksOrBetterID = 9;
	protected int TensOrBetterID = 10;

	/// <summary>
	/// Hand ids for the JW tables, numbered 1 to 11 from the top hand down.
	/// </summary>
	protected int JW_NaturalRoyalFlush = 1;
	protected int JW_JokerRoyalFlush = 2;
	protected int JW_FiveofaKind = 3;
	protected int JW_StraightFlush = 4;
	protected int JW_Fourofakind = 5;
	protected int JW_FullHouse = 6;
	protected int JW_Flush = 7;
	protected int JW_Straight = 8;
	protected int JW_Threeofakind = 9;
	protected int JW_TwoPair = 10;
	protected int JW_KingsorBetter = 11;

	//DW
	//Duces
	protected int DW_NaturalRoyalFlush = 1;
	/// <summary>
	/// Hand ids for the DW tables, numbered 1 to 10 in the same way as the JW ids.
	/// </summary>
	protected int DW_FourDeuces = 2;
	protected int DW_WildRoyalFlush = 3;
	protected int DW_FiveofaKind = 4;
	protected int DW_StraightFlush = 5;
	protected int DW_FourofaKind = 6;
	protected int DW_FullHouse = 7;
	protected int DW_Flush = 8;
	protected int DW_Straight = 9;
	protected int DW_ThreeofaKind = 10;

	private float PlayTimeAchievement;

	public bool IsBrokenDetectNeed;

	/// <summary>
	/// 如是1,代表是Base
	/// 在EV時用來判斷各種情況
	/// </summary>
	public static int ModeBase = 1;

	/// <summary>
	/// 現在顯示的ModeId值
	/// </summary>
	public static int CurModeId = 1;

	/// <summary>
	/// 紀錄牌局wild牌的值,在魔術記牌,mini game判斷使用
	/// </summary>
	public static int WildValue = -99;



	/// <summary>
	/// Sets the shared instance early; OnView sets it again in case another controller took the
	/// slot in between.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();

		GamePlayBaseControllers.InstanceBase = this;
	}

	protected override void Start()
	{
		base.Start();
	}

	/// <summary>
	/// FindObject runs before base.OnView so the UI references exist first, and GameIntial runs
	/// last because it uses them.
	/// </summary>
	public override void OnView()
	{
		GamePlayBaseControllers.InstanceBase = this;
		GamePlayBaseControllers.IsGamePlayBase = true;

		this.FindObject();

		base.OnView();

		// Needs CurMode1 to be non-null here, because its Id is read directly.
		CurMode2 = ConfigSettingModel.ModeGetByBetBaseId(1, CurMode1.Id);
		CurMode3 = ConfigSettingModel.ModeGetByBetBaseId(2, CurMode1.Id);
		CurMode4 = ConfigSettingModel.ModeGetByBetBaseId(3, CurMode1.Id);
		CurMode5 = ConfigSettingModel.ModeGetByBetBaseId(4, CurMode1.Id);

		MusicManager.ChangeMusic(MusicManager.PlayBgClip);

		MainController.Instance.SetGameSpeed(false);
		this.GameIntial();

		if (GoogleAnalyticsManager.Instance != null)
		{
			GoogleAnalyticsManager.Instance.Log("LogScreen", this.name);
		}
	}

	/// <summary>
	/// Finds children by fixed paths under PlayMain. CurFrontWGo is looked up across the whole
	/// scene, not under this transform.
	/// </summary>
	protected virtual void FindObject()
	{
		this.BgRectTransform = this.transform.Find("PlayMain/Bg").GetComponent<RectTransform>();
		//Top
		this.CurPlayTopBe =
			this.transform.Find("PlayMain/Top").GetComponent<PlayTopBe>();
		this.CurPlayTopBe.SetInstance();
		//Middle
		this.Middle = this.transform.Find("PlayMain/Middle").gameObject;
		this.CurCardResourceBe =
			this.transform.Find("PlayMain/Middle/CardResource").GetComponent<CardResourceBe>();
		this.GameContainer = transform.Find("PlayMain/Middle/GameContainer").gameObject;
		//Winner / Lost
		this.CurWinnerBe =
			transform.Find("PlayMain/Front/Winner").GetComponent<WinnerBe>();
		this.CurLostBe =
			transform.Find("PlayMain/Front/Lost").GetComponent<LostBe>();
		//Bottom
		this.CurPlayBottomBe =
			transform.Find("PlayMain/Bottom").GetComponent<PlayBottomBe>();
		this.CurPlayBottomBe.SetInstance();
		//Front
		this.CurPlayFrontBe =
			this.transform.Find("PlayMain/Front").GetComponent<PlayFrontBe>();
		this.CurPlayFrontBe.SetInstance();
		this.CurFrontWGo =
			GameObject.Find("PlayMain_W/FrontW");

		if (this.CurPlayTopBe.CurFavoBoxManager != null)
		{
			this.CurPlayTopBe.CurFavoBoxManager.Reset();
		}

		//NewbieGuide
		if (NewbieGuideManagerBe.IsNewbieGuide && CurMode1.Id == 1)
		{
			// The guide gets a fixed list of ten cards in insertion order in place of a shuffled
			// deck.
			this.NewbieGuideGo = this.transform.Find("NewbieGuide").gameObject;
			this.CurNewbieGuideBe =
				this.transform.Find("NewbieGuide").GetComponent<NewbieGuideBe>();
			this.CurNewbieGuideBe.NewbieGuideStart();
			this.NewbieGuideCardList = new List<Card>();
			Card Card1 = new Card();
			Card1.CardSuit = Suit.Hearts;
			Card1.Value = 11;
			this.NewbieGuideCardList.Add(Card1);
			Card Card2 = new Card();
			Card2.CardSuit = Suit.Diamonds;
			Card2.Value = 9;
			this.NewbieGuideCardList.Add(Card2);
			Card Card3 = new Card();
			Card3.CardSuit = Suit.Spades;
			Card3.Value = 8;
			this.NewbieGuideCardList.Add(Card3);
			Card Card4 = new Card();
			Card4.CardSuit = Suit.Clubs;
			Card4.Value = 11;
			this.NewbieGuideCardList.Add(Card4);
			Card Card5 = new Card();
			Card5.CardSuit = Suit.Spades;
			Card5.Value = 11;
			this.NewbieGuideCardList.Add(Card5);
			Card Card6 = new Card();
			Card6.CardSuit = Suit.Hearts;
			Card6.Value = 6;
			this.NewbieGuideCardList.Add(Card6);
			Card Card7 = new Card();
			Card7.CardSuit = Suit.Spades;
			Card7.Value = 6;
			this.NewbieGuideCardList.Add(Card7);
			Card Card8 = new Card();
			Card8.CardSuit = Suit.Clubs;
			Card8.Value = 6;
			this.NewbieGuideCardList.Add(Card8);
			Card Card9 = new Card();
			Card9.CardSuit = Suit.Diamonds;
			Card9.Value = 6;
			this.NewbieGuideCardList.Add(Card9);
			Card Card10 = new Card();
			Card10.CardSuit = Suit.Hearts;
			Card10.Value = 10;
			this.NewbieGuideCardList.Add(Card10);
		}
	}

	public override void OnFocus()
	{
		base.OnFocus();
	}

	/// <summary>
	/// Checks run in priority order: the newbie guide and an open favo box block the key, an open
	/// group-finish panel is collected, and an open EV panel is closed. Only after these does it
	/// leave the game or ask for confirmation.
	/// </summary>
	public override void OnBackKeyPressed()
	{
		base.OnBackKeyPressed();

		if (NewbieGuideManagerBe.IsNewbieGuide)
		{
			return;
		}

		if (this.CurPlayFrontBe.CurFavoBoxOpenManagers.gameObject.activeSelf)
		{
			return;
		}

		if (this.CurPlayFrontBe.CurFavoGroupFinishManager.gameObject.activeSelf)
		{
			this.CurPlayFrontBe.CurFavoGroupFinishManager.OnCollect();
			return;
		}

		if (this.CurPlayFrontBe.CurEVGo.activeSelf)
		{
			this.CurPlayFrontBe.EVClose();
			return;
		}

		// Leaves at once between hands; during a hand, OnToHome runs only from the quit popup's OK
		// action.
		if (this.IsNotGaming())
		{
			this.OnToHome();
		}
		else
		{
			TipGameQuitControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "Tip", "TIPS");
			TipGameQuitControllers.Content = LanguageService.Instance.GetFromFile("Common", "Areleave", "Are you sure to leave?");
			TipGameQuitControllers.OKAction = this.OnToHome;
			TipGameQuitControllers.IntialPosition = Vector3.zero;
			this.Popup("TipGameQuit");
		}
	}

	/// <summary>
	/// Saves data before navigating away, and ends any chip-collect particle effects still active
	/// on the home and front screens.
	/// </summary>
	public void OnToHome()
	{
		MainController.Instance.DataSave();

		if (HomeControllers.Instance.CurParticlesChipAdCollect.gameObject.activeSelf)
		{
			//Home
			HomeControllers.Instance.CurParticlesChipAdCollect.EffectEnd();
		}

		if (this.CurPlayFrontBe.CurParticlesChipCollectsCollect.gameObject.activeSelf)
		{
			CurPlayFrontBe.CurParticlesChipCollectsCollect.EffectEnd();
		}

		// Cleared before NavigateTo so nothing reads this scene as the active game once it has
		// left.
		GamePlayBaseControllers.IsGamePlayBase = false;
		this.NavigateTo("Home");

		//Track
		if (TrackingChipBe.Instance != null)
		{
			TrackingChipBe.Instance.TrackingCurrency();
		}
	}

	public virtual void OnHomeBtnClick(GameObject btnGo)
	{
		this.OnBackKeyPressed();
	}

	/// <summary>
	/// Copies all five modes, because the pay table controller keeps its own static copies.
	/// </summary>
	public virtual void OnPayTableBtnClick(GameObject btnGo)
	{
		PayTableControllers.CurMode1 = CurMode1;
		PayTableControllers.CurMode2 = CurMode2;
		PayTableControllers.CurMode3 = CurMode3;
		PayTableControllers.CurMode4 = CurMode4;
		PayTableControllers.CurMode5 = CurMode5;

		PayTableControllers.IntialPosition = btnGo.transform.position;

		this.Popup("PayTable");
	}

	public virtual void OnFavoBtnClick(GameObject btnGo)
	{
		//Navigate
		FavoGroupControllers.IsBookOpenEffect = true;
		FavoGroupControllers.BackType = 2;
		MainController.Instance.NavigateTo("FavoGroup", true);
	}

	public virtual void OnSettingBtnClick(GameObject btnGo)
	{
		SettingControllers.IntialPosition = btnGo.transform.position;

		this.Popup("Setting");
	}

	/// <summary>
	/// Replaces GameContainer with a fresh empty object at local (0, 18, 0) under Middle. Unity
	/// defers Destroy to the end of the frame, so SetActive(false) hides the old container right
	/// away.
	/// </summary>
	protected virtual void GameIntial()
	{
		InstanceBase.CurPlayTopBe.EffectIn();
		InstanceBase.CurPlayBottomBe.EffectIn();

		this.CurPlayTopBe.Intial();

		this.GameContainer.gameObject.SetActive(false);
		GameObject.Destroy(this.GameContainer);
		GameObject NewGameObjectContainer = new GameObject();
		NewGameObjectContainer.name = "GameContainer";
		NewGameObjectContainer.transform.SetParent(this.Middle.transform, false);
		NewGameObjectContainer.transform.localPosition = new Vector3(0f, 18f, 0f);
		this.GameContainer = NewGameObjectContainer;




		this.IsGameIntial = true;
		this.IsGameTurnIntial = false;
		this.IsGameStart = false;

		CardDeal.Clear();
		CardDealNatural.Clear();
		this.IsFirstDealing = true;
		this.IsDeal = false;

		this.IsAwardEndComplete = false;

		this.CurWinnerBe.Intial();
		this.CurLostBe.Intial();

		//Bet
		InstanceBase.CurPlayTopBe.CurChipStepPlayBe.Bet = 0;
		// The base bet of 10 is also copied into the static ChipBetBe.ChipBetBase so chip objects
		// use the same value.
		InstanceBase.CurPlayBottomBe.ChipBetBase = 10;
		ChipBetBe.ChipBetBase = InstanceBase.CurPlayBottomBe.ChipBetBase;
		InstanceBase.CurPlayBottomBe.BetIntial();
		InstanceBase.CurPlayBottomBe.ChipBet = 0;
		// Selects the first bet base as the starting choice.
		InstanceBase.CurPlayBottomBe.SetBetBase(BetBaseItemManageBe.GetBetBaseFirst());
	}

	/// <summary>
	/// 每回合開始前的初始化＋開始
	/// </summary>
	public void GameTurnIntial()
	{
		// Every hand runs this first: it rebuilds the deck, removes the old card objects and
		// resets each phase flag and delay.
		this.IsGameTurnIntial = true;
		this.IsGameStart = true;

		this.InitCard();

		// True only when cards from a previous hand were on the table; that adds 0.4 to the
		// dealing interval below.
		bool IsChangePosition = false;
		if (this.CardDeal != null && this.CardDeal.Count > 0)
		{
			for (int i = 0; i < this.CardDeal.Count; i++)
			{
				CardBe Card = CardDeal[i];
				if (Card != null)
				{
					Card.Remove(i);	
				}
			}
			IsChangePosition = true;
		}

		CardDeal.Clear();
		CardDealNatural.Clear();

		if (this.IsFirstDealing)
		{
			this.IsDealing = true;
		}
		else
		{
			this.IsDealing = false;
		}

		this.DealingIndex = 0;
		this.DealingIntervalTime = GamePlayBaseControllers.DealingIntervalTimeDefault;

		if (this.IsFirstDealing)
		{
			this.DealingIntervalTime = GamePlayBaseControllers.DealingIntervalTimeDefault * 2f;
		}

		if (IsChangePosition)
		{
			this.DealingIntervalTime = this.DealingIntervalTime + 0.4f;
		}

		// Read before the reset at the end of this method. When DealDraw starts a new hand after
		// an award, this flag is still true, so the bet is not reset here.
		if (!this.IsAwardEndComplete)
		{
			InstanceBase.CurPlayBottomBe.ChipBet = 0;
			InstanceBase.CurPlayBottomBe.UnBetEffect();
			InstanceBase.CurPlayBottomBe.BetEnable();

			PlayBottomBe.LastBetIndex = 1;
			// Auto bet places bet index 1 with chip sounds muted, then turns the sound back on.
			if (UserModel.Instance.IsAutoBet)
			{
				ChipBetBe.IsSound = false;
				CurPlayBottomBe.Bet(PlayBottomBe.LastBetIndex);
				ChipBetBe.IsSound = true;
			}
			else
			{
				InstanceBase.CurPlayBottomBe.CurDealDrawBe.Reset();
			}
		}


		this.IsDeal = false;
		this.IsDealComplete = false;
		this.DealIndex = 0;

		//發牌
		if (!this.IsFirstDealing)
		{
			// On the first deal the field keeps its earlier value, 0.04 at first.
			this.DealIntervalTime = 0.72f;
		}

		//EV
		this.IsEVNeedShow = false;
		//當CurMode1是10BA廳,跳過EV動作
		if (UserModel.Instance.IsEV && !NewbieGuideManagerBe.IsNewbieGuide && CurMode1.Id != 4 && CurMode1.Id != 5)
		{
			this.IsEVNeedShow = true;
		}
		// IsEV is set on every hand; only IsEVNeedShow decides whether the trainer result is
		// shown.
		this.IsEV = true;
		this.EVCalculateDelay = 0f;
		this.IsEVCalculateComplete = false;
		this.IsEVComplete = false;
		this.IsEVShowComplete = false;
		EVManagerBe.Instance.GameTurnIntial();

		//Auto Hold
		this.IsAutomaticHold = true;
		this.IsAutomaticHoldComplete = false;
		this.AutomaticHoldDelay = 0f;
		Holds.Clear();
		AutomaticHoldPokerCount = 0;
		AutomaticHoldWildPokerCount = 0;

		//換牌
		this.IsDraw = false;
		this.IsDrawComplete = false;

		//結果
		this.IsResult = false;
		this.IsResultComplete = false;
		this.ResultDelay = 0f;
		AwardType = 0;
		WinAmount = 0f;
		this.IsAwardEnd = false;
		this.IsAwardEndComplete = false;
		this.AwardEndDelay = GamePlayBaseControllers.AwardEndDelayDefault;

		// A visible winner or loser panel is closed with its end effect; a hidden one is simply
		// reset.
		if (CurWinnerBe.gameObject.activeSelf)
		{
			CurWinnerBe.EffectEnd();
		}
		else
		{
			CurWinnerBe.Intial();
		}

		if (CurLostBe.gameObject.activeSelf)
		{
			CurLostBe.EffectEnd();
		}
		else
		{
			CurLostBe.Intial();
		}

		MiniGameCardControllers.WinAmount = 0;
		CurPlayFrontBe.MiniGameDisable();

		AutoNextTurnDelay = 0f;
	}

	/// <summary>
	/// 初始化所有卡片
	/// </summary>
	protected void InitCard()
	{
		// CardNotDealCRD is only cleared here, never filled.
		this.CardNotDeal.Clear();
		this.CardNotDealCRD.Clear();

		if (IsCardTest && !string.IsNullOrEmpty(ConfigSettingModel.Instance.Common.EVTest))
		{
			// Codes are comma-separated, like "10h" for Hearts 10. Suit letters are checked in the
			// order s, h, d, c. A code with none of them is skipped. Convert.ToInt32 throws if the
			// rest is not an integer.
			string[] CardArray = ConfigSettingModel.Instance.Common.EVTest.Split(',');
			string CardCode = string.Empty;
			for (int i = 0; i < CardArray.Length; i++)
			{
				CardCode = CardArray[i];
				//Spades
				if (CardCode.Contains("s"))
				{
					Card Card = new Card();
					Card.CardSuit = Suit.Spades;
					Card.Value = Convert.ToInt32(CardCode.Replace("s", string.Empty));
					CardNotDeal.Add(Card);
					continue;
				}
				//Hearts
				if (CardCode.Contains("h"))
				{
					Card Card = new Card();
					Card.CardSuit = Suit.Hearts;
					Card.Value = Convert.ToInt32(CardCode.Replace("h", string.Empty));
					CardNotDeal.Add(Card);
					continue;
				}
				//Diamonds
				if (CardCode.Contains("d"))
				{
					Card Card = new Card();
					Card.CardSuit = Suit.Diamonds;
					Card.Value = Convert.ToInt32(CardCode.Replace("d", string.Empty));
					CardNotDeal.Add(Card);
					continue;
				}
				//Clubs
				if (CardCode.Contains("c"))
				{
					Card Card = new Card();
					Card.CardSuit = Suit.Clubs;
					Card.Value = Convert.ToInt32(CardCode.Replace("c", string.Empty));
					CardNotDeal.Add(Card);
					continue;
				}
			}
		}


		// The full deck is added after any test cards, so those test cards appear twice in the
		// list. Suits go in the order spades, hearts, diamonds, clubs, with values 1 to 13.
		for (int i = 1; i <= 13; i++)
		{
			Card Card = new Card();
			Card.CardSuit = Suit.Spades;
			Card.Value = i;
			this.CardNotDeal.Add(Card);
		}

		for (int i = 1; i <= 13; i++)
		{
			Card Card = new Card();
			Card.CardSuit = Suit.Hearts;
			Card.Value = i;
			this.CardNotDeal.Add(Card);
		}

		for (int i = 1; i <= 13; i++)
		{
			Card Card = new Card();
			Card.CardSuit = Suit.Diamonds;
			Card.Value = i;
			this.CardNotDeal.Add(Card);
		}

		for (int i = 1; i <= 13; i++)
		{
			Card Card = new Card();
			Card.CardSuit = Suit.Clubs;
			Card.Value = i;
			this.CardNotDeal.Add(Card);
		}

		// A WildValue of -1 adds one red joker, giving 53 cards.
		if (WildValue == -1)
		{
			Card Card = new Card();
			Card.CardSuit = Suit.RedJoker;
			Card.Value = -1;
			this.CardNotDeal.Add(Card);
		}
	}

	/// <summary>
	/// 卡片圖片
	/// </summary>
	/// <returns></returns>
	public Sprite CardSpriteGet(Card inCard)
	{
		// Jokers are matched by suit. Other suits need Value from 1 to 13 and use index Value - 1,
		// so 13 maps to index 12. Any other value, or an unknown suit, returns null.
		Sprite newSprite = null;

		if (inCard.CardSuit == Suit.RedJoker)
		{
			newSprite = CurCardResourceBe.CardRedJoker;
		}
		else if (inCard.CardSuit == Suit.BlackJoker)
		{
			newSprite = CurCardResourceBe.CardBlackJoker;
		}
		else if (inCard.Value >= 1 && inCard.Value <= 13)
		{
			switch (inCard.CardSuit)
			{
				case Suit.Spades:
					newSprite = this.CurCardResourceBe.CardSpades[inCard.Value - 1];
					break;
				case Suit.Hearts:
					newSprite = this.CurCardResourceBe.CardHearts[inCard.Value - 1];
					break;
				case Suit.Diamonds:
					newSprite = this.CurCardResourceBe.CardDiamonds[inCard.Value - 1];
					break;
				case Suit.Clubs:
					newSprite = this.CurCardResourceBe.CardClubs[inCard.Value - 1];
					break;
			}
		}

		return newSprite;
	}

	/// <summary>
	/// 是否正在遊戲中/遊戲流程進行中/判斷機台狀態
	/// </summary>
	/// <returns></returns>
	public bool IsNotGaming()
	{
		// Returns true before any hand has started, and during the first hand until the deal is
		// pressed. After the first hand, any started hand counts as gaming.
		bool IsNotGaming = true;

		//初發
		if (this.IsGameStart)
		{
			//初發
			if (this.IsFirstDealing)
			{
				//發牌
				if (this.IsDeal)
				{
					IsNotGaming = false;
				}
			}
			//續發
			else
			{
				IsNotGaming = false;
			}
		}

		return IsNotGaming;
	}

	/// <summary>
	/// EV廳：別踩到BaseGame時,trainer功能的按鈕
	/// </summary>
	public virtual void DealDraw()
	{
		//Deal
		if (!IsDeal)
		{
			//Chip不足
			if (InstanceBase.CurPlayBottomBe.ChipBet <= 0)
			{
				// A bet of zero or less sends the player to a store: the first-purchase offer when
				// it is available, otherwise the main store.
				if (StoreFirstControllers.IsFirstItemAvailable())
				{
					StoreFirstControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					Popup("StoreFirst");
				}
				else
				{
					StoreControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					//Navigate
					MainController.Instance.NavigateTo("Store", true);
				}

			}
			//Chip不足
			else if (UserModel.Instance.Chip < InstanceBase.CurPlayBottomBe.ChipBet)
			{
				if (StoreFirstControllers.IsFirstItemAvailable())
				{
					StoreFirstControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					Popup("StoreFirst");
				}
				else
				{
					StoreControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					//Navigate
					MainController.Instance.NavigateTo("Store", true);
				}
			}
			//發牌換牌進行中
			else if (this.IsDealing)
			{
				return;
			}
			else
			{
				if (this.IsFirstDealing)
				{
					// On the very first deal IsDealing stays false; on later deals it is raised so
					// repeated presses are ignored.
					IsDealing = false;
				}
				else
				{
					this.IsDealing = true;
				}

				this.IsDeal = true;

				InstanceBase.CurPlayTopBe.HomeBtnDisable();

				// The bet is charged when the deal starts, and favo energy is added based on the
				// bet size.
				UserModel.Instance.Chip = UserModel.Instance.Chip - InstanceBase.CurPlayBottomBe.ChipBet;
				FavoModel.Instance.FavoEnergy = FavoModel.Instance.FavoEnergy + ConfigSettingModel.FavoEnergyGet(InstanceBase.CurPlayBottomBe.ChipBet);

				//Track
				if (TrackingChipBe.Instance != null)
				{
					TrackingChipBe.Instance.ConsumeCurrency("Chips", InstanceBase.CurPlayBottomBe.ChipBet, UserModel.Instance.Chip, CurMode.ShortName + "_Bet");
					TrackingChipBe.TrackingCurrencyCount++;
				}

				InstanceBase.CurPlayTopBe.CurChipStepPlayBe.Bet = 0;
				InstanceBase.CurPlayBottomBe.BetDisable();
				InstanceBase.CurPlayBottomBe.CurDealDrawBe.Reset();
			}
		}
		//換牌
		else if (!IsDraw)
		{
			//Trainer已購買
			if (IsEVNeedShow && UserModel.Instance.IsEV && !IsEVShowComplete)
			{
				//Count不足
				if (UserModel.Instance.EVCount <= 0)
				{
					// With no trainer uses left, the trainer is turned off for this hand and the
					// buy flow opens; the draw waits for another press.
					UserModel.Instance.IsEV = false;
					IsEVNeedShow = false;
					CurPlayTopBe.CurEVCountStepBe.Buy();
				}
				//正在計算中,不需要多次呼叫
				else if (IsEVCalculateComplete)
				{
					// Does nothing until the EV calculation is complete, so an early press leaves
					// the hand waiting.
					this.EVDrawPokerShow();
				}
			}
			//直接draw
			else
			{
				// Without the trainer the press draws right away and closes any open EV panel.
				this.IsDraw = true;
				this.CurPlayFrontBe.EVClose();
			}
		}
		else if (IsAwardEndComplete)
		{
			//Chip不足
			if (InstanceBase.CurPlayBottomBe.ChipBet <= 0)
			{
				if (StoreFirstControllers.IsFirstItemAvailable())
				{
					StoreFirstControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					Popup("StoreFirst");
				}
				else
				{
					StoreControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					//Navigate
					MainController.Instance.NavigateTo("Store", true);
				}
			}
			//Chip不足
			else if (UserModel.Instance.Chip < InstanceBase.CurPlayBottomBe.ChipBet)
			{
				if (StoreFirstControllers.IsFirstItemAvailable())
				{
					StoreFirstControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					Popup("StoreFirst");
				}
				else
				{
					StoreControllers.IntialPosition = CurPlayBottomBe.CurDealDrawBe.transform.position;
					//Navigate
					MainController.Instance.NavigateTo("Store", true);
				}
			}
			//發牌換牌
			else if (IsDealing)
			{
				return;
			}
			else
			{
				// GameTurnIntial resets IsDeal to false, so IsDealing and IsDeal are raised after
				// it, and the bet is charged as in the first branch.
				GameTurnIntial();

				IsDealing = true;

				IsDeal = true;

				InstanceBase.CurPlayTopBe.HomeBtnDisable();

				UserModel.Instance.Chip = UserModel.Instance.Chip - InstanceBase.CurPlayBottomBe.ChipBet;
				FavoModel.Instance.FavoEnergy = FavoModel.Instance.FavoEnergy + ConfigSettingModel.FavoEnergyGet(InstanceBase.CurPlayBottomBe.ChipBet);

				//Track
				if (TrackingChipBe.Instance != null)
				{
					TrackingChipBe.Instance.ConsumeCurrency("Chips", InstanceBase.CurPlayBottomBe.ChipBet, UserModel.Instance.Chip, CurMode.ShortName + "_Bet");
					TrackingChipBe.TrackingCurrencyCount++;
				}

				InstanceBase.CurPlayTopBe.CurChipStepPlayBe.Bet = 0;
				InstanceBase.CurPlayBottomBe.BetDisable();
				InstanceBase.CurPlayBottomBe.CurDealDrawBe.Reset();
			}

		}
	}

	/// <summary>
	/// Deal對換牌
	/// </summary>
	protected virtual void EVDrawPoker()
	{
		// Sorts the draw list by index, in contrast to the award EV sort used for the trainer.
		EVManagerBe.DrawEVList.Sort(EVManagerBe.DrawEVLCompareByIndex);
	}

	/// <summary>
	/// Trainer對換牌
	/// </summary>
	protected virtual void EVDrawPokerShow()
	{
		if (this.IsEVShowComplete)
		{
			return;
		}

		if (this.IsEVCalculateComplete)
		{
			// Counts at or above 100000 are left unchanged.
			if (UserModel.Instance.EVCount < 100000)
			{
				UserModel.Instance.EVCount--;
			}

			//Track
			if (TrackingChipBe.Instance != null)
			{
				TrackingChipBe.Instance.ConsumeCurrency("Trainer", 1, UserModel.Instance.EVCount, "Trainer_Show");
			}


			// After this sort, entry 0 is used as the reference draw, so the list must not be
			// empty here.
			EVManagerBe.DrawEVList.Sort(EVManagerBe.DrawEVLCompareByAwardEV);


			//Best Hold判斷
			IsEVBestHold = true;

			//與hold數量不對
			if (Holds.Count != 5 - EVManagerBe.DrawEVList[0].DrawIndex.Count)
			{
				// Example: if entry 0 draws positions 1 and 3, Holds must contain exactly 3
				// positions, and neither 1 nor 3 may be among them.
				IsEVBestHold = false;
			}
			//強迫換牌
			else
			{
				for (int i = 0; i < EVManagerBe.DrawEVList[0].DrawIndex.Count; i++)
				{
					if (Holds.Contains(EVManagerBe.DrawEVList[0].DrawIndex[i]))
					{
						IsEVBestHold = false;
					}
				}
			}


			//EVBest呈現
			if (IsEVBestHold)
			{
				// A match means the player's holds already equal the reference draw, so the draw
				// goes ahead and the best-hold panel is shown.
				this.IsDraw = true;
				CurPlayFrontBe.EVBestShow();
			}
			else
			{
				CurPlayFrontBe.EVShow();

				//第一次
				if (!UserModel.Instance.EVCloseGuide)
				{
					// The close-guide tip is shown only the first time holds differ, and the saved
					// flag keeps it from showing again.
					UserModel.Instance.EVCloseGuide = true;
					TipControllers.Tittle = LanguageService.Instance.GetFromFile("Common", "TRAINER", "TRAINER");
					TipControllers.Content = LanguageService.Instance.GetFromFile("Common", "HANDSOFTRAININGCloseTip", string.Empty);
					TipControllers.IntialPosition = Vector3.zero;
					this.Popup("Tip");
				}
			}

			// Set even when holds differ, so a second press in the same hand does not charge the
			// trainer count again.
			this.IsEVShowComplete = true;

		}
	}

	/// <summary>
	/// Lock需要UnLock,UnLock需要Lock
	/// </summary>
	protected virtual void LockEnable()
	{
		// Each entry is dereferenced directly, so CardDeal must contain no nulls here; LockDisable
		// below skips null entries.
		for (int i = 0; i < CardDeal.Count; i++)
		{
			CardBe Card = CardDeal[i];
			Card.LockEnable();
		}
	}

	/// <summary>
	/// 鎖定全取消
	/// </summary>
	protected virtual void LockDisable()
	{
		for (int i = 0; i < CardDeal.Count; i++)
		{
			CardBe Card = CardDeal[i];
			if (Card != null)
			{
				Card.LockDisable();
			}
		}
	}

	protected virtual void AutomaticHoldPoker()
	{
		// In the shown code the only effect is the hint sound, and it plays only when
		// AutomaticHoldPokerCount is above zero and sound is on.
		if (this.IsAutomaticHoldComplete)
		{
			return;
		}

		if (!this.IsAutomaticHold)
		{
			return;
		}

		bool IsNext = false;
		if (!IsNext && this.AutomaticHoldPokerCount > 0)
		{
			IsNext = true;
		}
		//playmain hint sound
		if (IsNext && UserModel.Instance.IsSound)
		{
			AudioManager.PlayOnShoot("hint", 1f);
		}
	}

	/// <summary>
	/// 記錄或取消Hold的卡片位置
	/// </summary>
	protected virtual void LockUnLock(bool IsLock, int Index)
	{
		// Locking a position that is already held, or unlocking one that is not held, leaves Holds
		// unchanged.
		if (IsLock)
		{
			if (!Holds.Contains(Index))
			{
				Holds.Add(Index);
			}
		}
		else if (Holds.Contains(Index))
		{
			Holds.Remove(Index);
		}
	}
}
