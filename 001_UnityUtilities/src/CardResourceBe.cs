/*
 * Holds card sprites and picks the card back for the current game mode. Intial, run from Start,
 * replaces CardBg with the CardBgList entry for the mode's Id, and leaves the default in place
 * when no mode is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// 背景资源.
/// </summary>
public class CardResourceBe : MonoBehaviour
{
    public GameObject CardGo;

    public Sprite CardBg;
    public List<Sprite> CardBgList;

    public Sprite CardRedJoker;
    public Sprite CardBlackJoker;

    public List<Sprite> CardSpades;
    public List<Sprite> CardHearts;
    public List<Sprite> CardDiamonds;
    public List<Sprite> CardClubs;


    public List<Sprite> CollectJB;
    public List<Sprite> CollectAmerican;
    public List<Sprite> CollectTB;
    public List<Sprite> CollectJW;
    public List<Sprite> CollectDW;
    public List<Sprite> CollectBP;
    public List<Sprite> CollectDB;
    public List<Sprite> CollectDDB;

    protected void Awake()
    {
    }

    // Use this for initialization
    protected void Start()
    {
        Intial();
    }

    //初始化.
    public void Intial()
    {
        if (GamePlayBaseControllers.CurMode == null)
        {
            return;
        }
        // Mode Ids count from 1, so Id 2 selects index 1; an Id outside 1 to the list count keeps
        // the default back.
        if (GamePlayBaseControllers.CurMode.Id >= 1 && GamePlayBaseControllers.CurMode.Id <= this.CardBgList.Count)
        {
            this.CardBg = this.CardBgList[GamePlayBaseControllers.CurMode.Id - 1];
        }
    }

    // Update is called once per frame
    protected void Update()
    {
        
    }
}
