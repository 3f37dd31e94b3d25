/*
 * Drives a level bar. It shows the level, then animates a displayed experience value toward
 * UserModel's current experience and mirrors that value as fill amount and percentage text. Start
 * snaps the displayed value to the target, so nothing animates on load. Later calls to SetLevel or
 * SetExp leave curExp where it is and let Update climb toward the new target, moving the level
 * effect along with it.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

//等级对象
public class LevelBe : MonoBehaviour
{
    //当前等级显示的文本
    public Text CurLevelText;
    //当前经验值
    public Text CurExpText;
    //当前进度条
    public Image CurProcess;
    //当前现实的经验
    private float curExp;
    //目标经验
    private float tarExp;
    //速度
    private float ExpSpeed = 10.0f;
    //需要经验
    private float needExp;
    //当前进度条
    private float processRatio;
    //更新延时
    private float Delay;
    //延迟设置
    private float DelaySet = 0.01f;
    //当前经验文本
    private string CurExpString = string.Empty;
    //升级对象
    public LevelEffectBe CurLevelEffectBe;

    // Use this for initialization
    protected void Start()
    {
        SetLevel();
        SetExpNeed();
        SetExpToTar();
    }

    //设置等级
    public void SetLevel()
    {
        CurLevelText.text = UserModel.Instance.Level.ToString();
        SetExpNeed();
        SetExp();
    }

    //设置经验的需求
    public void SetExpNeed()
    {
        UserModel.Instance.ExpNeedRefresh() ;
        needExp = UserModel.Instance.ExpNeed;
    }

    //设置经验值目标
    public void SetExpToTar()
    {
        // A need of zero or less resets the bar and forces needExp to 100, which keeps later
        // divisions by needExp away from zero.
        if (needExp <= 0)
        {
            curExp = 0;
            tarExp = 0;
            ExpSpeed = 10;
            needExp = 100;
            processRatio = 0;
        }
        else
        {
            curExp = UserModel.Instance.Exp;
            tarExp = curExp;
            ExpSpeed = 10;
            //进度比值
            processRatio = tarExp / needExp;
        }
        CurExpText.text = String.Format("{0:N0}", processRatio * 100) + '%';
    }

    //设置经验值目标
    public void SetExp()
    {
        if (needExp <= 0)
        {
            curExp = 0;
            tarExp = 0;
            ExpSpeed = 10;
            needExp = 100;
            processRatio = 0;
        }
        else
        {
            tarExp = UserModel.Instance.Exp;
            // The speed closes the gap in about five seconds, with a floor of 10. A climb from 0
            // to 500 gets speed 100; a gap of 20 gets 10 and takes two seconds.
            ExpSpeed = (tarExp - curExp) / 5f;
            if (ExpSpeed < 10.0f)
            {
                ExpSpeed = 10.0f;
            }
            // The ratio uses the still-displayed curExp, so the text starts from the old progress.
            processRatio = curExp / needExp;
        }
        CurExpText.text = String.Format("{0:N0}", processRatio * 100) + '%';
    }

    /// <summary>
    /// 经验进度更新
    /// </summary>
    private void ExpUpdate()
    {
        // A step runs at most once per 0.01 s and advances by only that frame's deltaTime. At
        // about 60 fps a step runs every other frame, so the climb takes roughly twice the planned
        // time.
        if (Delay > 0)
        {
            Delay -= Time.deltaTime;
            return;
        }
        Delay = DelaySet;

        //简单动画效果
        if (curExp < tarExp)
        {
            curExp += ExpSpeed * Time.deltaTime;

            if (curExp >= tarExp)
            {
                curExp = tarExp;
            }
        }
        //如果当前值大于目标值，直接赋值为目标值
        else if (curExp > tarExp)
        {
            curExp = tarExp;
        }

        //进度比值
        processRatio = curExp / needExp;

        //当前表现经验进度
        if (CurProcess.fillAmount != processRatio)
        {
            CurProcess.fillAmount = processRatio;
        }

        // Convert.ToInt32 rounds halves to even, so 12.5 shows as 12%.
        CurExpString = Convert.ToInt32(processRatio * 100) + "%";
        CurExpText.text = CurExpString;

        //升级特效跟随
        LevelEffectPositionUpdate();
    }

    public void LevelEffectPositionUpdate()
    {
        //升级特效跟随
        CurLevelEffectBe.IntialPosition = new Vector2((CurProcess.rectTransform.sizeDelta.x) * processRatio, 0);
    }


    protected void Update()
    {
        ExpUpdate();
    }
}
