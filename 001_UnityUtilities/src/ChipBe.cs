using UnityEngine;
using UnityEngine.UI;

public class ChipBe : MonoBehaviour
{
    //筹码阶梯管理
    public ChipStepBe curNumberStepManage;

    // Use this for initialization
    protected void Start()
    {
        curNumberStepManage.SetTar();
    }

    //购买筹码
    public void Buy()
    {
        // Leaves without navigating when there is no controller or current scene, so the store is
        // opened only from a live scene.
        if (MainController.Instance == null || MainController.Instance.CurrentScene == null)
        {
            return;
        }
        // Resets the store's entry position before navigating, so the store opens at the origin
        // and not where it was last left.
        StoreControllers.IntialPosition = Vector3.zero;
        MainController.Instance.NavigateTo("Store", true);
    }

    // Update is called once per frame
    protected void Update()
    {

    }
}
