/*
 * Plays a sparkle on a set of star images. Each star pops up to a random size and shrinks back in
 * turn while Update spins them all. A 6-second tween on the container then hides the container and
 * every star. EffectStart also scatters the stars at random, while EffectStart_Collect runs twice
 * as fast and keeps their last positions.
 */
using UnityEngine;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class StarTwinkleEffectBe : MonoBehaviour
{
    public GameObject ContainerGo;
    public List<Image> StartList;
    // Use this for initialization
    protected void Awake()
    {

    }
    protected void Start()
    {
    }
    public void EffectStart()
    {
        this.ContainerGo.SetActive(true);
        for (int i = 0; i < this.StartList.Count; i++)
        {
            var StartGo = StartList[i];
            StartGo.gameObject.SetActive(true);
            // Positions fall within 140 units left or right and 20 units up or down of the
            // container's centre.
            StartGo.transform.localPosition = new Vector3(UnityEngine.Random.Range(-140F, 140F), UnityEngine.Random.Range(-20f, 20f));
            StartGo.transform.localScale = new Vector3(0, 0, 0);
            StartGo.transform.DOKill();
            // Star i grows over 0.2 seconds starting at i times 0.2 and shrinks right after: star
            // 2 grows from 0.4 to 0.6 s and is gone at 0.8 s.
            StartGo.transform.DOScale(UnityEngine.Random.Range(1F, 6F), 0.2f).SetDelay(i * 0.2f);//s放大
            StartGo.transform.DOScale(0, 0.2f).SetDelay(0.2f + i * 0.2f);//缩小
        }
        this.ContainerGo.transform.DOKill();
        // Killing the container's earlier tween first keeps a previous run's completion from
        // hiding a restarted effect.
        this.ContainerGo.transform.DOLocalMoveX(0, 6f).OnComplete(EffectComplete);
    }

    public void EffectComplete()
    {
        this.ContainerGo.SetActive(false);
        for (int i = 0; i < this.StartList.Count; i++)
        {
            var StartGo = StartList[i];
            StartGo.gameObject.SetActive(false);
        }
    }

    public void EffectStart_Collect()
    {
        this.ContainerGo.SetActive(true);
        for (int i = 0; i < this.StartList.Count; i++)
        {
            var StartGo = StartList[i];
            StartGo.gameObject.SetActive(true);
            StartGo.transform.localScale = new Vector3(0, 0, 0);
            StartGo.transform.DOKill();
            StartGo.transform.DOScale(UnityEngine.Random.Range(1F, 6F), 0.1f).SetDelay(i * 0.1f);//s放大
            StartGo.transform.DOScale(0, 0.1f).SetDelay(0.1f + i * 0.1f);//缩小
        }
        this.ContainerGo.transform.DOKill();
        this.ContainerGo.transform.DOLocalMoveX(0, 6f).OnComplete(EffectStart_CollectComplete);
    }

    public void EffectStart_CollectComplete()
    {
        this.ContainerGo.SetActive(false);
        for (int i = 0; i < this.StartList.Count; i++)
        {
            var StartGo = StartList[i];
            StartGo.gameObject.SetActive(false);
        }
    }
    // Update is called once per frame
    protected void Update()
    {
        if (this.StartList != null)
        {
            for (int i = 0; i < this.StartList.Count; i++)
            {
                var StartGo = StartList[i];
                // Every star turns 200 degrees per second in the negative z direction each frame,
                // whether or not the effect is running.
                StartGo.transform.localEulerAngles += new Vector3(0, 0, -200) * Time.deltaTime;
            }
        }
    }
}
