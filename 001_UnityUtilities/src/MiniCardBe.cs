/*
 * Animates one small card. It moves and rotates the card into a staggered starting layout, slides
 * it to a target position with an optional callback, and flips it to show its face. A static
 * counter shared by every instance tracks how many starting moves are still running.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Language;

public class MiniCardBe : MonoBehaviour
{
    public const float ToIntialTarTimeDefault = 0.1f;
    public const float ToIntialTarIntervalTimeDefault = 0.02f;
    public const float ToTarTimeDefault = 0.4f;

    /// <summary>
    /// Goes up each time ToIntialTar starts a move and down when that move completes, so zero means
    /// every card has reached its starting spot.
    /// </summary>
    public static int IntialCount = 0;

    public Card Card;
    public int Index;
    public bool IsShow;

    public Vector3 IntialPositionTar;
    public Vector3 IntialRotationTar;
    public Vector3 PositionTar;

    public GameObject CardGo;

    public GameObject CardContainerGo;

    public Sprite CardBgSprite;
    public Sprite CardValueSprite;
    public Image CardBg;

    public Action ToTarAction;

    void Awake()
    {
    }
    
    void Start()
    {
    }

    public void Intial(Card card, int index)
    {
        this.Card = card;
        this.Index = index;

        this.IsShow = false;
        CardBg.sprite = CardBgSprite;
    }

    /// <summary>
    /// Unlike Intial, this leaves Index unchanged and only swaps the card and turns it face down.
    /// </summary>
    public void Reset(Card card)
    {
        this.Card = card;

        this.IsShow = false;
        CardBg.sprite = CardBgSprite;
    }

    public void ToIntialTar(int index)
    {
        // Delay grows by 0.02 s per index; for example, the card at index 4 starts at 0.08 s and
        // arrives at 0.18 s. Only the move is tied to the counter, not the rotation.
        this.transform.DOLocalMove(IntialPositionTar, ToIntialTarTimeDefault, false).SetDelay(index * ToIntialTarIntervalTimeDefault).OnComplete(ToIntialTarComplete);
        this.transform.DOLocalRotate(IntialRotationTar, ToIntialTarTimeDefault, RotateMode.Fast).SetDelay(index * ToIntialTarIntervalTimeDefault);

        IntialCount++;
    }

    public void ToIntialTarComplete()
    {
        IntialCount--;
    }

    public void ToTar()
    {
        this.transform.DOLocalMove(PositionTar, ToTarTimeDefault, false).OnComplete(ToTarComplete);
    }

    public void ToTarComplete()
    {
        if (ToTarAction != null)
        {
            ToTarAction();
        }
    }

    public void Show()
    {
        // First half of the flip: it squashes the card to zero width in 0.2 s; ShowComplete then
        // swaps in the face sprite and widens it back over 0.4 s.
        CardContainerGo.transform.DOScaleX(0, 0.2f).OnComplete(ShowComplete);
    }

    public void ShowComplete()
    {
        this.IsShow = true;

        CardBg.sprite = CardValueSprite;

        CardContainerGo.transform.DOScaleX(1, ToTarTimeDefault);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
