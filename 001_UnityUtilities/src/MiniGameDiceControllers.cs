/*
 * Runs a dice mini-game in which the player stakes a chip amount on whether the total of two dice
 * is small or big. Small or Big records the side, and DiceEffectStart spends a play and starts a
 * timed roll. Update polls DiceEffect, which rolls both dice once the timer runs out, shows the
 * first die, and waits on a tween. Dice2EffectComplete then settles the bet and shows the second
 * die. DiceEffectComplete either re-enables betting or arms a 1.2-second countdown that ends in
 * GetWinAmount crediting the chips and closing the view.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MiniGameDiceControllers : BaseSceneController
{
    /// <summary>
    /// This is the base roll time in seconds. The real roll lasts between 0.48 and 0.72 s, and 0.6
    /// s is also the upper bound of the delay before the second die is shown.
    /// </summary>
    private const float EffectTimeDefault = 0.6f;
    
    /// <summary>
    /// 唯一单例
    /// </summary>
    public static MiniGameDiceControllers Instance;

    /// <summary>
    /// 当前赢取ChipUI
    /// </summary>
    public ChipStepWinBe CurChipStepWinBe;

    /// <summary>
    /// 当前赢取陨石特效
    /// </summary>
    public ParticleMeteor CurParticleMeteor;

    /// <summary>
    /// 当前骰子1
    /// </summary>
    public DiceBe curDiceBe1;

    /// <summary>
    /// 当前骰子2
    /// </summary>
    public DiceBe curDiceBe2;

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
    /// 初始赢取金额
    /// </summary>
    public static long IntialWinAmount = 0;

    /// <summary>
    /// 赢取金额
    /// </summary>
    public static long WinAmount = 0;

    /// <summary>
    /// 骰子1的点数
    /// </summary>
    private int Dice1 = 0;

    /// <summary>
    /// 骰子2的点数
    /// </summary>
    private int Dice2 = 0;

    /// <summary>
    /// 押注小
    /// </summary>
    private bool IsSmall = false;

    /// <summary>
    /// 骰子音效
    /// </summary>
    public AudioSource DiceAuS;

    /// <summary>
    /// 背景图片
    /// </summary>
    public GameObject bgGo;

    /// <summary>
    /// 概率效果开始
    /// </summary>
    private bool IsEffectStart = false;

    /// <summary>
    /// 概率效果时间 
    /// </summary>
    private float EffectTime = EffectTimeDefault;

    /// <summary>
    /// BtnSmall
    /// </summary>
    public Button BtnSmall;

    /// <summary>
    /// BtnBig
    /// </summary>
    public Button BtnBig;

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
        Instance = this;
        FindObject();
    }

    /// <summary>
    /// FindObject
    /// </summary>
    protected virtual void FindObject()
    {
        // Only the win display is found by path. The dice, buttons, label and particle are used as
        // already assigned.
        CurChipStepWinBe = transform.Find("bg/Collect/ChipWin").GetComponent<ChipStepWinBe>();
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
        GameIntial();
        ViewEffect();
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
        bgGo.transform.DOKill();
        bgGo.transform.localPosition = Vector3.zero;
        bgGo.transform.localScale = Vector3.zero;
        bgGo.transform.DOScale(Vector3.one, 0.45f).SetEase(Ease.OutBack).SetUpdate(true);
    }

    /// <summary>
    /// 结束浏览
    /// </summary>
    public void UnViewEffect()
    {
        bgGo.transform.DOKill();
        bgGo.transform.DOScale(0, 0.2f);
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
        GameCount = GameCountDefault;
        // Unlike the card game, this label shows only the number of plays left.
        Tex_Count.text = GameCount.ToString();
        WinAmountRefresh();
        IsToGetWinAmount = false;
        Dice1 = 0;
        Dice2 = 0;
        curDiceBe1.EffectIntial();
        curDiceBe2.EffectIntial();
        // The latch is cleared so the next Update enables betting again.
        IsIntialEnable = false;
        GuessDisable();
        CollectEnable();
    }

    /// <summary>
    /// 赢取金额初始化
    /// </summary>
    void WinAmountRefresh()
    {
        CurChipStepWinBe.WinAmount = WinAmount;
    }

    /// <summary>
    /// 骰子效果开始
    /// </summary>
    private void DiceEffectStart()
    {
        GameCount--;
        Tex_Count.text = GameCount.ToString();
        // The roll does not resolve here. DiceEffect checks IsEffectStart on each Update.
        IsEffectStart = true;
        // The roll time is randomized within ±20% of the base: 0.6 × 0.8 = 0.48 s up to 0.6 × 1.2
        // = 0.72 s.
        EffectTime = Random.Range(EffectTimeDefault * 0.8f, EffectTimeDefault * 1.2f);
        curDiceBe1.EffectStart();
        curDiceBe2.EffectStart();
        // Both bet buttons and Collect stay off during the roll, so a second bet cannot start
        // mid-roll.
        GuessDisable();
        CollectDisable();
        if (UserModel.Instance.IsSound)
        {
            // The dice sound starts only when sound is on. DiceEffectComplete stops it under the
            // same check.
            DiceAuS.Play();
        }
    }

    /// <summary>
    /// 骰子效果
    /// </summary>
    private void DiceEffect()
    {
        if (!IsEffectStart)
        {
            return;
        }
        if (EffectTime > 0f)
        {
            EffectTime -= Time.deltaTime;
            return;
        }
        IsEffectStart = false;

        // The integer Random.Range excludes its upper bound, so each die is 1 to 6 and the total
        // is 2 to 12.
        Dice1 = Random.Range(1, 7);
        Dice2 = Random.Range(1, 7);
        curDiceBe1.EffectEnd(Dice1);

        // A scale-to-1 tween on the first die works here only as a timer, lasting 0.1 to 0.6 s,
        // before the bet is settled and the second die is shown.
        curDiceBe1.transform.DOScale(1, Random.Range(0.1f, EffectTimeDefault)).OnComplete(Dice2EffectComplete);
    }

    /// <summary>
    /// 骰子2效果回调
    /// </summary>
    public void Dice2EffectComplete()
    {
        // A small bet wins on totals 2 to 6 and a big bet on 8 to 12, each doubling the stake: 100
        // becomes 200. A total of 7 matches neither side and leaves the stake unchanged. Any other
        // total zeroes it; for example, a small bet with a total of 9 ends at 0.
        if (IsSmall && Dice1 + Dice2 >= 2 && Dice1 + Dice2 <= 6)
        {
            WinAmount *= 2;
            WinAmountRefresh();
        }
        else if (!IsSmall && Dice1 + Dice2 >= 8 && Dice1 + Dice2 <= 12)
        {
            WinAmount *= 2;
            WinAmountRefresh();
        }
        else if (Dice1 + Dice2 != 7)
        {
            WinAmount = 0;
            WinAmountRefresh();
        }
        // The second die is shown only after the result has been applied to WinAmount.
        curDiceBe2.EffectEnd(Dice2);
        DiceEffectComplete(Dice1 + Dice2);
    }

    /// <summary>
    /// 骰子效果回调
    /// </summary>
    /// <param name="DiceAmount"></param>
    public void DiceEffectComplete(int DiceAmount)
    {
        if (UserModel.Instance.IsSound)
        {
            DiceAuS.Stop();
        }
        // A total of 7 has no win effects. If plays remain, betting reopens; otherwise the
        // automatic collect countdown starts.
        if (DiceAmount == 7)
        {
            if (GameCount > 0)
            {
                GuessEnable();
                CollectEnable();
            }
            else
            {
                IsToGetWinAmount = true;
                ToGetWinAmountDelay = 1.2f;
            }
            return;
        }
        // The round ends when the stake is gone or no plays remain, and the collect then happens
        // after 1.2 s. A stake of zero also plays the loss sound and calls BetDetect.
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
        GuessEnable();
        CollectEnable();
        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("winminigame", 1);
        }
        CurParticleMeteor.gameObject.SetActive(true);
        CurParticleMeteor.LifeTime = 1f;
    }

    /// <summary>
    /// 可初始化
    /// </summary>
    public void IntialEnable()
    {
        if (IsIntialEnable)
        {
            return;
        }

        // Unlike the card game, there is no counter to wait on, so betting opens on the first
        // Update after the game starts.
        GuessEnable();
        IsIntialEnable = true;
    }

    /// <summary>
    /// 猜牌按钮可用
    /// </summary>
    public void GuessEnable()
    {
        BtnSmall.interactable = true;
        BtnSmall.GetComponent<Button_Press>().IsEnable = true;
        BtnSmall.GetComponent<Button_Release>().IsEnable = true;

        BtnBig.interactable = true;
        BtnBig.GetComponent<Button_Press>().IsEnable = true;
        BtnBig.GetComponent<Button_Release>().IsEnable = true;
    }

    /// <summary>
    /// 猜牌按钮不可用
    /// </summary>
    public void GuessDisable()
    {
        BtnSmall.interactable = false;
        BtnSmall.GetComponent<Button_Press>().IsEnable = false;
        BtnSmall.GetComponent<Button_Release>().IsEnable = false;

        BtnBig.interactable = false;
        BtnBig.GetComponent<Button_Press>().IsEnable = false;
        BtnBig.GetComponent<Button_Release>().IsEnable = false;
    }

    /// <summary>
    /// 押注小
    /// </summary>
    public void Small()
    {
        // The dice are cleared and the side is recorded before the roll. Dice2EffectComplete reads
        // IsSmall later to settle the bet.
        Dice1 = 0;
        Dice2 = 0;
        IsSmall = true;
        DiceEffectStart();
        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamebet", 1);
        }
    }

    /// <summary>
    /// 押注大
    /// </summary>
    public void Big()
    {
        Dice1 = 0;
        Dice2 = 0;
        IsSmall = false;
        DiceEffectStart();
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
        if (!IsToGetWinAmount)
        {
            return;
        }
        if (ToGetWinAmountDelay > 0)
        {
            ToGetWinAmountDelay -= Time.deltaTime;
            return;
        }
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


            // The achievement counts only the gain over the starting stake. With a start of 50 and
            // a final stake of 200, it adds 150.
            if (WinAmount - IntialWinAmount > 0)
            {
                AchievementModel.Instance.MiniGameWinAmount += (WinAmount - IntialWinAmount);
                AchievementModel.Instance.MiniGameWinAmountDetect();
            }

            if (TrackingChipBe.Instance != null)
            {
                TrackingChipBe.Instance.GetCurrency("Chips", WinAmount, UserModel.Instance.Chip, "MiniGameDice_Win");
            }

            WinAmount = 0;
            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("minigamechip", 1);
            }
        }

        // A game counts as played only if at least one roll happened, which shows as GameCount
        // below GameCountDefault.
        if (GameCount < GameCountDefault)
        {
            AchievementModel.Instance.MiniGameCount++;
            AchievementModel.Instance.MiniGameCountDetect();
        }
        // MiniGameEnd is called at once, while Close follows when the 0.4 s slide-out tween
        // completes.
        UnViewEffect();
        GamePlayBaseControllers.InstanceBase.MiniGameEnd();
    }

    /// <summary>
    /// 返回键
    /// </summary>
    public override void OnBackKeyPressed()
    {
        // The back key is ignored while Collect is off: during a roll, while an automatic collect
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
        // The latch check runs first, then the roll timer, then the collect countdown, so a roll
        // and its result are handled in separate frames.
        IntialEnable();
        DiceEffect();
        ToGetWinAmount();
    }
}
