using Language;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Detail panel for one discard choice: a card strip plus its award list; Instance is the last one
/// woken.
/// </summary>
public class EVAwardManageBe : MonoBehaviour
{
    //EV管理Be
    public static EVAwardManageBe Instance = null;

    //序号 EV序列号
    public int Index = 0;
    //数据
    public DrawEV CurDrawEV;

    //当前EV Be
    public EVItemBe CurEVItemBe;
    //当前EV奖励列表
    public EVAwardItemManageBe CurEVAwardItemManageBe;

    private void Awake()
    {
        // A later instance replaces this reference.
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="inIndex">序列号</param>
    /// <param name="inDrawEV">序列数据</param>
    public void Intial(int inIndex, DrawEV inDrawEV)
    {
        Index = inIndex;
        CurDrawEV = inDrawEV;

        // Both child views receive the same index and data so they describe the same choice.
        CurEVItemBe.Intial(Index, CurDrawEV);
        CurEVAwardItemManageBe.Intial(Index, CurDrawEV);
    }

    private void Update()
    {
    }
}
