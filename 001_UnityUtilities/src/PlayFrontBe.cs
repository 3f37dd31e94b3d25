/*
 * Drives the play screen's front overlays: the trainer (EV) panel with its item list and award
 * list, the best-hold banner, and the paid launch of the card or dice mini game. Start rescales
 * the panel's hidden height and hides the overlays. EVShow must run before the award calls, since
 * it resets both lists to their starting slots. Slides are DOTween moves of 0.2 seconds, and
 * closing hides objects only in OnComplete callbacks. Each Awake overwrites the static Instance,
 * so the last one to run is the one other code reaches.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class PlayFrontBe : MonoBehaviour
{
    //main
    public static PlayFrontBe Instance;
    //EV
    public GameObject CurEVGo;
    public EVItemManageBe CurEVItemManageBe;
    public EVAwardManageBe CurEVAwardManageBe;
    /// <summary>
    /// Off-screen and on-screen local positions for the sliding parts. The panel moves vertically.
    /// The item and award lists swap horizontally: one leaves 1280 units to the left as the other
    /// enters from 1280 to the right.
    /// </summary>
    Vector3 EVGoLocalPosition_Hide = new Vector3(0, 410);
    Vector3 EVGoLocalPosition_Show = new Vector3(0, 410 * 0);

    Vector3 EVItemLocalPosition_Hide = new Vector3(-1280 * 1, -22);
    Vector3 EVItemLocalPosition_Show = new Vector3(0, -22);

    Vector3 EVAwardItemLocalPosition_Hide = new Vector3(1280 * 1, 200);
    Vector3 EVAwardItemLocalPosition_Show = new Vector3(0, 200);
    //Best V
    public GameObject CurEVBestGo;
    //MiniGame
    public Button CurMiniGame;
    //JumpEffectBe
    public JumpEffectBe curJumpEffectBe;
    //Unlock
    public UnlockHintBe CurUnlockHintBe;
    public GameObject ParticlesExplosionGo;
    public ParticlesChipCollectsCollect CurParticlesChipCollectsCollect;
    public FavoBoxOpenManagers CurFavoBoxOpenManagers;
    public FavoGroupFinishManager CurFavoGroupFinishManager;
    #region -----System-----

    public void Awake()
    {
        SetInstance();
    }

    public void SetInstance()
    {
        Instance = this;
    }

    // Use this for initialization
    public void Start()
    {
        // The hidden height is scaled by the screen ratio: a RatioScreen of 1.5 puts the closed
        // panel at y 615. The shown height stays 0 at any ratio.
        EVGoLocalPosition_Hide = new Vector3(0, 410 * ConfigSceneModel.RatioScreen, 0);
        // The trainer panel, the best-hold banner and the box/group overlays start hidden; each opens only when called.
        CurEVGo.SetActive(false);
        CurEVBestGo.SetActive(false);
        CurFavoBoxOpenManagers.gameObject.SetActive(false);
        CurFavoGroupFinishManager.gameObject.SetActive(false);
    }
    #endregion
    #region -----EV-----

    public void EVShow()
    {
        CurEVGo.SetActive(true);
        // A close still running is stopped, so its end does not hide the panel.
        CurEVGo.transform.DOKill();
        // Each show starts from the hidden height, so the panel drops in over 0.2 seconds even if
        // it was already open.
        CurEVGo.transform.localPosition = EVGoLocalPosition_Hide;
        CurEVGo.transform.DOLocalMoveY(EVGoLocalPosition_Show.y * ConfigSceneModel.RatioScreen, 0.2f);
        CurEVItemManageBe.gameObject.SetActive(true);
        CurEVItemManageBe.transform.DOKill();
        // The item list is snapped back to centre and refilled, and the award list is parked off
        // to the right, so an award view left open earlier does not carry over.
        CurEVItemManageBe.transform.localPosition = EVItemLocalPosition_Show;
        CurEVItemManageBe.Intial();
        CurEVAwardManageBe.gameObject.SetActive(true);
        CurEVAwardManageBe.transform.DOKill();
        CurEVAwardManageBe.transform.localPosition = EVAwardItemLocalPosition_Hide;
    }

    public void EVClose()
    {
        // An inactive panel is left alone, so no slide or hide callback is queued for it.
        if (CurEVGo.gameObject.activeSelf == false)
            return;

        CurEVGo.transform.DOLocalMoveY(EVGoLocalPosition_Hide.y, 0.2f).OnComplete(EVCloseComplete);
    }

    public void EVCloseComplete()
    {
        CurEVGo.gameObject.SetActive(false);
    }

    public void EVAwardShow(int inIndex, DrawEV inDrawEV)
    {
        CurEVItemManageBe.gameObject.SetActive(true);
        // The two lists slide together: items move out to x -1280 and awards move in to x 0. The
        // award list is then filled for the chosen index and draw.
        CurEVItemManageBe.transform.DOLocalMoveX(EVItemLocalPosition_Hide.x, 0.2f);

        CurEVAwardManageBe.gameObject.SetActive(true);
        CurEVAwardManageBe.transform.DOLocalMoveX(EVAwardItemLocalPosition_Show.x, 0.2f);
        CurEVAwardManageBe.Intial(inIndex, inDrawEV);
    }

    public void EVAwardClose()
    {
        CurEVItemManageBe.gameObject.SetActive(true);
        // Reverses EVAwardShow, bringing the item list back to x 0 and sending the award list
        // toward x 1280.
        CurEVItemManageBe.transform.DOLocalMoveX(EVItemLocalPosition_Show.x, 0.2f);
        CurEVAwardManageBe.gameObject.SetActive(false);
        CurEVAwardManageBe.transform.DOLocalMoveX(EVAwardItemLocalPosition_Hide.x, 0.2f);
    }
    #endregion
    #region -----Best V-----

    public void EVBestShow()
    {
        CurEVBestGo.SetActive(true);
        CurEVBestGo.transform.DOKill();
        // The banner enters from x -960 in 0.2 seconds and starts leaving for x 960 two seconds
        // after the call. It is deactivated when that slide completes. DOKill first drops a still
        // running earlier pass.
        CurEVBestGo.transform.transform.localPosition = new Vector3(-960, CurEVBestGo.transform.localPosition.y);
        CurEVBestGo.transform.transform.DOLocalMoveX(0, 0.2f);
        CurEVBestGo.transform.transform.DOLocalMoveX(960, 0.2f).SetDelay(2).OnComplete(EVBestShowComplete);
    }

    public void EVBestShowComplete()
    {
        CurEVBestGo.SetActive(false);
    }
    #endregion
    #region -----MiniGame-----

    public void MiniGameEnable()
    {
    }

    public void MiniGameDisable()
    {
    }

    public void MiniGamePlay(int MiniGameType)
    {
        // Type 0 picks the card game and any other value picks the dice game. That game's static
        // WinAmount is taken from the player's chips as the stake before navigating.
        if (MiniGameType == 0)
        {
            UserModel.Instance.Chip -= MiniGameCardControllers.WinAmount;
            // Spending is reported only when a tracking instance exists, and the balance passed is
            // the one after the deduction.
            if (TrackingChipBe.Instance != null)
            {
                TrackingChipBe.Instance.ConsumeCurrency("Chips", MiniGameCardControllers.WinAmount, UserModel.Instance.Chip, "MiniGameCard_Bet");
            }
            MainController.Instance.NavigateTo("MiniGameCard", true);
            
        }
        else
        {
            UserModel.Instance.Chip -= MiniGameDiceControllers.WinAmount;
            if (TrackingChipBe.Instance != null)
            {
                TrackingChipBe.Instance.ConsumeCurrency("Chips", MiniGameDiceControllers.WinAmount, UserModel.Instance.Chip, "MiniGameDice_Bet");
            }
            MainController.Instance.NavigateTo("MiniGameDice", true);
        }
        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("minigamestart", 1);
        }
    }
    #endregion
    #region -----Update-----

    // Update is called once per frame
    protected void Update()
    {

    }
    #endregion
}
