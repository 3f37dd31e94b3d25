/*
 * Shows a single achievement popup. Effect fills in the icon, name and tier, puts the popup under
 * the shared Parent and hides it again when the shrink tween ends. Parent must be set before
 * Effect is called, and Instance and LocalPosition are static and shared.
 */
using System.Collections.Generic;
using Language;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AchievementBe : MonoBehaviour
{
    public static AchievementBe Instance;
    public static Transform Parent;
    public static Vector2 LocalPosition = new Vector2(-547, 187);
    public static float EffectDelay = 0;

    public List<Sprite> SpriteList;
    public int Goal;
    public Image BgIma;
    public Image IconIma;
    public Text NameTex;
    public Text GoalTex;


    protected void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    protected void Start()
    {
        // The y offset is scaled by the screen ratio, so a ratio of 1.5 gives y 280.5.
        LocalPosition = new Vector2(-547, 187 * ConfigSceneModel.RatioScreen);
    }

    public void Intial()
    {

    }

    public void Effect(int Goal, string Name)
    {
        // Only tiers 1 to 3 have a sprite, read as SpriteList[Goal - 1].
        if (Goal < 1 || Goal > 3)
        {
            return;
        }
        transform.SetParent(Parent, false);
        // Making it the last sibling draws the popup over the other children of Parent.
        transform.SetAsLastSibling();
        transform.localPosition = LocalPosition;
        gameObject.SetActive(true);

        IconIma.sprite = SpriteList[Goal - 1];
        NameTex.text = Name;
        GoalTex.text = "(" + Goal + ")";

        // Killing earlier tweens lets a repeat call restart the popup. At timeScale 1 it grows for
        // 0.4 s and starts shrinking 2.8 s after the call.
        transform.DOKill();
        transform.localScale = Vector3.zero;
        transform.DOScale(1, 0.4f * Time.timeScale);
        transform.DOScale(0, 0.4f * Time.timeScale).SetDelay(2.8f * Time.timeScale).OnComplete(EffectComplete);

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("achievement");
        }
    }

    public void EffectComplete()
    {
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    protected void Update()
    {

    }
}
