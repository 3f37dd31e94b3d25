/*
 * Shows the reward panel for the completed set in FavoModel.CurFavoGroupCollectComplete, which
 * must be non-null when Intial runs. Intial shows the group icon and the SuitReward amount, drops
 * in a complete stamp and pauses gameplay. OnCollect pays SuitReward once, marks the set rewarded
 * and may restart betting. It then hides the panel and unpauses.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FavoGroupFinishManager : MonoBehaviour
{
    public FavoGroupCollect curFavoGroupCollect;
    public RectTransform CurRectTransform;
    public Image GroupIconIma;
    public Text AmountTex;
    public Image CompleteIma;

    public bool IsCollect = false;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {

    }

    public void Intial()
    {
        // Cleared on every showing, so each new showing accepts a tap again.
        IsCollect = false;
        CurRectTransform.gameObject.SetActive(true);
        GroupIconIma.sprite = Resources.Load<Sprite>(string.Format("Textures/FavoIcon/GroupIcon/favoIcon_{0}", FavoModel.CurFavoGroupCollectComplete.Group));
        AmountTex.text = ConfigSettingModel.Instance.FavoReward.SuitReward.ToString();

        CompleteIma.gameObject.SetActive(true);
        CompleteIma.transform.DOKill();
        // The stamp starts at three times its size and shrinks to normal in 0.2 s on unscaled
        // time, so it animates while paused.
        CompleteIma.transform.localScale = Vector3.one * 3;
        CompleteIma.transform.DOScale(Vector3.one, 0.2f).SetEase(Ease.InCirc).SetUpdate(true);

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("Complete");
        }

        GamePlayBaseControllers.IsPause = true;
    }

    public void OnCollect()
    {
        // IsCollect blocks repeat taps during one showing; IsReward blocks paying the same set
        // again on a later showing, which still closes the panel and unpauses.
        if(IsCollect)
        {
            return;
        }

        if (FavoModel.CurFavoGroupCollectComplete.IsReward)
        {
            gameObject.SetActive(false);
            GamePlayBaseControllers.IsPause = false;
            return;
        }

        IsCollect = true;
        // The flag is set before paying, so later showings of this set close without paying again.
        FavoModel.CurFavoGroupCollectComplete.IsReward = true;
        UserModel.Instance.Chip += ConfigSettingModel.Instance.FavoReward.SuitReward;

        if (TrackingChipBe.Instance != null)
        {
            // The source tag embeds the group; for example, group 4 gives
            // Favo_4SuitCompleteReward.
            TrackingChipBe.Instance.GetCurrency("Chips", ConfigSettingModel.Instance.FavoReward.SuitReward, UserModel.Instance.Chip, "Favo_" + FavoModel.CurFavoGroupCollectComplete.Group + "SuitCompleteReward");
        }
        // As with box rewards, betting restarts only when the game is not mid-round.
        if (GamePlayBaseControllers.InstanceBase != null &&
        GamePlayBaseControllers.InstanceBase.CurPlayBottomBe != null &&
        GamePlayBaseControllers.InstanceBase.IsNotGaming())
        {
            GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
            GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
        }

        gameObject.SetActive(false);
        GamePlayBaseControllers.IsPause = false;
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
