using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class FavoGroupItemManageBe : MonoBehaviour
{
    //滚动
    public ScrollRect ScrollRect;

    //内容的RectTransform
    public RectTransform ContentRectTransform;
    //基本界面预制
    public GameObject ItemGo;
    //存放
    public List<FavoGroupItemBe> FavoGroupItemBeList;


    //界面左上角位置
    private Vector2 ItemTopLeftPosotion = new Vector2(-362.5f, 412.5f);

    private void Awake()
    {
    }

    // Use this for initialization
    private void Start()
    {
    }

    //初始化
    public void Intial()
    {
    }

    //刷新界面
    public void Refresh()
    {
        //视图初始位置
        ContentRectTransform.anchoredPosition = Vector3.zero;

        //组更新
        for (int i = 0; i < FavoGroupItemBeList.Count; i++)
        {
            // Each item reads the model itself, so items in this list must already have their
            // Group set.
            FavoGroupItemBeList[i].Refresh();
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
