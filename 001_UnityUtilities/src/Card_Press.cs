/*
 * Turns a pointer press on a card into a lock toggle on the CardBe on the same object, unless
 * IsEnable is off.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

//卡片按键.
public class Card_Press : MonoBehaviour, IPointerDownHandler
{

    private CardBe CurCardBe;
    public bool IsEnable = true;

    private bool IsSound = true;

    // Use this for initialization
    void Start()
    {
        this.CurCardBe = this.GetComponent<CardBe>();
    }

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        if (!IsEnable)
        {
            return;
        }

        // The click sound needs both the player's sound setting and this component's own flag.
        if (UserModel.Instance.IsSound && IsSound)
        {
            AudioManager.PlayOnShoot("btn", 1);
        }

        if (this.CurCardBe != null)
        {
            CurCardBe.LockSwitch();
        }
    }

    // Update is called once per frame
    void Update()

    {

    }
}
