/*
 * Runs a pick-one-of-three reward box screen over paused gameplay. Intial shows the panel, resets
 * every box and result, and sets the static pause flag. Select rolls the chosen box's reward, pays
 * it at once, and chains tweens on unscaled time: after 1 s the result flies off, and on arrival
 * OpenOther reveals the unchosen boxes. At 1.4 s ShowOher reorders the mask, and at 3 s
 * OpenComplete closes the panel. Select sets CurIndex and CurFavoRewardItem, and OpenOther reads
 * them, so Select must run first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class FavoBoxOpenManagers:MonoBehaviour
{
    public static FavoBoxOpenManagers Instance;
    public List<FavoBoxOpenManager> FavoBoxOpenManagerList;
    public Image bgMaskIma;
    public int CurIndex = 0;
    public FavoRewardItem CurFavoRewardItem;
    public FavoNotRewardItem CurFavoNotRewardItem;
    public List<FavoBoxResult> FavoBoxResultList;
    public Image ResultGroupIma;
    public Image ResultChipIma;
    public GameObject OpenEffectGo;
    public int GroupCompplete;
    
    void Awake()
    {
        Instance = this;
        // The screen holds three boxes, each over its result.
        FavoBoxOpenManagerList.RemoveRange(3, FavoBoxOpenManagerList.Count - 3);
        // RemoveRange throws if either list holds fewer than three entries. Trimming to three also
        // leaves exactly two unchosen boxes for OpenOther's two-entry draw list.
        FavoBoxResultList.RemoveRange(3, FavoBoxResultList.Count - 3);
    }
    // Use this for initialization
    void Start()
    {

    }

    public void Intial()
    {
        gameObject.SetActive(true);

        // UI siblings draw in index order, so as first sibling the mask sits behind every box.
        bgMaskIma.gameObject.transform.SetAsFirstSibling();

        for (int i = 0; i < FavoBoxOpenManagerList.Count;i++)
        {
            FavoBoxOpenManagerList[i].Intial(i);
        }

        ResultGroupIma.gameObject.SetActive(false);

        for (int i = 0; i < FavoBoxResultList.Count; i++)
        {
            FavoBoxResultList[i].Intial();
        }
        // Gameplay stays paused until OpenComplete clears the flag.
        GamePlayBaseControllers.IsPause = true;
    }

    public void SetIdle()
    {
        for (int i = 0; i < FavoBoxOpenManagerList.Count; i++)
        {
            FavoBoxOpenManagerList[i].SerIdle();
        }
    }

    public void Select(int Index)
    {
        CurIndex = Index;
        SetIdle();
        // The chosen box vanishes, and SetFavo or SetChip shows its result in its place.
        FavoBoxOpenManagerList[CurIndex].gameObject.SetActive(false);

        for (int i = 0; i < FavoBoxOpenManagerList.Count; i++)
        {
            if(i==CurIndex)
            {
                continue;
            }
            // Moving each unchosen box to first sibling puts it before the mask, so the mask draws
            // over it until ShowOher moves the mask first again.
            FavoBoxOpenManagerList[i].transform.SetAsFirstSibling();
        }

        // Type 0 grants a collectible; any other type is paid as chips.
        CurFavoRewardItem = ConfigSettingModel.FavoRewardRandomResult();

        if(CurFavoRewardItem.Type == 0)
        {
            Favo RandomFavo = ConfigSettingModel.FavoRandomResult();
            FavoBoxResultList[CurIndex].SetFavo(RandomFavo);

            // Killing leftover tweens stops a previous opening's move or scale from fighting the
            // new one.
            FavoBoxResultList[CurIndex].transform.DOKill();

            // After a 1 s delay the result flies to the group icon over 0.7 s. SetUpdate(true)
            // runs the tween on unscaled time, so it plays while time scale is zero, and it calls
            // OpenOther on arrival at about 1.7 s.
            FavoBoxResultList[CurIndex].transform.DOMove(ResultGroupIma.transform.position, 0.7f).SetDelay(1).SetUpdate(true).OnComplete(
            ()=> {
                OpenOther();
            });

            FavoBoxResultList[CurIndex].transform.DOScale(0.3f, 0.7f).SetDelay(1).SetUpdate(true);

            ResultGroupIma.sprite = Resources.Load<Sprite>(string.Format("Textures/FavoIcon/GroupIcon/favoIcon_{0}", RandomFavo.Group));

            ResultGroupIma.gameObject.SetActive(true);

            // The collectible is recorded now, before the animation ends, and the returned value
            // is kept in GroupCompplete.
            GroupCompplete = FavoModel.Instance.FavoCollectAdd(RandomFavo.Group, RandomFavo.Id);
        }
        else
        {
            // The chip icon is placed on the gameplay chip frame, so the chip result flies to
            // where the balance shows.
            ResultChipIma.transform.position = GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.CurChipFrame.transform.position;

            int Amount = CurFavoRewardItem.Amount;

            FavoBoxResultList[CurIndex].SetChip(Amount);

            FavoBoxResultList[CurIndex].transform.DOKill();

            FavoBoxResultList[CurIndex].transform.DOMove(ResultChipIma.transform.position, 0.7f).SetDelay(1).SetUpdate(true).OnComplete(
            () =>
            {
                OpenOther();
            });

            FavoBoxResultList[CurIndex].transform.DOScale(0.1f, 0.7f).SetDelay(1).SetUpdate(true);

            ResultGroupIma.sprite = null;

            ResultGroupIma.gameObject.SetActive(false);

            // Chips are credited here; the flight that follows is only visual.
            UserModel.Instance.Chip += Amount;
            if (TrackingChipBe.Instance != null)
            {
                TrackingChipBe.Instance.GetCurrency("Chips", Amount, UserModel.Instance.Chip, "Favo_FavoChipReward");
            }

            GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.CurNumberStep.Delay = 2;

            // Betting is re-enabled with Bet(1) only when the game reports it is not mid-round.
            if (GamePlayBaseControllers.InstanceBase != null &&
            GamePlayBaseControllers.InstanceBase.CurPlayBottomBe != null &&
            GamePlayBaseControllers.InstanceBase.IsNotGaming())
            {
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.BetEnable();
                GamePlayBaseControllers.InstanceBase.CurPlayBottomBe.Bet(1);
            }
        }

        // The burst effect is placed at the result, moved to z 0 and destroyed after 1.5 s.
        GameObject CurOpenEffectGo = Instantiate(OpenEffectGo);

        CurOpenEffectGo.transform.SetParent(GamePlayBaseControllers.InstanceBase.CurFrontWGo.transform,false);
        CurOpenEffectGo.transform.position = FavoBoxResultList[CurIndex].transform.position;
        CurOpenEffectGo.transform.position = new Vector3(CurOpenEffectGo.transform.position.x, CurOpenEffectGo.transform.position.y,0);

        Destroy(CurOpenEffectGo, 1.5f);

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("box_open");
        }

        // These scale tweens act as timers: on unscaled time their completions fire ShowOher at
        // 1.4 s and OpenComplete at 3 s.
        transform.DOScale(1, 1.4f).SetUpdate(true).OnComplete(
        ()=> {
            ShowOher();
        });

        transform.DOScale(1, 3).SetUpdate(true).OnComplete(
        () => {
            OpenComplete();
        });
    }

    public void ShowOher()
    {
        bgMaskIma.gameObject.transform.SetAsFirstSibling();
    }

    public void OpenOther()
    {
        // The landed result and the group icon hide before the other boxes open.
        ResultGroupIma.gameObject.SetActive(false);
        FavoBoxResultList[CurIndex].gameObject.SetActive(false);

        // When chips were picked, each other box reveals a random collectible. This is for show
        // only and adds nothing to the collection.
        if (CurFavoRewardItem.Type == 1)
        {
            for (int i = 0; i < FavoBoxResultList.Count; i++)
            {
                if (i == CurIndex)
                {
                    continue;
                }

                FavoBoxOpenManagerList[i].gameObject.SetActive(false);

                Favo RandomFavo = ConfigSettingModel.FavoRandomResult();
                FavoBoxResultList[i].SetFavo(RandomFavo);

                GameObject CurOpenEffectGo = Instantiate(OpenEffectGo);

                CurOpenEffectGo.transform.SetParent(GamePlayBaseControllers.InstanceBase.CurFrontWGo.transform, false);
                CurOpenEffectGo.transform.position = FavoBoxResultList[i].transform.position;
                CurOpenEffectGo.transform.position = new Vector3(CurOpenEffectGo.transform.position.x, CurOpenEffectGo.transform.position.y, 0);

                Destroy(CurOpenEffectGo, 1.5f);
            }
        }
        else
        {
            // Otherwise the two other boxes show one collectible and one chip amount in random
            // order. Each pass draws a type from this list and removes it.
            List<int> RewardTypeList = new List<int>(){0,1};
            for (int i = 0; i < FavoBoxResultList.Count; i++)
            {
                if (i == CurIndex)
                {
                    continue;
                }

                FavoBoxOpenManagerList[i].gameObject.SetActive(false);

                int IndexRewardType = Random.Range(0, RewardTypeList.Count);
                int RewardType = RewardTypeList[IndexRewardType];
                RewardTypeList.RemoveAt(IndexRewardType);
                if (RewardType == 0)
                {
                    Favo RandomFavo = ConfigSettingModel.FavoRandomResult();
                    FavoBoxResultList[i].SetFavo(RandomFavo);

                    GameObject CurOpenEffectGo = Instantiate(OpenEffectGo);

                    CurOpenEffectGo.transform.SetParent(GamePlayBaseControllers.InstanceBase.CurFrontWGo.transform, false);
                    CurOpenEffectGo.transform.position = FavoBoxResultList[i].transform.position;

                    Destroy(CurOpenEffectGo, 1.5f);
                }
                else
                {
                    // Chip amounts on unchosen boxes come from the not-reward table and are never
                    // added to the balance.
                    CurFavoNotRewardItem = ConfigSettingModel.FavoNotRewardRandomResult();

                    int Amount = CurFavoNotRewardItem.Amount;

                    FavoBoxResultList[i].SetChip(Amount);

                    GameObject CurOpenEffectGo = Instantiate(OpenEffectGo);

                    CurOpenEffectGo.transform.SetParent(GamePlayBaseControllers.InstanceBase.CurFrontWGo.transform, false);
                    CurOpenEffectGo.transform.position = FavoBoxResultList[i].transform.position;

                    Destroy(CurOpenEffectGo, 1.5f);
                }
            }
        }

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("smoke");
        }

    }

    public void OpenComplete()
    {
        // The panel closes and the pause flag clears first. The set-complete panel then opens only
        // for a finished group not yet rewarded, and that panel sets the pause flag again.
        gameObject.SetActive(false);
        GamePlayBaseControllers.IsPause = false;
        if(FavoModel.CurFavoGroupCollectComplete !=null && FavoModel.CurFavoGroupCollectComplete.IsComplete && !FavoModel.CurFavoGroupCollectComplete.IsReward)
        {
            GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.CurFavoGroupFinishManager.Intial();
        }
    }
    // Update is called once per frame
    void Update()
    {
       
    }
}
