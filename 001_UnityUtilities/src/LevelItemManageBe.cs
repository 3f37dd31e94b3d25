/*
 * Builds the horizontal strip of mode tiles inside a scroll view. Intial clears the content,
 * creates one LevelItemBe per Mode from ConfigSettingModel in default index order, and slots an
 * extra favorites tile in before the third mode. It then widens the content so that every tile can
 * be scrolled to. Each mode tile gets its CurMode before LevelItemBe.Intial runs, which that
 * method requires.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Language;
using System.Security.Cryptography;

public class LevelItemManageBe : MonoBehaviour
{
    List<Mode> Modes = new List<Mode>();

    public ScrollRect ScrollRect;
    public RectTransform ContentRectTransform;

    /// <summary>
    /// Centre of the first tile; each following tile sits ItemWidth further right.
    /// </summary>
    Vector2 ItemLeftPosotion = new Vector2(260, 0);

    float ItemWidth = 480;
    float ItemHeight = 472;

    public GameObject ItemGo;

    public Sprite Icon_JacksorBetter;
    public Sprite Icon_BallysAllAmerican;
    public Sprite Icon_TensorBetter;
    public Sprite Icon_JokersWild;
    public Sprite Icon_DeucesWild;
    public Sprite Icon_BonusPoker;
    public Sprite Icon_DoubleBonus;
    public Sprite Icon_DoubleDoubleBonus;

    public Sprite Icon_Favo;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    public void Intial()
    {
        Modes = ConfigSettingModel.ModesDefaultOrderByIndex();

        // Walks the children from the last one down. Each child is deactivated before Destroy
        // because Destroy only takes effect at the end of the frame, and deactivating makes the
        // old tiles vanish at once.
        for (int i = ContentRectTransform.childCount - 1; i >= 0; i--)
        {
            Transform go = ContentRectTransform.GetChild(i);
            go.gameObject.SetActive(false);
            GameObject.Destroy(go.gameObject);
        }

        // Width is reset to zero before layout and set to its final value after the loop.
        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);

        Vector2 curPosotion = ItemLeftPosotion;

        // With eight modes the tiles land at x = 260, 740, then the favorites tile at 1220, then
        // the third mode at 1700, and so on.
        for (int i = 0; i < Modes.Count; i++)
        {
            // The favorites tile is created only when the list has at least three modes, and it
            // takes the slot just before the mode at index 2.
            if (i == 2)
            {
                GameObject favoGo = GameObject.Instantiate(ItemGo);
                favoGo.transform.SetParent(ContentRectTransform, false);
                favoGo.transform.localPosition = curPosotion;
                curPosotion = curPosotion + new Vector2(ItemWidth, 0);

                LevelItemBe favoLevelItemBe = favoGo.GetComponent<LevelItemBe>();
                favoLevelItemBe.IntialFavo(8, Icon_Favo);
            }

            Mode mode = Modes[i];

            GameObject go = GameObject.Instantiate(ItemGo);
            go.transform.SetParent(ContentRectTransform, false);
            go.transform.localPosition = curPosotion;
            curPosotion = curPosotion + new Vector2(ItemWidth, 0);

            Sprite inSprite = null;
            switch (mode.Name)
            {
                case "Jacks or Better":
                    inSprite = Icon_JacksorBetter;
                    break;
                case "Bally's All American":
                    inSprite = Icon_BallysAllAmerican;
                    break;
                case "Tens or Better":
                    inSprite = Icon_TensorBetter;
                    break;
                case "Joker's Wild":
                    inSprite = Icon_JokersWild;
                    break;
                case "Deuces Wild":
                    inSprite = Icon_DeucesWild;
                    break;
                case "Bonus Poker":
                    inSprite = Icon_BonusPoker;
                    break;
                case "Double Bonus":
                    inSprite = Icon_DoubleBonus;
                    break;
                case "Double Double Bonus":
                    inSprite = Icon_DoubleDoubleBonus;
                    break;
                // An unknown mode name still gets an icon, the Double Double Bonus one.
                default:
                    inSprite = Icon_DoubleDoubleBonus;
                    break;
            }

            LevelItemBe levelItemBe = go.GetComponent<LevelItemBe>();
            levelItemBe.CurMode = mode;
            // The index passed is the mode's position in Modes, not its on-screen slot; modes
            // after the favorites tile sit one slot further right.
            levelItemBe.Intial(i, inSprite);
        }
        
        // Counts one extra slot for the favorites tile plus a 40 px margin; for eight modes the
        // width is 480 * 9 + 40 = 4360.
        ContentRectTransform.sizeDelta = new Vector2(ItemWidth * (Modes.Count + 1) + 40, ItemHeight);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
