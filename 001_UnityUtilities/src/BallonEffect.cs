/*
 * Drifts a UI object along an endless chain of random curves. Each leg runs from the current
 * position through two random control points and lasts 8 to 12 seconds, and the next leg starts
 * where the last ended, so the path never jumps. Start begins the motion, and Update moves the
 * local position only while IsEffect is set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BallonEffect : MonoBehaviour
{
    public Image Icon;
    public bool IsEffect = false;

    private float BezierTime1Set = 0.6f;
    private float BezierTime1;
    public Vector3 CurPosition;
    public Vector2 StartPosition;
    public Vector2 B1Position1;
    public Vector2 B1Position2;

    public Vector3 Speed = Vector3.zero;

    /// <summary>
    /// 加载时默认执行.
    /// </summary>
    protected virtual void Awake()
    {

    }

    // Use this for initialization
    protected virtual void Start()
    {
        EffectStart();
    }

    //复位
    public void EffectStart()
    {
        IsEffect = true;
        this.gameObject.SetActive(true);
        BezierTime1 = 0.0f;
        // Leg length in seconds; the first leg starts from whatever CurPosition held before this
        // call.
        BezierTime1Set =  UnityEngine.Random.Range(8f, 12f);
        StartPosition = CurPosition;
        // Control points are drawn with x in -896 to 640 and y in -336 to 240.
        B1Position1 = new Vector2(UnityEngine.Random.Range(-896f, 640f), UnityEngine.Random.Range(-176f - 160f, 155f + 85f));
        B1Position2 = new Vector2(UnityEngine.Random.Range(-896f, 640f), UnityEngine.Random.Range(-176f - 160f, 155f + 85f));
    }

    public void EffectEnd()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!IsEffect)
        {
            return;
        }
        if (BezierTime1 < BezierTime1Set)
        {
            BezierTime1 += Time.deltaTime;
            // The parameter is elapsed time over duration, rising from 0 toward 1; for example, 5
            // s into a 10 s leg gives 0.5.
            CurPosition = Bezier.PointOnTriangleBezier(StartPosition, B1Position1, B1Position2, BezierTime1 / BezierTime1Set);
        }
        else
        {
            BezierTime1 = 0.0f;
            BezierTime1Set = UnityEngine.Random.Range(8f, 12f);
            StartPosition = CurPosition;
            B1Position1 = new Vector2(UnityEngine.Random.Range(-896f, 640f), UnityEngine.Random.Range(-176f - 160f, 155f + 85f));
            B1Position2 = new Vector2(UnityEngine.Random.Range(-896f, 640f), UnityEngine.Random.Range(-176f - 160f, 155f + 85f));
        }
        this.gameObject.transform.localPosition = CurPosition;
    }
}
