using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows curNumber in its Text and, once Delay has run out, rolls it to tarNumber within RollTime
/// seconds of the target being set.
/// </summary>
public class NumberStep : MonoBehaviour
{
    public long curNumber;
    public long tarNumber;
    //延迟滚动（秒）
    public float Delay;
    private float RollTime = 1f;

    private Text CurText;
    private long StepTarNumber;
    private double StepSpeed;
    private long ShowNumber = long.MinValue;

    void Awake()
    {
        CurText = GetComponent<Text>();
    }

    void Update()
    {
        if (Delay > 0)
        {
            Delay -= Time.deltaTime;
        }
        else if (curNumber != tarNumber)
        {
            if (StepTarNumber != tarNumber)
            {
                StepTarNumber = tarNumber;
                StepSpeed = Math.Abs((double)tarNumber - curNumber) / RollTime;
            }
            long step = Math.Max(1, (long)(StepSpeed * Time.deltaTime));
            curNumber = curNumber < tarNumber ? Math.Min(curNumber + step, tarNumber) : Math.Max(curNumber - step, tarNumber);
        }
        // Written only when the number changes, so a text set by another script stays until then.
        if (ShowNumber != curNumber)
        {
            ShowNumber = curNumber;
            CurText.text = curNumber.ChipString();
        }
    }
}
