using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays FrameList on its Image while IsEffect is set. With IsLoop it plays for LoopTime seconds and
/// then returns to the first frame; without it, it plays until EffectEnd.
/// </summary>
public class FrameImage : MonoBehaviour
{
    public List<Sprite> FrameList;
    public bool IsEffect;
    public bool IsLoop;
    public float LoopTime;
    //每帧时间
    private float FrameTime = 0.05f;

    private int Index;
    private float FrameTimeLeft;

    // Looked up on use: the frame may be set before the object was first active.
    private Image CurImage
    {
        get { return GetComponent<Image>(); }
    }

    public void Intial(List<Sprite> frames)
    {
        FrameList = frames;
        SetStartFrame();
    }

    public void SetStartFrame()
    {
        Index = 0;
        FrameTimeLeft = FrameTime;
        CurImage.sprite = FrameList[0];
    }

    public void EffectStart()
    {
        SetStartFrame();
        IsEffect = true;
    }

    public void EffectEnd(Sprite endSprite)
    {
        IsEffect = false;
        CurImage.sprite = endSprite;
    }

    void Update()
    {
        if (!IsEffect)
        {
            return;
        }
        FrameTimeLeft -= Time.deltaTime;
        if (FrameTimeLeft <= 0)
        {
            FrameTimeLeft += FrameTime;
            Index = (Index + 1) % FrameList.Count;
            CurImage.sprite = FrameList[Index];
        }
        if (IsLoop)
        {
            LoopTime -= Time.deltaTime;
            if (LoopTime <= 0)
            {
                LoopTime = 0;
                IsLoop = false;
                IsEffect = false;
                SetStartFrame();
            }
        }
    }
}
