using UnityEngine;
using UnityEngine.UI;

public class EVAwardItemBe : MonoBehaviour
{
    //名字
    public string CurName;
    //数量
    public int CurCount;

    //名字文本
    public Text NameTex;
    //数量文本
    public Text CountTex;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="inIndex">序号</param>
    /// <param name="inName">名字</param>
    /// <param name="inCount">数量</param>
    public void Intial(int inIndex, string inName, int inCount)
    {
        // inIndex is not used; only the name and the count are shown.
        CurName = inName;
        CurCount = inCount;

        NameTex.text = CurName;
        CountTex.text = CurCount.ToString();
    }

    private void Update()
    {
    }
}
