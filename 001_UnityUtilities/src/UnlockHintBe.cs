/*
 * Shows a "mode unlocked" banner that slides in from the left, waits, slides out to the right and
 * then hides itself. Effect sets the icon and the localized text, then starts both DOTween moves;
 * EffectComplete runs when the exit move ends.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#region  解锁提示
public class UnlockHintBe : MonoBehaviour
{
    private Mode CurMode;

    public Image ModeIcon;

    public Text ModeText;

    public List<Sprite> Icon_Modes = new List<Sprite>();

    // Use this for initialization
    protected void Awake()
    {
    }

    // Use this for initialization
    protected void Start()
    {
    }

    #region Effect 展示
    public void Effect(Mode inMode)
    {
        CurMode = inMode;

        if (CurMode == null)
        {
            return;
        }

        // Mode Ids start at 1, so Id 1 uses Icon_Modes[0]; an Id outside the list keeps the sprite
        // already shown.
        if (CurMode.Id >= 1 && CurMode.Id <= Icon_Modes.Count)
        {
            ModeIcon.sprite = Icon_Modes[CurMode.Id - 1];
        }

        ModeText.text = CurMode.Name + Language.LanguageService.Instance.GetFromFile("Common", "unlocked", " unlocked !");


        gameObject.SetActive(true);

        // Stops any tweens still running from an earlier call, so a new unlock restarts the slide
        // from the left edge.
        transform.DOKill();

        transform.transform.localPosition = new Vector3(-1000, transform.transform.localPosition.y, 0);

        // Timeline: waits 1.2 s, enters over 0.4 s (in place at 1.6 s), then from 3.6 s exits to x
        // = 1000 over 0.4 s, ending at 4.0 s.
        transform.transform.DOLocalMoveX(0f, 0.4f).SetDelay(1.2f);

        transform.transform.DOLocalMoveX(1000, 0.4f).SetDelay(3.6f).OnComplete(() =>
        {
            EffectComplete();
        });


    }
    #endregion

    #region EffectComplete 展示完毕
    public void EffectComplete()
    {
        gameObject.SetActive(false);
    }
    #endregion

    // Update is called once per frame
    protected void Update()
    {
    }
}
#endregion
