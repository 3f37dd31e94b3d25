/*
 * Represents one entry in a list of other games. It shows the entry's name and image, and when
 * opened it launches an external link chosen by the entry's Id.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Language;
using System.Security.Cryptography;

public class MoreGameItemBe : MonoBehaviour
{
    /// <summary>
    /// Set by Intial; nothing else in this class reads it.
    /// </summary>
    public int Index;
    /// <summary>
    /// Assigned directly by the manager, since Intial does not set it; Go reads it to choose the
    /// link.
    /// </summary>
    public string Id;

    public Text CurNameTex;
    public Image CurIma;

    void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
    }

    public void Intial(int index, string name, Sprite sprite)
    {
        Index = index;
        CurNameTex.text = name;
        CurIma.sprite = sprite;
    }
    
    /// <summary>
    /// Each of eight known Ids opens its own fixed tracking link with campaign parameters.
    /// </summary>
    public void Go()
    {
        if (Id == "com.velsanor.games.bingo.holiday.free.slots.bash")
        {
            Application.OpenURL("https://app.appsflyer.com/com.velsanor.games.bingo.holiday.free.slots.bash?pid=Blackjack2_moregames_icon&c=icon_20160612");
        }
        else if (Id == "com.melrarel.games.casino.saga.poker")
        {
            Application.OpenURL("https://app.appsflyer.com/com.melrarel.games.casino.saga.poker?pid=Blackjack2_moregames_icon&c=icon_20160612");
        }
        else if (Id == "com.velsanor.games.blackjack21.free.chips")
        {
            Application.OpenURL("https://app.appsflyer.com/com.velsanor.games.blackjack21.free.chips?pid=VideoPoker_moregames_icon&c=icon_20160612");
        }
        else if (Id == "com.melrarel.games.farmdozer")
        {
            Application.OpenURL("https://app.appsflyer.com/com.melrarel.games.farmdozer?pid=Blackjack2_moregames_icon&c=icon_20160612");
        }
        else if (Id == "com.velsanor.games.roulette.casino.free")
        {
            Application.OpenURL("https://app.appsflyer.com/com.velsanor.games.roulette.casino.free?pid=Blackjack2&c=icon_20160612");
        }
        else if (Id == "com.velsanor.games.keno.kino.lotto")
        {
            Application.OpenURL("https://app.appsflyer.com/com.velsanor.games.keno.kino.lotto?pid=Blackjack2_moregames_icon&c=icon_20160612");
        }
        else if (Id == "com.melrarel.freepuzzle.games.bubblejourney")
        {
            Application.OpenURL("https://app.appsflyer.com/com.melrarel.freepuzzle.games.bubblejourney?pid=Blackjack2_moregames_icon&c=icon_20160612");
        }
        else if (Id == "com.velsanor.games.coin.ninja.sakura.dozer")
        {
            Application.OpenURL("https://app.appsflyer.com/com.velsanor.games.coin.ninja.sakura.dozer?pid=Blackjack2_moregames_icon&c=icon_20160612");
        }
        else
        {
            // Any other Id, including an empty one, falls back to a store details page with the Id
            // inserted into the query.
            Application.OpenURL(string.Format("https://play.google.com/store/apps/details?id={0}&referrer=utm_source=Blackjack2_moregames_icon", Id));
        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
