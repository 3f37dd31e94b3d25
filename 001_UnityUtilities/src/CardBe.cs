/*
 * Animates one playing card on the table with DOTween. Intial stores the card data, slot index and
 * target position and shows the back sprite; ToTar moves the card to its slot, and Show flips it
 * face up in two halves. Lock and UnLock lift or lower it, toggle the lock marker and report the
 * change through LockUnlockAction. Award, UnAward and AwardEnd highlight winning cards, and Draw
 * and Remove send the card off-screen and destroy it. PositionTar is the resting point that every
 * move returns to or offsets from.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

[RequireComponent(typeof(Card_Press))]
public class CardBe : MonoBehaviour
{
    /// <summary>
    /// Durations are in seconds and shifts in local units; the lock lift is 40 up and the exit move
    /// 600 down.
    /// </summary>
    public const float ToTarTimeDefault = 0.2f;
    public const float ShowTimeDefault = 0.2f;
    public const float LockYShiftDefault = 40.0f;
    public const float LockYTimeDefault = 0.2f;
    public const float DrawYShiftDefault = -600.0f;
    public const float DrawTimeDefault = 0.2f;
    public const float DrawIntervalTimeDefault = 0.2f;


    //数据.
    public Card Card;//卡片.
    public int Index;//位置索引.
    public bool IsShow;//是否显示出来，正面反面.

    public bool Islock;

    
    /// <summary>
    /// Called with the new lock state and Index whenever Lock or UnLock changes the state.
    /// </summary>
    public Action<bool, int> LockUnlockAction;//锁定委托.
    public bool IsDraw;//绘制.
    public Vector3 PositionTar;//目标位置.
    public Vector3 RotationTar;

    //节点.
    public GameObject CardGo;//卡片对象.
    public GameObject CardContainerGo;//卡片容器.
    public Sprite CardBgSprite;//背景精灵.
    public Sprite CardValueSprite;//数据精灵.

    public Image CardBg;
    public Image WildIconBg;
    public Card_Press CurCard_Press;
    public ScaleContinueEffectBe CurScaleContinueEffectBe;

    public GameObject LockGo;//锁定对象.
    public Image LockIcon;
    public ShakeEffectBe CurShakeEffectBe;

    public void LockEnable()
    {
        this.CurCard_Press.IsEnable = true;
    }

    public void LockDisable()
    {
        this.CurCard_Press.IsEnable = false;
    }

    //开始.
    public void LockHintStart()
    {
        if (this.CurScaleContinueEffectBe != null)
        {
            this.CurScaleContinueEffectBe.HintStart();
        }
    }

    //结束.
    public void LockHintEnd()
    {
        if (this.CurScaleContinueEffectBe != null)
        {
            this.CurScaleContinueEffectBe.HintEnd();
        }
    }

    /// <summary>
    /// 锁定切换.
    /// </summary>
    public void LockSwitch()
    {
        if (this.Islock)
        {
            UnLock();
        }
        else
        {
            Lock();
        }
    }

    public void Lock(bool IsHint = false)
    {
        // As a hint, only a card whose value equals GamePlayBaseControllers.WildValue locks; a
        // normal call always locks.
        if (!IsHint || this.Card.Value == GamePlayBaseControllers.WildValue)
        {
            this.Islock = true;
            if (LockUnlockAction != null)
            {
                LockUnlockAction(this.Islock, this.Index);
            }
            // The lift is measured from PositionTar, not the current position, so repeated calls
            // do not stack.
            this.transform.DOLocalMoveY(this.PositionTar.y + LockYShiftDefault, CardBe.LockYTimeDefault);
            RotationTar = new Vector3(0f, 0f, UnityEngine.Random.Range(-2.0f, 2.0f));
            this.transform.DOLocalRotate(RotationTar, CardBe.LockYTimeDefault, RotateMode.Fast);
            //锁定效果.
            this.transform.DOScale(0.9f, 0.04f);
            // A quick squash: down to 0.9 in 0.04 s, then back to 1 over 0.16 s starting when the
            // first tween ends.
            this.transform.DOScale(1f, 0.16f).SetDelay(0.04f);

            this.LockGo.gameObject.SetActive(true);
            
            // Old icon tweens are killed and the icon is reset, so a relock restarts the wobble
            // from zero.
            this.LockIcon.transform.DOKill();
            this.LockIcon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            this.LockIcon.transform.localScale = Vector3.one;
            this.LockIcon.transform.DOLocalRotate(new Vector3(0f, 0f, -20f), 0.2f, RotateMode.Fast);
            this.LockIcon.transform.DOLocalRotate(new Vector3(0f, 0f, 20f), 0.4f, RotateMode.Fast).SetDelay(0.2f);
            this.LockIcon.transform.DOLocalRotate(new Vector3(0f, 0f, -8f), 0.4f, RotateMode.Fast).SetDelay(0.6f);
            this.LockIcon.transform.DOLocalRotate(new Vector3(0f, 0f, 8f), 0.4f, RotateMode.Fast).SetDelay(1.0f);
            // The wobble swings to -20, 20, -8, 8 and back to 0, ending 1.6 s after the lock.
            this.LockIcon.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.2f, RotateMode.Fast).SetDelay(1.4f);

            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("lock", 1);
            }
        }
    }

    /// <summary>
    /// 解锁.
    /// </summary>
    public void UnLock(bool IsEffect = false)
    {
        // With IsEffect set, only the visuals are reset; Islock and the callback are left alone
        // and no sound plays.
        if (!IsEffect)
        {
            this.Islock = false;
            if (LockUnlockAction != null)
            {
                LockUnlockAction(this.Islock, this.Index);
            }

            if (UserModel.Instance.IsSound)
            {
                AudioManager.PlayOnShoot("lock", 1);
            }
        }
        
        
        this.transform.DOLocalMoveY(this.PositionTar.y, CardBe.LockYTimeDefault);
        RotationTar = new Vector3(0f, 0f, UnityEngine.Random.Range(-2.0f, 2.0f));
        this.transform.DOLocalRotate(RotationTar, CardBe.LockYTimeDefault, RotateMode.Fast);
        //解锁效果.
        this.transform.DOScale(0.9f, 0.04f);
        this.transform.DOScale(1f, 0.16f).SetDelay(0.04f);

        this.LockGo.gameObject.SetActive(false);

        this.LockIcon.transform.DOKill();
        this.LockIcon.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        this.LockIcon.transform.localScale = Vector3.one;
    }

    //绘制.
    public void Draw(int drawIndex)
    {
        this.IsDraw = true;
        // drawIndex is overwritten with 0, so every delay that multiplies it is zero and the
        // shrink starts after one DrawTimeDefault.
        drawIndex = 0;

        this.transform.DOKill();
        // DrawComplete destroys the card when the move finishes.
        this.transform.DOLocalMove(PositionTar + new Vector3(0f, DrawYShiftDefault), CardBe.DrawTimeDefault).OnComplete(DrawComplete).SetDelay(CardBe.DrawTimeDefault * drawIndex);
        this.transform.DOLocalRotate(new Vector3(0f, 0f, UnityEngine.Random.Range(-20f, 20f)), CardBe.DrawTimeDefault).SetDelay(CardBe.DrawTimeDefault * drawIndex);
        this.transform.DOScale(0f, CardBe.DrawTimeDefault).SetDelay(CardBe.DrawTimeDefault + CardBe.DrawTimeDefault * drawIndex);
    }

    //绘制完成.
    public void DrawComplete()
    {
        this.gameObject.SetActive(false);
        GameObject.Destroy(this.gameObject);
    }

    /// <summary>
    /// 赢得奖励.
    /// </summary>
    public void Award()
    {
        this.transform.DOKill();
        this.transform.DOLocalMoveY(this.PositionTar.y + LockYShiftDefault, CardBe.LockYTimeDefault);
        RotationTar = new Vector3(0f, 0f, UnityEngine.Random.Range(-2.0f, 2.0f));

        this.CardBg.color = Color.white;
    }

    //取消奖励.
    public void UnAward()
    {
        // Each call halves the current RGB, so two calls leave a quarter of the brightness until
        // Award or AwardEnd sets white again.
        this.CardBg.color = new Color(this.CardBg.color.r * 0.5f, this.CardBg.color.g * 0.5f, this.CardBg.color.b * 0.5f, 1f);
    }

    public void AwardEnd(int collectIndex)
    {
        this.transform.DOKill();
        this.transform.DOLocalMoveY(this.PositionTar.y, CardBe.LockYTimeDefault);

        this.CardBg.color = Color.white;
    }

    //移除.
    public void Remove(int collectIndex)
    {
        // collectIndex is forced to 0, so each removal waits 0.2 s.
        collectIndex = 0;

        this.transform.DOKill();
        // PositionTar * 0 makes the destination the fixed point (0, -600), whatever the slot.
        this.transform.DOLocalMove(PositionTar * 0f + new Vector3(0, DrawYShiftDefault), CardBe.DrawTimeDefault).OnComplete(DrawComplete).SetDelay(CardBe.DrawTimeDefault + CardBe.DrawTimeDefault * collectIndex);
        this.transform.DOLocalRotate(new Vector3(0f, 0f, UnityEngine.Random.Range(-20f, 20f)), CardBe.DrawTimeDefault).SetDelay(CardBe.DrawTimeDefault + CardBe.DrawTimeDefault * collectIndex);
        this.transform.DOScale(0.2f, CardBe.DrawTimeDefault * 0.6f).SetDelay(CardBe.DrawTimeDefault + CardBe.DrawTimeDefault * collectIndex);
    }
    
    // Use this for initialization
    protected void Awake()
    {
    }

    // Use this for initialization
    protected void Start()
    {
    }

    // Update is called once per frame
    protected void Update()
    {
    }

    private bool isAutoShow;

    //初始化.
    public void Intial(Card card, int index, Vector3 positionTar)
    {
        this.Card = card;
        this.Index = index;

        this.IsShow = false;
        this.Islock = false;
        this.IsDraw = false;
        this.PositionTar = positionTar;
        RotationTar = new Vector3(0f, 0f, UnityEngine.Random.Range(-2.0f, 2.0f));
        CardBg.sprite = CardBgSprite;
    }

    //移动到目标位置.
    public void ToTar(bool autoShow = false)
    {
        isAutoShow = autoShow;
        this.transform.DOLocalMove(PositionTar, ToTarTimeDefault);
        this.transform.DOLocalRotate(RotationTar, ToTarTimeDefault, RotateMode.Fast);
        // With autoShow the flip starts together with the move.
        if (isAutoShow)
        {
            Show();
        }
    }

    //移动到目标位置.
    public void ToTarComplete()
    {
        if (isAutoShow)
        {
            Show();
        }
        // Toggling the active state runs OnDisable and OnEnable on the card's components.
        this.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }

    public void Show()
    {
        this.transform.DOScale(1.4f, 0.258f);
        // The container shrinks to edge-on at 0.258 s, the same moment the overall grow to 1.4
        // finishes; ShowStepComplete then swaps the face in.
        CardContainerGo.transform.DOScaleX(0f, CardBe.ToTarTimeDefault).OnComplete(ShowStepComplete).SetDelay(0.058f);
    }

    public void ShowStepComplete()
    {
        this.IsShow = true;
        CardBg.sprite = CardValueSprite;
        // The wild icon appears only when the wild value is 2 and this card has it.
        if (this.Card.Value == GamePlayBaseControllers.WildValue && this.Card.Value == 2)
        {
            this.WildIconBg.gameObject.SetActive(true);
        }
        // Widening the container and shrinking back to 1 run together; ShowComplete fires after
        // 0.258 s.
        CardContainerGo.transform.DOScaleX(1f, ShowTimeDefault);
        this.transform.DOScale(1f, 0.258f).OnComplete(ShowComplete);
    }

    //开启动画完成.
    public void ShowComplete()
    {
        // The shake and explosion play only for a wild card and only while the controller is not
        // in its draw phase.
        if (!GamePlayBaseControllers.InstanceBase.IsDraw && this.Card.Value == GamePlayBaseControllers.WildValue)
        {
            CurShakeEffectBe.IntialRotation = this.transform.localEulerAngles;
            CurShakeEffectBe.StartEffect();

            GameObject ExplosionGo = GameObject.Instantiate(GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.ParticlesExplosionGo);
            ExplosionGo.transform.SetParent(GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.transform);
            // As the last sibling, the explosion renders above the other children of the front
            // panel.
            ExplosionGo.transform.SetAsLastSibling();
            ExplosionGo.transform.position = this.transform.position;
            ExplosionGo.transform.localScale = Vector3.one;


            ExplosionGo.GetComponent<ParticlesExplosion>().CreateParticleCard();
        }
    }
}
