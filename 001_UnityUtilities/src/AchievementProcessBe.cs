using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progress bar that moves CurValue toward TarValue and shows the fill as CurValue / NeedValue.
/// </summary>
public class AchievementProcessBe : MonoBehaviour
{
    public Image ProcessIma;
    public Text ProcessTex;

    public float CurValue;
    public float TarValue;
    public float NeedValue = 1;
    private float ValueSpeed = 10;

    private float processRatio;

    private float Delay;
    private float DelaySet = 0.01f;

    // Use this for initialization
    protected void Start()
    {
    }

    public void SetNeedValue(float needValue)
    {
        NeedValue = needValue;
        // The speed equals NeedValue per second, so an empty bar takes about one second to fill,
        // and a count over the goal takes longer.
        ValueSpeed = NeedValue;
    }

    public void SetExpToTar(float value)
    {
        CurValue = value;
        TarValue = CurValue;

        processRatio = TarValue / NeedValue;
        ProcessTex.text = TarValue + "/" + NeedValue;
    }

    private void ProcessUpdate()
    {

        // Steps about every 0.01 s, each one by all the time since the step before: the frames
        // it waited (DelaySet - Delay) and this one.
        if (Delay > 0)
        {
            Delay -= Time.deltaTime;
            return;
        }
        float stepTime = DelaySet - Delay + Time.deltaTime;
        Delay = DelaySet;
        if (CurValue < TarValue)
        {
            CurValue += ValueSpeed * stepTime;
            if (CurValue >= TarValue)
            {
                CurValue = TarValue;
            }
        }
        else if (CurValue > TarValue)
        {
            // A drop in TarValue snaps the bar at once rather than animating down.
            CurValue = TarValue;
        }
        // The ratio is not clamped, but fillAmount itself is clamped to 0 to 1, while the text can
        // read past the goal, such as 12/10.
        processRatio = CurValue / NeedValue;
        if (ProcessIma.fillAmount != processRatio)
        {
            ProcessIma.fillAmount = processRatio;
        }

        ProcessTex.text = Mathf.RoundToInt(TarValue) + "/" + NeedValue;
    }

    // Update is called once per frame
    protected void Update()
    {
        ProcessUpdate();
    }
}
