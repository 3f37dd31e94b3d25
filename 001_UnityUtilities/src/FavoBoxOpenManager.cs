/*
 * Pops a box into view with a scale tween and keeps it locked until the tween ends. Intial
 * activates the object, starts the tween, then calls SerIdle at once. ShowEffectComplete unlocks
 * the button and reward animation when the tween finishes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FavoBoxOpenManager : MonoBehaviour {

    public static FavoBoxOpenManager Instance;
    public Button FavoBoxBtn;
    public Button_Press FavoBoxButton_Press;
    public Button_Release FavoBoxButton_Release;
    public Animator BoxAnimator;
    public Image guangIma;

    private void Awake()
    {
        Instance = this;
    }

    // Use this for initialization
    void Start () {
        
    }

    public void Intial(int Index)
    {
        gameObject.SetActive(true);
        ShowEffect(Index);
        SerIdle();
    }

    public void ShowEffect(int Index)
    {
        transform.localScale = Vector3.zero;
        // Kills any running tween so an earlier OnComplete cannot unlock the box mid-animation.
        transform.DOKill();
        // Later boxes pop slower, e.g. Index 2 takes 0.4 + 0.6 = 1.0 s. Unscaled time lets it run
        // while the game is paused.
        transform.DOScale(0.9f, 0.4f + Index * 0.3f).SetEase(Ease.InOutBack).SetUpdate(true).OnComplete(ShowEffectComplete);
    }

    public void ShowEffectComplete()
    {
        FavoBoxBtn.interactable = true;

        FavoBoxButton_Press.IsEnable = true;
        FavoBoxButton_Release.IsEnable = true;
        BoxAnimator.SetBool("Idel", false);
        BoxAnimator.SetBool("Reward", true);
    }

    public void SerIdle()
    {
        FavoBoxBtn.interactable = false;

        FavoBoxButton_Press.IsEnable = false;
        FavoBoxButton_Release.IsEnable = false;
        BoxAnimator.SetBool("Idel", true);
        BoxAnimator.SetBool("Reward", false);
        guangIma.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
