/*
 * Acts as one group tile. Refresh pulls the group's collection from FavoModel and shows its icon
 * and completed/total count, and Select opens the item screen for that group.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class FavoGroupItemBe : MonoBehaviour
{
    //Group
    public int Group;
    //FavoGroupCollect
    public FavoGroupCollect CurFavoGroupCollect;

    //图片
    public Image CurIma;

    //数值文本
    public Text CurCountTex;

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }

    public void Refresh()
    {
        CurFavoGroupCollect = FavoModel.Instance.FavoGroupCollectGet(Group);

        //设置相应的的图集图片
        CurIma.sprite = Resources.Load<Sprite>(String.Format("Textures/FavoIcon/GroupIcon/favoIcon_{0}",
            CurFavoGroupCollect.Group));

        CurCountTex.text = CurFavoGroupCollect.CompleteCount + "/" + CurFavoGroupCollect.FavoCollect.Count;
    }

    public void Select()
    {
        // Select reads CurFavoGroupCollect, so Refresh must run first. The group goes into a
        // static field before navigation so the item screen can read it.
        FavoGroupControllers.Instance.CloseE();
        FavoItemsControllers.Group = CurFavoGroupCollect.Group;
        MainController.Instance.NavigateTo("FavoItems", true);
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
