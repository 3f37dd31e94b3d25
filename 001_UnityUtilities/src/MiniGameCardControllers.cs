/*
 * Runs a card-guessing mini-game. The player stakes a chip amount on the color or suit of cards
 * drawn at random from a 52-card deck. OnView rebuilds the table through GameIntial and plays the
 * open animation. Each guess button calls FromCard to draw a card, scores the guess against
 * WinAmount, and calls ToCard to move the card to the dealt row. When that move finishes,
 * ToCardComplete either re-enables guessing or arms a 1.2-second countdown. Update polls that
 * countdown, which ends in GetWinAmount crediting the chips and closing the view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Language;

/// <summary>
/// GameCount, GameCountDefault, WinAmount and IntialWinAmount are static, so every instance shares
/// them and they keep their values between openings. WinAmount is the live stake that each guess
/// doubles, quadruples or zeroes. Undealt cards start at (-249, 89, 0) and step -0.5 in x, which
/// makes a slightly offset pile. Dealt cards start at (49, 89, 0) and step 20 in x, which makes a
/// spaced row.
/// </summary>
public class MiniGameCardControllers : BaseSceneController
{
    /// <summary>
    /// 唯一单例
    /// </summary>
    public static MiniGameCardControllers Instance;

    /// <summary>
    /// 当前赢取ChipUI
    /// </summary>
    public ChipStepWinBe CurChipStepWinBe;

    /// <summary>
    /// 当前赢取陨石特效
    /// </summary>
    public ParticleMeteor CurParticleMeteor;

    /// <summary>
    /// 2倍赢取ChipUI
    /// </summary>
    public ChipStepWinBe CurChipStepWinBe2;

    /// <summary>
    /// 4倍赢取ChipUI
    /// </summary>
    public ChipStepWinBe CurChipStepWinBe4;

    /// <summary>
    /// 放置游戏区域
    /// </summary>
    private GameObject Middle;

    /// <summary>
    /// 卡牌资源
    /// </summary>
    private CardResourceBe CurCardResourceBe;

    /// <summary>
    /// 迷你卡牌预制
    /// </summary>
    public GameObject MiniCardGo;

    /// <summary>
    /// 卡牌游戏区域
    /// </summary>
    private GameObject GameContainer;

    /// <summary>
    /// 游玩次数重置缺省值
    /// </summary>
    public static int GameCountDefault = 5;

    /// <summary>
    /// 游玩次数
    /// </summary>
    public static int GameCount = GameCountDefault;

    /// <summary>
    /// 游玩次数UI
    /// </summary>
    public Text Tex_Count;

    /// <summary>
    /// 背景图片
    /// </summary>
    public GameObject bgGo;

    /// <summary>
    /// 初始赢取金额
    /// </summary>
    public static long IntialWinAmount = 0;

    /// <summary>
    /// 赢取金额
    /// </summary>
    public static long WinAmount = 0;

    /// <summary>
    /// 当前迷你卡牌
    /// </summary>
    private MiniCardBe curMiniCardBe;

    /// <summary>
    /// 红牌按钮
    /// </summary>
    public Button BtnRed;

    /// <summary>
    /// 黑牌按钮
    /// </summary>
    public Button BtnBlack;

    /// <summary>
    /// 黑桃按钮
    /// </summary>
    public Button BtnSpades;

    /// <summary>
    /// 红心按钮
    /// </summary>
    public Button BtnHearts;

    /// <summary>
    /// 方块按钮
    /// </summary>
    public Button BtnDiamonds;

    /// <summary>
    /// 梅花按钮
    /// </summary>
    public Button BtnClubs;

    /// <summary>
    /// 未放置卡牌
    /// </summary>
    protected List<Card> CardNotDeal = new List<Card>();

    /// <summary>
    /// 未放置迷你卡牌
    /// </summary>
    private List<MiniCardBe> MiniCardBeNotDeal = new List<MiniCardBe>();

    /// <summary>
    /// 未放置卡牌初始坐标
    /// </summary>
    protected static Vector3 CardNotDealIntialPosition = new Vector3(-249, 89, 0);

    /// <summary>
    /// 未放置卡牌坐标
    /// </summary>
    protected Vector3 CardNotDealPosition = CardNotDealIntialPosition;

    /// <summary>
    /// 未放置卡牌坐标水平偏移
    /// </summary>
    protected float CardNotDealXShift = -0.5f;

    /// <summary>
    /// 已放置迷你卡牌
    /// </summary>
    private List<MiniCardBe> MiniCardBeDeal = new List<MiniCardBe>();

    /// <summary>
    /// 已放置卡牌初始坐标
    /// </summary>
    protected static Vector3 CardDealIntialPosition = new Vector3(49, 89, 0);

    /// <summary>
    /// 已放置卡牌坐标
    /// </summary>
    protected Vector3 CardDealPosition = CardDealIntialPosition;

    /// <summary>
    /// 已放置卡牌坐标水平偏移
    /// </summary>
    protected float CardDealXShift = 20;

    /// <summary>
    /// 是否初始Enable
    /// </summary>
    private bool IsIntialEnable;

    /// <summary>
    /// BtnCollect
    /// </summary>
    public Button BtnCollect;

    /// <summary>
    /// 是否领取赢取金额
    /// </summary>
    private bool IsToGetWinAmount;

    /// <summary>
    /// 延迟领取赢取金额
    /// </summary>
    private float ToGetWinAmountDelay = 1.2f;

    /// <summary>
    /// Awake
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        // Instance always points at the most recently woken controller.
        Instance = this;
        FindObject();
    }

    /// <summary>
    /// FindObject
    /// </summary>
    protected virtual void FindObject()
    {
        // These lookups depend on this fixed child hierarchy. If a path is renamed, Find returns
        // null and the chained GetComponent call throws.
        CurChipStepWinBe = transform.Find("bg/Collect/ChipWin").GetComponent<ChipStepWinBe>();
        Middle = transform.Find("bg/MiddleCard").gameObject;
        CurCardResourceBe = transform.Find("bg/MiddleCard/CardResource").GetComponent<CardResourceBe>();
        GameContainer = transform.Find("bg/MiddleCard/GameContainer").gameObject;
        CurChipStepWinBe2 = transform.Find("bg/Bottom/ChipWin2").GetComponent<ChipStepWinBe>();
        CurChipStepWinBe4 = transform.Find("bg/Bottom/ChipWin4").GetComponent<ChipStepWinBe>();
    }

    /// <summary>
    /// Start
    /// </summary>
    protected override void Start()
    {
        base.Start();
        // GameCountDefault is static, so the configured value sets the plays granted by every
        // later GameIntial in any instance.
        GameCountDefault = ConfigSettingModel.Instance.Common.MiniGameCount;
    }

    /// <summary>
    /// WindBeView
    /// </summary>
    public override void OnView()
    {
        base.OnView();
        MusicManager.ChangeMusic(MusicManager.MiniGameBgClip);
        // The table is rebuilt before ViewEffect starts, so the new cards are laid out while the
        // background is still scaled to zero.
        GameIntial();
        ViewEffect();
        // The close-guide popup appears only once, because the flag is saved on UserModel before
        // the popup opens.
        if (!UserModel.Instance.MiniGameCloseGuide)
        {
            UserModel.Instance.MiniGameCloseGuide = true;
            TipCloseMiniGameControllers.IntialPosition = Vector3.zero;
            this.Popup("TipCloseMiniGame");
        }
    }

    /// <summary>
    /// 获得焦点
    /// </summary>
    public override void OnFocus()
    {
        base.OnFocus();
    }

    /// <summary>
    /// 浏览
    /// </summary>
    public void ViewEffect()
    {
        // DOKill stops a running close tween first. Otherwise the old move and its Close callback
        // could still fire on a view that has just reopened.
        bgGo.transform.DOKill();
        bgGo.transform.localPosition = Vector3.zero;
        bgGo.transform.localScale = Vector3.zero;
        // SetUpdate(true) runs the pop-in on unscaled time, so it still plays when Time.timeScale
        // is zero.
        bgGo.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    /// <summary>
    /// 结束浏览
    /// </summary>
    public void UnViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.DOScale(0, 0.2f);
        // Close runs only from this move's OnComplete. The background shrinks to zero in 0.2 s
        // while it slides 900 units up over 0.4 s.
        bgGo.transform.DOLocalMove(Vector3.zero + new Vector3(0, 900, 0), 0.4f, false).OnComplete(UnViewEffectComplete);
    }

    /// <summary>
    /// 结束浏览回调
    /// </summary>
    public void UnViewEffectComplete()
    {
        Close();
    }

    /// <summary>
    /// 游戏初始化
    /// </summary>
    protected virtual void GameIntial()
    {
        // The old container is deactivated at once because Destroy takes effect later in the
        // frame. A new empty container takes its place, so no card from the previous game remains.
        GameContainer.gameObject.SetActive(false);
        Destroy(GameContainer);
        GameObject go = new GameObject();
        go.name = "GameContainer";
        go.transform.SetParent(Middle.transform, false);
        GameContainer = go;

        GameCount = GameCountDefault;
        Tex_Count.text = LanguageService.Instance.GetFromFile("Common", "Surplus", "Surplus:") + GameCount.ToString();//Surplus:
        // WinAmount is not reset here. The three displays show whatever stake it holds when the
        // game opens.
        WinAmountRefresh();
        IsToGetWinAmount = false;

        // InitCard refills CardNotDeal before the loop, so the loop creates exactly one visual
        // card per deck entry, 52 in all.
        InitCard();
        MiniCardBeNotDeal.Clear();
        MiniCardBeDeal.Clear();
        CardNotDealPosition = CardNotDealIntialPosition;
        CardDealPosition = CardDealIntialPosition;
        // The static counter is zeroed before the cards are created. IntialEnable later waits for
        // it to be zero or less before enabling the guess buttons.
        MiniCardBe.IntialCount = 0;

        for (int i = 0; i < CardNotDeal.Count; i++)
        {
            GameObject Temp_GameObject = GameObject.Instantiate(MiniCardGo);
            Temp_GameObject.name = "Card";
            Temp_GameObject.transform.SetParent(GameContainer.transform, false);

            Card TempCard = new Card();
            TempCard.CardSuit = Suit.Spades;
            TempCard.Value = 1;

            // The back sprite is chosen by the current mode's Id, counted from 1: Id 1 uses
            // CardBgList[0].
            Sprite TempBgSprite = CurCardResourceBe.CardBgList[GamePlayBaseControllers.CurMode.Id - 1];
            Sprite TempValueSprite = CardSpriteGet(TempCard);

            MiniCardBe CurMiniCardBe = Temp_GameObject.GetComponent<MiniCardBe>();
            CurMiniCardBe.CardBgSprite = TempBgSprite;
            CurMiniCardBe.CardValueSprite = TempValueSprite;
            // Every visual card is created holding the spades card of value 1, with index i + 1.
            // The card it actually shows is assigned only when it is drawn in FromCard.
            CurMiniCardBe.Intial(TempCard, i + 1);
            CurMiniCardBe.IntialPositionTar = CardNotDealPosition;
            // Each card sits 0.5 further left than the previous one. Card 0 is at x -249, card 1
            // at -249.5, and card 51 at -274.5.
            CardNotDealPosition += new Vector3(CardNotDealXShift, 0f, 0f);
            CurMiniCardBe.IntialRotationTar = Vector3.zero;
            CurMiniCardBe.ToIntialTar(i);
            // Cards are appended in creation order. FromCard takes from the end of this list, so
            // the last card created is the first one drawn.
            MiniCardBeNotDeal.Add(CurMiniCardBe);
        }

        IsIntialEnable = false;
        // Guessing stays off until IntialEnable allows it. Collect is on, so the player can leave
        // before making any guess.
        GuessDisable();
        CollectEnable();
    }

    /// <summary>
    /// 赢取金额初始化
    /// </summary>
    void WinAmountRefresh()
    {
        // The displays show the stake, a doubled preview and a quadrupled preview. For example, a
        // stake of 150 shows 150, 300 and 600.
        CurChipStepWinBe.WinAmount = WinAmount;
        CurChipStepWinBe2.WinAmount = WinAmount * 2;
        CurChipStepWinBe4.WinAmount = WinAmount * 4;
    }

    /// <summary>
    /// 初始化牌
    /// </summary>
    protected void InitCard()
    {
        // The list is cleared first so repeated calls never stack two decks. The loops then add
        // spades, hearts, diamonds and clubs, each with values 1 to 13, for 52 cards.
        CardNotDeal.Clear();
        for (int i = 1; i <= 13; i++)
        {
            Card TempCard = new Card();
            TempCard.CardSuit = Suit.Spades;
            TempCard.Value = i;
            CardNotDeal.Add(TempCard);
        }
        for (int i = 1; i <= 13; i++)
        {
            Card TempCard = new Card();
            TempCard.CardSuit = Suit.Hearts;
            TempCard.Value = i;
            CardNotDeal.Add(TempCard);
        }
        for (int i = 1; i <= 13; i++)
        {
            Card TempCard = new Card();
            TempCard.CardSuit = Suit.Diamonds;
            TempCard.Value = i;
            CardNotDeal.Add(TempCard);
        }
        for (int i = 1; i <= 13; i++)
        {
            Card TempCard = new Card();
            TempCard.CardSuit = Suit.Clubs;
            TempCard.Value = i;
            CardNotDeal.Add(TempCard);
        }
    }

    /// <summary>
    /// 得到牌图片
    /// </summary>
    /// <param name="inCard"></param>
    protected Sprite CardSpriteGet(Card inCard)
    {
        Sprite TempSprite = null;

        // Jokers are checked first and return their own sprites. InitCard never creates them.
        if (inCard.CardSuit == Suit.RedJoker)
        {
            TempSprite = CurCardResourceBe.CardRedJoker;
            return TempSprite;
        }
        if (inCard.CardSuit == Suit.BlackJoker)
        {
            TempSprite = CurCardResourceBe.CardBlackJoker;
            return TempSprite;
        }
        if (inCard.Value >= 1 || inCard.Value <= 13)
        {
            // The value maps to a zero-based sprite index: value 1 uses element 0 and value 13
            // uses element 12. A suit outside the four cases leaves the result null.
            switch (inCard.CardSuit)
            {
                case Suit.Spades:
                    TempSprite = CurCardResourceBe.CardSpades[inCard.Value - 1];
                    break;
                case Suit.Hearts:
                    TempSprite = CurCardResourceBe.CardHearts[inCard.Value - 1];
                    break;
                case Suit.Diamonds:
                    TempSprite = CurCardResourceBe.CardDiamonds[inCard.Value - 1];
                    break;
                case Suit.Clubs:
                    TempSprite = CurCardResourceBe.CardClubs[inCard.Value - 1];
                    break;
                default:
                    break;
            }
        }

        return TempSprite;
    }

    /// <summary>
    /// 抽牌
    /// </summary>
    public void FromCard()
    {
        // A play is spent when the card is drawn, before the guess is scored. The label therefore
        // shows the plays that remain after this one.
        GameCount--;
        Tex_Count.text = LanguageService.Instance.GetFromFile("Common", "Surplus", "Surplus:") + GameCount.ToString();//Surplus:
        // The integer Random.Range excludes its upper bound, so any remaining card can be chosen.
        // Removing it means no card repeats within one game.
        Card TempCard = CardNotDeal[Random.Range(0, CardNotDeal.Count)];
        CardNotDeal.Remove(TempCard);

        // The top visual card is taken from the end of the pile list. SetAsLastSibling then draws
        // it above its siblings.
        curMiniCardBe = MiniCardBeNotDeal[MiniCardBeNotDeal.Count - 1];
        MiniCardBeNotDeal.RemoveAt(MiniCardBeNotDeal.Count - 1);

        Sprite TempValueSprite = CardSpriteGet(TempCard);
        curMiniCardBe.CardValueSprite = TempValueSprite;
        // The sprite is set before Reset receives the drawn card.
        curMiniCardBe.Reset(TempCard);
        curMiniCardBe.transform.SetAsLastSibling();

        // All buttons stay off until ToCardComplete runs, so tapping again during the move cannot
        // start a second draw.
        GuessDisable();
        CollectDisable();
    }

    /// <summary>
    /// 放牌
    /// </summary>
    public void ToCard()
    {
        // Any tween still running on the card is stopped before the card is given its new target.
        curMiniCardBe.transform.DOKill();
        curMiniCardBe.PositionTar = CardDealPosition;
        curMiniCardBe.ToTar();
        // ToCardComplete is handed to the card as ToTarAction. Guessing is re-enabled only from
        // ToCardComplete.
        curMiniCardBe.ToTarAction = ToCardComplete;
        curMiniCardBe.Show();

        // Each dealt slot is 20 further right than the last: 49, 69, 89 and so on.
        CardDealPosition += new Vector3(CardDealXShift, 0f, 0f);
    }

    /// <summary>
    /// 放牌回调
    /// </summary>
    public void ToCardComplete()
    {
        // The round ends when the stake is gone or no plays remain. Update then collects
        // automatically after a 1.2-second delay. A stake of zero also plays the loss sound and
        // calls BetDetect.
        if (WinAmount <= 0 || GameCount <= 0)
        {
            IsToGetWinAmount = true;
            ToGetWinAmountDelay = 1.2f;
            if (WinAmount <= 0)
            {
                if (UserModel.Instance.IsSound)
                {
                    AudioManager.PlayOnShoot("lostminigame", 1);
                }
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetDetect();
            }
            return;
        }
        // Otherwise the player may guess again or collect, and the win sound and meteor effect
        // play.
        GuessEnable();
        CollectEnable();
        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("winminigame", 1);
        }
        CurParticleMeteor.gameObject.SetActive(true);
        // The meteor particle is switched on with a one-second lifetime.
        CurParticleMeteor.LifeTime = 1f;
    }

    /// <summary>
    /// 可初始化
    /// </summary>
    public void IntialEnable()
    {
        // This is a one-time latch for each game. Once guessing is enabled, later frames return
        // here, and GameIntial clears the latch.
        if (IsIntialEnable)
        {
            return;
        }
        // Guessing opens only when the static MiniCardBe.IntialCount is zero or less.
        if (MiniCardBe.IntialCount <= 0)
        {
            GuessEnable();
            IsIntialEnable = true;
        }
    }

    /// <summary>
    /// 猜牌按钮可用
    /// </summary>
    public void GuessEnable()
    {
        // A button becomes usable only when all three flags are set: Unity's interactable plus
        // IsEnable on its Button_Press and Button_Release components. Each button must carry both
        // components, or these calls throw.
        BtnRed.interactable = true;
        BtnRed.GetComponent<Button_Press>().IsEnable = true;
        BtnRed.GetComponent<Button_Release>().IsEnable = true;

        BtnBlack.interactable = true;
        BtnBlack.GetComponent<Button_Press>().IsEnable = true;
        BtnBlack.GetComponent<Button_Release>().IsEnable = true;

        BtnSpades.interactable = true;
        BtnSpades.GetComponent<Button_Press>().IsEnable = true;
        BtnSpades.GetComponent<Button_Release>().IsEnable = true;

        BtnHearts.interactable = true;
        BtnHearts.GetComponent<Button_Press>().IsEnable = true;
        BtnHearts.GetComponent<Button_Release>().IsEnable = true;

        BtnDiamonds.interactable = true;
        BtnDiamonds.GetComponent<Button_Press>().IsEnable = true;
        BtnDiamonds.GetComponent<Button_Release>().IsEnable = true;

        BtnClubs.interactable = true;
        BtnClubs.GetComponent<Button_Press>().IsEnable = true;
        BtnClubs.GetComponent<Button_Release>().IsEnable = true;
    }

    /// <summary>
    /// 猜牌按钮不可用
    /// </summary>
    public void GuessDisable()
    {
        // This mirrors GuessEnable, clearing all three flags on each of the six guess buttons.
        BtnRed.interactable = false;
        BtnRed.GetComponent<Button_Press>().IsEnable = false;
        BtnRed.GetComponent<Button_Release>().IsEnable = false;

        BtnBlack.interactable = false;
        BtnBlack.GetComponent<Button_Press>().IsEnable = false;
        BtnBlack.GetComponent<Button_Release>().IsEnable = false;

        BtnSpades.interactable = false;
        BtnSpades.GetComponent<Button_Press>().IsEnable = false;
        BtnSpades.GetComponent<Button_Release>().IsEnable = false;

        BtnHearts.interactable = false;
        BtnHearts.GetComponent<Button_Press>().IsEnable = false;
        BtnHearts.GetComponent<Button_Release>().IsEnable = false;

        BtnDiamonds.interactable = false;
        BtnDiamonds.GetComponent<Button_Press>().IsEnable = false;
        BtnDiamonds.GetComponent<Button_Release>().IsEnable = false;

        BtnClubs.interactable = false;
        BtnClubs.GetComponent<Button_Press>().IsEnable = false;
        BtnClubs.GetComponent<Button_Release>().IsEnable = false;
    }

    /// <summary>
    /// 红牌
    /// </summary>
    public void Red()
    {
        // FromCard draws into curMiniCardBe before the check, so the check reads the new card.
        // Hearts and diamonds count as red. A stake of 100 becomes 200 on a hit and 0 on a miss.
        FromCard();
        if (curMiniCardBe.Card.CardSuit == Suit.Hearts || curMiniCardBe.Card.CardSuit == Suit.Diamonds)
        {
            WinAmount *= 2;
            WinAmountRefresh();
        }
        else
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        // ToCard runs after scoring, so ToCardComplete sees the updated WinAmount.
        ToCard();

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// 黑牌
    /// </summary>
    public void Black()
    {
        FromCard();
        // Spades and clubs count as black, with the same double-or-zero payout as Red.
        if (curMiniCardBe.Card.CardSuit == Suit.Spades || curMiniCardBe.Card.CardSuit == Suit.Clubs)
        {
            WinAmount *= 2;
            WinAmountRefresh();
        }
        else
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        ToCard();

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// 黑桃
    /// </summary>
    public void Spades()
    {
        FromCard();
        // A suit guess pays four times the stake: 100 becomes 400 on a hit and 0 on a miss.
        if (curMiniCardBe.Card.CardSuit == Suit.Spades)
        {
            WinAmount *= 4;
            WinAmountRefresh();
        }
        else
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        ToCard();

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// 红心
    /// </summary>
    public void Hearts()
    {
        FromCard();
        // This is the same four-times suit bet, won only by hearts.
        if (curMiniCardBe.Card.CardSuit == Suit.Hearts)
        {
            WinAmount *= 4;
            WinAmountRefresh();
        }
        else
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        ToCard();

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// 方块
    /// </summary>
    public void Diamonds()
    {
        FromCard();
        // This is the same four-times suit bet, won only by diamonds.
        if (curMiniCardBe.Card.CardSuit == Suit.Diamonds)
        {
            WinAmount *= 4;
            WinAmountRefresh();
        }
        else
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        ToCard();

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// 梅花
    /// </summary>
    public void Clubs()
    {
        FromCard();
        // This is the same four-times suit bet, won only by clubs.
        if (curMiniCardBe.Card.CardSuit == Suit.Clubs)
        {
            WinAmount *= 4;
            WinAmountRefresh();
        }
        else
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        ToCard();

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// BtnCollect按钮可用
    /// </summary>
    public void CollectEnable()
    {
        // Collect's interactable flag also controls the back key, because OnBackKeyPressed checks
        // it.
        BtnCollect.interactable = true;
        BtnCollect.GetComponent<Button_Press>().IsEnable = true;
        BtnCollect.GetComponent<Button_Release>().IsEnable = true;
    }

    /// <summary>
    /// BtnCollect按钮不可用
    /// </summary>
    public void CollectDisable()
    {
        BtnCollect.interactable = false;
        BtnCollect.GetComponent<Button_Press>().IsEnable = false;
        BtnCollect.GetComponent<Button_Release>().IsEnable = false;
    }

    /// <summary>
    /// 延迟领取赢取金额
    /// </summary>
    void ToGetWinAmount()
    {
        // Update polls this every frame. The 1.2-second delay counts down by each frame's
        // deltaTime.
        if (!IsToGetWinAmount)
        {
            return;
        }
        if (ToGetWinAmountDelay > 0)
        {
            ToGetWinAmountDelay -= Time.deltaTime;
            return;
        }
        // The flag is cleared before GetWinAmount runs, so the automatic collect happens once.
        IsToGetWinAmount = false;
        GetWinAmount();
    }

    /// <summary>
    /// 领取赢取金额
    /// </summary>
    public void GetWinAmount()
    {
        // Collect turns off until the next game opens, so a tap or back during the close does
        // not end the game twice.
        CollectDisable();
        // Only a positive stake is credited, reported to tracking, and followed by the chip sound.
        if (WinAmount > 0)
        {
            UserModel.Instance.Chip += WinAmount;


            // The achievement counts only the gain over the starting stake. With IntialWinAmount
            // 100 and WinAmount 400, it adds 300. Ending at or below the start adds nothing.
            if (WinAmount - IntialWinAmount > 0)
            {
                AchievementModel.Instance.MiniGameWinAmount += (WinAmount - IntialWinAmount);
                AchievementModel.Instance.MiniGameWinAmountDetect();
            }

            if (TrackingChipBe.Instance != null)
            {
                TrackingChipBe.Instance.GetCurrency("Chips", WinAmount, UserModel.Instance.Chip, "MiniGameCard_Win");
            }

            WinAmount = 0;
            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("minigamechip", 1);
            }
        }

        // A game counts as played only if at least one card was drawn, which shows as GameCount
        // below GameCountDefault.
        if (GameCount < GameCountDefault)
        {
            AchievementModel.Instance.MiniGameCount++;
            AchievementModel.Instance.MiniGameCountDetect();
        }
        // MiniGameEnd is called at once, while Close follows 0.4 s later when the slide-out tween
        // finishes.
        UnViewEffect();
        GamePlayBaseControllers.InstanceBase.MiniGameEnd();
    }

    /// <summary>
    /// 返回键
    /// </summary>
    public override void OnBackKeyPressed()
    {
        // The back key is ignored while Collect is off: during a draw, while an automatic collect
        // is pending, or after a collect.
        if (!BtnCollect.interactable)
        {
            return;
        }
        base.OnBackKeyPressed();
        GetWinAmount();
    }

    /// <summary>
    /// Update
    /// </summary>
    protected override void Update()
    {
        base.Update();
        IntialEnable();
        ToGetWinAmount();
    }
}
