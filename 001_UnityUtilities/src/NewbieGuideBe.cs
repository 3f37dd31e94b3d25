/*
 * Runs the first-play tutorial overlay on the gameplay screen. Each step dims the background and
 * lifts the elements the player must use above the mask by reparenting them under bgGo. The
 * Complete call of each step puts them back. ShowDeal and ShowDraw store the lifted button and its
 * parent in static fields, so each must be followed by its own Complete call before the next step,
 * or the stored parent is overwritten.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using Language;
using UnityEngine.EventSystems;

public class NewbieGuideBe : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other code can reach the overlay once it has been created.
    /// </summary>
    public static NewbieGuideBe Instance;

    public Image bgMaskIma;

    public GameObject bgGo;

    public GameObject TipDealDrawGo;
    public Text TipTex;
    public Image ArrowIma;
    public JumpEffectBe CurJumpEffectBe;

    public GameObject TipHandGo;
    public List<Image> HandImaList;

    /// <summary>
    /// Hold the deal/draw button and the parent it came from while it sits on the overlay.
    /// </summary>
    public static Transform CurrentTran;
    public static Transform ParentTran;

    List<Transform> CardTransformList = new List<Transform>();

    void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
    }

    public void Intial()
    {
    }

    public void NewbieGuideStart()
    {
        this.gameObject.SetActive(true);
        // Fully transparent mask: the overlay is active but does not dim anything yet.
        bgMaskIma.color = new Color(0, 0, 0, 0);

        TipHandGo.gameObject.SetActive(false);

        TipDealDrawGo.gameObject.SetActive(false);
    }

    public void ShowDeal()
    {
        this.gameObject.SetActive(true);
        // Dims the background to an alpha of 120 of 255, about 47 percent.
        bgMaskIma.color = new Color(0, 0, 0, 120 / 255f);

        TipDealDrawGo.gameObject.SetActive(true);
        TipTex.text = LanguageService.Instance.GetFromFile("Common", "NewbieGuideDeal", "点击选择下注");
        CurJumpEffectBe.StartEffect();

        TipHandGo.gameObject.SetActive(false);

        // The deal/draw button is moved under bgGo with its world position kept and placed last,
        // so it is drawn above the dimmed mask.
        CurrentTran = GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.CurDealDrawBe.transform;
        ParentTran = CurrentTran.parent;
        CurrentTran.SetParent(this.bgGo.transform, true);
        CurrentTran.SetAsLastSibling();
    }

    public void ShowDealComplete()
    {
        this.gameObject.SetActive(false);
        TipDealDrawGo.gameObject.SetActive(false);
        CurJumpEffectBe.EndEffect();
        TipHandGo.gameObject.SetActive(false);

        // Returns the button to the parent stored by ShowDeal.
        CurrentTran.SetParent(ParentTran, true);
        CurrentTran.SetAsLastSibling();
    }

    public void SelectCard()
    {
        this.gameObject.SetActive(true);
        TipHandGo.gameObject.SetActive(true);

        for (int i = 0; i < HandImaList.Count; i++)
        {
            HandImaList[i].GetComponent<ScaleContinueEffectBe>().HintStart();
        }

        CardTransformList.Clear();
        // Lifts dealt cards 0, 3 and 4 above the mask; CardDeal must already hold at least five
        // cards.
        CardTransformList.Add(GamePlayBaseControllers.InstanceBase.CardDeal[0].transform);
        CardTransformList.Add(GamePlayBaseControllers.InstanceBase.CardDeal[3].transform);
        CardTransformList.Add(GamePlayBaseControllers.InstanceBase.CardDeal[4].transform);

        for (int i = 0; i < CardTransformList.Count; i++)
        {
            CardTransformList[i].SetParent(this.bgGo.transform, true);
            // Placed first among bgGo's children, so the cards are drawn behind the hand hints
            // added on top.
            CardTransformList[i].SetAsFirstSibling();
        }
    }

    public void SelectCardComplete()
    {
        TipHandGo.gameObject.SetActive(false);

        for (int i = 0; i < HandImaList.Count; i++)
        {
            HandImaList[i].GetComponent<ScaleContinueEffectBe>().HintEnd();
        }

        for (int i = 0; i < CardTransformList.Count; i++)
        {
            // Cards go back under GameContainer rather than to a stored parent, and the overlay
            // itself stays active.
            CardTransformList[i].SetParent(GamePlayBaseControllers.InstanceBase.GameContainer.gameObject.transform, true);
        }
    }

    public void ShowDraw()
    {
        this.gameObject.SetActive(true);
        bgMaskIma.color = new Color(0, 0, 0, 120 / 255f);

        TipDealDrawGo.gameObject.SetActive(true);
        TipTex.text = LanguageService.Instance.GetFromFile("Common", "NewbieGuideDraw", "点击进行换牌");
        CurJumpEffectBe.StartEffect();

        TipHandGo.gameObject.SetActive(false);

        // Same lifting as ShowDeal; it replaces the stored button and parent, which
        // ShowDrawComplete then restores.
        CurrentTran = GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.CurDealDrawBe.transform;
        ParentTran = CurrentTran.parent;
        CurrentTran.SetParent(this.bgGo.transform, true);
        CurrentTran.SetAsLastSibling();
    }

    public void ShowDrawComplete()
    {
        this.gameObject.SetActive(false);
        TipDealDrawGo.gameObject.SetActive(false);
        CurJumpEffectBe.EndEffect();
        TipHandGo.gameObject.SetActive(false);

        CurrentTran.SetParent(ParentTran, true);
        CurrentTran.SetAsLastSibling();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
