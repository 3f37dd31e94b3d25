/*
 * Shows a panel by growing it vertically from a flat line and later hides it by collapsing it
 * back. The tween durations are scaled by Time.timeScale.
 */
using UnityEngine;
using DG.Tweening;

public class LostBe : MonoBehaviour
{
    void Awake()
    {
    }

    public void Intial()
    {
        this.gameObject.SetActive(false);
        transform.localPosition = new Vector3(0, 0, 0);
    }

    public void Effect()
    {
        this.gameObject.SetActive(true);

        // Kills any running tween first, so a collapse still in progress can't finish and hide the
        // panel again.
        transform.DOKill();
        transform.localPosition = new Vector3(0, 0, 0);
        transform.localScale = new Vector3(1, 0, 1);
        transform.DOScaleY(1, 0.36f * Time.timeScale);
    }

    public void EffectEnd()
    {
        // When the collapse finishes, Intial deactivates the object and recentres it.
        transform.DOScaleY(0, 0.20f * Time.timeScale).OnComplete(Intial);
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
