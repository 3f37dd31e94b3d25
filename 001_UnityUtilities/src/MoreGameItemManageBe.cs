/*
 * Builds a horizontal carousel of other-game entries and keeps a three-dot page indicator in step
 * with the scroll position. The constructor fills the list of game Ids and Start calls Intial.
 * Intial lays out one MoreGameItemBe per Id, giving it a localized name, the sprite at the same
 * index and the Id. Each frame, Update moves the current dot according to how far the content has
 * scrolled.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Language;
using System.Security.Cryptography;

public class MoreGameItemManageBe : MonoBehaviour
{
    /// <summary>
    /// Order matters: it sets the slot order on screen and the index into RecSpriteList.
    /// </summary>
    List<string> RecList = new List<string>();
    List<string> RecList_Amazon = new List<string>();

    public List<Sprite> RecSpriteList;

    public ScrollRect ScrollRect;
    public RectTransform ContentRectTransform;

    Vector2 ItemLeftPosotion = new Vector2(143, 40);

    float ItemWidth = 286;
    float ItemHeight = 440;

    public GameObject ItemGo;

    public RectTransform dotRectTransform;
    public List<RectTransform> DotRectTransformList;

    public RectTransform CurDotRectTransform;

    /// <summary>
    /// Fills the Id list when the component is constructed, so it is ready before Start runs
    /// Intial.
    /// </summary>
    public MoreGameItemManageBe()
    {
        RecList.Add("com.velsanor.games.bingo.holiday.free.slots.bash");
        RecList.Add("com.melrarel.games.casino.saga.poker");
        RecList.Add("com.velsanor.games.blackjack21.free.chips");
        RecList.Add("com.melrarel.games.farmdozer");
        RecList.Add("com.velsanor.games.roulette.casino.free");
        RecList.Add("com.velsanor.games.keno.kino.lotto");
        RecList.Add("com.melrarel.freepuzzle.games.bubblejourney");
        RecList.Add("com.velsanor.games.coin.ninja.sakura.dozer");

        RecList_Amazon.Add("com.velsanor.games.bingo.holiday.free.slots.bash");
        RecList_Amazon.Add("com.melrarel.games.casino.saga.poker");
    }

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        Intial();
    }

    public void Intial()
    {
        // With three or fewer entries everything fits on one page, so the dots are hidden.
        if (RecList.Count <= 3)
        {
            dotRectTransform.gameObject.SetActive(false);
        }

        // Old entries are deactivated before Destroy so they disappear at once, because Destroy
        // completes only at the end of the frame.
        for (int i = ContentRectTransform.childCount - 1; i >= 0; i--)
        {
            Transform child = ContentRectTransform.GetChild(i);
            child.gameObject.SetActive(false);
            GameObject.Destroy(child.gameObject);
        }

        ContentRectTransform.sizeDelta = new Vector2(0, ItemHeight);

        Vector2 curPosotion = ItemLeftPosotion;

        for (int i = 0; i < RecList.Count; i++)
        {
            string name = string.Empty;

            // Each Id maps to a localized name through LanguageService, with an English fallback;
            // an Id with no case keeps an empty name.
            switch (RecList[i])
            {
                case "com.velsanor.games.video.poker.slots":
                    name = LanguageService.Instance.GetFromFile("Common", "VIDEOPOKER", "VIDEO POKER");
                    break;
                case "com.melrarel.games.farmdozer":
                    name = LanguageService.Instance.GetFromFile("Common", "FARMDOZER", "FARM DOZER");
                    break;
                case "com.velsanor.games.roulette.casino.free":
                    name = LanguageService.Instance.GetFromFile("Common", "ROULETTE", "ROULETTE");
                    break;
                case "com.velsanor.games.coin.ninja.sakura.dozer":
                    name = LanguageService.Instance.GetFromFile("Common", "NINJADOZER", "NINJA DOZER");
                    break;
                case "com.velsanor.games.bingo.holiday.free.slots.bash":
                    name = LanguageService.Instance.GetFromFile("Common", "BingoHoliday", "Bingo Holiday");
                    break;
                case "com.velsanor.games.keno.kino.lotto":
                    name = LanguageService.Instance.GetFromFile("Common", "Keno", "Keno");
                    break;
                case "com.melrarel.freepuzzle.games.bubblejourney":
                    name = LanguageService.Instance.GetFromFile("Common", "BubbleMatch", "Bubble Match");
                    break;
                case "com.melrarel.games.casino.saga.poker":
                    name = LanguageService.Instance.GetFromFile("Common", "CasinoSaga", "Casino Saga");
                    break;
                case "com.velsanor.games.blackjack21.free.chips":
                    name = LanguageService.Instance.GetFromFile("Common", "BLACKJACK", "BLACKJACK");
                    break;
            }

            string inId = RecList[i];

            GameObject go = GameObject.Instantiate(ItemGo);
            go.transform.SetParent(ContentRectTransform, false);
            // Entries sit at x = 143 + 286 * i and y = 40, so the third one is at x = 715.
            go.transform.localPosition = curPosotion;
            curPosotion = curPosotion + new Vector2(ItemWidth, 0);

            // Sprites are matched by position, so RecSpriteList needs at least as many entries as
            // RecList.
            Sprite inSprite = RecSpriteList[i];

            MoreGameItemBe inMoreGameItemBe = go.GetComponent<MoreGameItemBe>();
            inMoreGameItemBe.Id = inId;
            inMoreGameItemBe.Intial(i, name, inSprite);
        }

        // Eight entries give 286 * 8 + 40 = 2328 px.
        ContentRectTransform.sizeDelta = new Vector2(ItemWidth * RecList.Count + 40, ItemHeight);
    }

    /// <summary>
    /// Scrolls the content back to its starting position.
    /// </summary>
    public void Reset()
    {
        ContentRectTransform.anchoredPosition = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        // Content scrolled less than 429 px (1.5 items) lights dot 0, up to 858 px (3 items) dot
        // 1, and beyond that dot 2. DotRectTransformList therefore needs three entries.
        if (ContentRectTransform.anchoredPosition.x > -ItemWidth * 1.5f)
        {
            // The position is only written when it changes, which avoids layout work every frame.
            if (CurDotRectTransform.localPosition != DotRectTransformList[0].localPosition)
            {
                CurDotRectTransform.localPosition = DotRectTransformList[0].localPosition;
            }
        }
        else if (ContentRectTransform.anchoredPosition.x > -ItemWidth * 3)
        {
            if (CurDotRectTransform.localPosition != DotRectTransformList[1].localPosition)
            {
                CurDotRectTransform.localPosition = DotRectTransformList[1].localPosition;
            }
        }
        else
        {
            if (CurDotRectTransform.localPosition != DotRectTransformList[2].localPosition)
            {
                CurDotRectTransform.localPosition = DotRectTransformList[2].localPosition;
            }
        }
    }
}
