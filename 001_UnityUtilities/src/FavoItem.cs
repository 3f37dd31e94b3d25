/*
 * Displays one favo slot. Refresh draws its icon, count and star row from CurFavoCollect and
 * CurFavo, RefreshCount updates only the number, and Select passes this slot's Index to the shared
 * sell panel and shows that panel. The background, placeholder icon and gray material come from
 * FavoItemsControllers, so that controller must be set up before Refresh.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class FavoItem : MonoBehaviour
{
    //数
    public int Index;
    //FavoCollect
    public FavoCollect CurFavoCollect;

    //favo
    public Favo CurFavo;

    //FavoBtn
    public Button FavoBtn;
    public Button_Press FavoButton_Press;
    public Button_Release FavoButton_Release;
    //IconBgIma
    public Image IconBg;

    //IconIma
    public Image Icon;

    //CountBgGo
    public GameObject CountBgGo;
    //CountText
    public Text CountText;
    //StarList
    public List<Image> StarList;

    private Vector3 FirstStarPosition;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }


    //刷新界面
    public void Refresh()
    {
        //未获得
        if (CurFavoCollect.Count <= 0)
        {
            // A count of zero or less shows the group icon grayed out and hides the count badge.
            IconBg.sprite = FavoItemsControllers.FavoIconBgSprite;
            Icon.sprite = FavoItemsControllers.GroupIconSprite;
            Icon.material = FavoItemsControllers.Instance.GrayMaterial;

            CountBgGo.gameObject.SetActive(false);
        }
        //已获得
        else
        {
            IconBg.sprite = FavoItemsControllers.FavoIconBgSprite;
            Icon.sprite =
                Resources.Load<Sprite>(string.Format("Textures/FavoIcon/Group{0}/{1}",
                    FavoItemsControllers.CurFavoGroupCollect.Group, CurFavo.Name));
            // Clearing the material removes the gray look left over from an earlier unowned state.
            Icon.material = null;

            CountBgGo.gameObject.SetActive(true);
        }

        CountText.text = CurFavoCollect.Count.ToString();
      
        //计算开始位置
        if (CurFavo.Star == 0)
        {
            // The row starts at -15 times Star for Star 0 to 3, and at -60 otherwise. Stars sit 30
            // apart, so Star = 2 places three stars at -30, 0 and 30, centred on 0.
            FirstStarPosition = new Vector3(0, 98.40002f, 0);
        }
        else if (CurFavo.Star == 1)
        {
            FirstStarPosition = new Vector3(-15, 98.40002f, 0);
        }
        else if (CurFavo.Star == 2)
        {
            FirstStarPosition = new Vector3(-30, 98.40002f, 0);
        }
        else if (CurFavo.Star == 3)
        {
            FirstStarPosition = new Vector3(-45, 98.40002f, 0);
        }
        else
        {
            FirstStarPosition = new Vector3(-60, 98.40002f, 0);
        }

        for (int i = 0; i < StarList.Count; i++)
        {
            // Shows Star + 1 stars. Hidden stars are still repositioned.
            if (i <= CurFavo.Star)
            {
                StarList[i].gameObject.SetActive(true);
            }
            else
            {
                StarList[i].gameObject.SetActive(false);
            }

            StarList[i].transform.localPosition = FirstStarPosition + new Vector3(30, 0, 0) * i;
        }
    }

    //数目
    public void RefreshCount()
    {
        // Only the text changes here. When the count crosses zero, call Refresh to switch the icon
        // and badge.
        CountText.text = CurFavoCollect.Count.ToString();
    }

    public void Select()
    {
        // The index is set and the panel refreshed before activation, so the panel opens already
        // showing this slot.
        FavoItemsControllers.Instance.CurFavoSell.Index = Index;
        FavoItemsControllers.Instance.CurFavoSell.Refresh();
        FavoItemsControllers.Instance.CurFavoSell.gameObject.SetActive(true);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
