using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a frame animation of rolling dice and then shows a fixed face; DiceEffect holds the
/// animation frames and Dice the faces.
/// </summary>
public class DiceBe : MonoBehaviour
{
    //控制骰子动画
    public FrameImage curFrameImage;

    //动画
    public List<Sprite> DiceEffect;
    //骰子图
    public List<Sprite> Dice;

    protected void Awake()
    {
    }

    // Use this for initialization
    protected void Start()
    {
        EffectIntial();
    }

    /// <summary>
    /// 骰子初始化
    /// </summary>
    public void EffectIntial()
    {
        curFrameImage.Intial(DiceEffect);
    }

    /// <summary>
    /// 骰子做动画
    /// </summary>
    public void EffectStart()
    {
        curFrameImage.EffectStart();
    }

    /// <summary>
    /// 骰子过动画
    /// </summary>
    public void EffectEnd(int diceNumber)
    {
        // diceNumber is 1-based: with six faces, 1 to 6 are accepted and 6 maps to Dice[5];
        // anything out of range leaves the animation as it is.
        if (Dice == null || diceNumber < 1 || diceNumber > Dice.Count)
        {
            return;
        }
        curFrameImage.EffectEnd(Dice[diceNumber - 1]);
    }

    // Update is called once per frame
    protected void Update()
    {

    }
}
