/*
 * Spawns 40 Particle objects per call under this object, picking random offsets, scales, sprites,
 * speeds, spins, shrink rates and fade rates. Particles already in ParticleList are reused by
 * index, and new ones are instantiated from ParticleGo for the rest. CreateParticleWin and
 * CreateParticleCard are two presets that differ in spread, delay, shrink speed and fade speed.
 * Update deactivates this object once it has no child transforms left.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
//******************************
// @打击效果 2018-02-21
//******************************
public class ParticlesExplosion : MonoBehaviour
{
    public GameObject ParticleGo;
    public List<Sprite> SpriteList;

    /// <summary>
    /// Filled by CreateParticleWin; on later calls, entries are reused in index order before
    /// anything new is instantiated.
    /// </summary>
    List<Particle> ParticleList = new List<Particle>();
    protected virtual void Awake()
    {

    }

    // Use this for initialization
    protected virtual void Start()
    {

    }

    public void Intial()
    {

    }

    public void CreateParticleWin()
    {
        this.gameObject.SetActive(true);
        // The object is activated before this check, so with no sprites it stays active with
        // nothing new spawned until Update finds no children.
        if (SpriteList == null || SpriteList.Count <= 0)
        {
            return;
        }

        int Count = 40;
        for (int index = 0; index < Count; index++)
        {
            GameObject go = null;
            Particle p = null;
            // With 40 particles already pooled, no new objects are created; with 10 pooled, 30 are
            // instantiated.
            if (index < ParticleList.Count)
            {
                p = ParticleList[index];
                go = p.gameObject;
            }
            else
            {
                go = GameObject.Instantiate(ParticleGo);
                p = go.GetComponent<Particle>();
                ParticleList.Add(p);
            }
            go.gameObject.SetActive(true);
            // Passing false keeps local values, so the positions and scales set next are relative
            // to this object.
            go.transform.SetParent(this.gameObject.transform, false);
            go.transform.localPosition = new Vector3(Random.Range(-60f, 60f), Random.Range(-40f, 40f));
            go.transform.localScale = Vector3.one * Random.Range(0.5f, 1f);
            p.Intial();
          
            // The int Random.Range excludes its maximum, so the index stays within 0 to
            // SpriteList.Count - 1.
            p.Set(SpriteList[Random.Range(0, SpriteList.Count)]);
            // Random.Range(0, 0f) is 0, so Win particles have no delay.
            p.Delay = Random.Range(0, 0f);
            p.LifeTime = Random.Range(0.4f, 0.6f);
            p.G = 0f;
            p.Speed = new Vector3(Random.Range(-600f, 600f), Random.Range(-600f, 600f), 0f);
            p.CurPosition = Vector3.zero;
            p.RotationSpeed = new Vector3(0, 0, Random.Range(100, 600));
            p.CurRotation = new Vector3(0, 0, Random.Range(-180, 180));
            // Win shrinks at 2 and fades at 1 per unit time over a 0.4 to 0.6 life.
            p.ScaleSpeed = new Vector3(1, 1, 1) * (-2);
            p.CurScale = new Vector3(1, 1, 1) * Random.Range(0.8f, 2f);
            p.AlphaSpeed = -1f;
            p.CurAlpha = Random.Range(0.8f, 1f);
        }

    }

    public void CreateParticleCard()
    {
        this.gameObject.SetActive(true);
        if (SpriteList == null || SpriteList.Count <= 0)
        {
            return;
        }

        int Count = 40;
        for (int index = 0; index < Count; index++)
        {
            GameObject go = null;
            Particle p = null;
            if (index < ParticleList.Count)
            {
                p = ParticleList[index];
                go = p.gameObject;
            }
            else
            {
                go = GameObject.Instantiate(ParticleGo);
                p = go.GetComponent<Particle>();              
            }
            go.gameObject.SetActive(true);
            go.transform.SetParent(this.gameObject.transform, false);
            // Card spawns within ±20 on both axes, against Win's ±60 by ±40.
            go.transform.localPosition = new Vector3(Random.Range(-20f, 20f), Random.Range(-20f, 20f));
            go.transform.localScale = Vector3.one * Random.Range(0.5f, 1f);
            p.Intial();
            p.Set(SpriteList[Random.Range(0, SpriteList.Count)]);
            // Card particles start up to 0.2 s apart, unlike Win.
            p.Delay = Random.Range(0, 0.2f);
            p.LifeTime = Random.Range(0.4f, 0.6f);
            p.G = 0f;
            p.Speed = new Vector3(Random.Range(-600f, 600f), Random.Range(-600f, 600f), 0f);
            p.CurPosition = Vector3.zero;
            p.RotationSpeed = new Vector3(0, 0, Random.Range(100, 600));
            p.CurRotation = new Vector3(0, 0, Random.Range(-180, 180));
            // Card shrinks at 4 and fades at 1.4, twice and 1.4 times the Win rates.
            p.ScaleSpeed = new Vector3(1, 1, 1) * (-4);
            p.CurScale = new Vector3(1, 1, 1) * Random.Range(0.8f, 2f);
            p.AlphaSpeed = -1.4f;
            p.CurAlpha = Random.Range(0.8f, 1f);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // childCount includes inactive children, so this fires only after particles are removed
        // from under this object, not merely deactivated.
        if (this.gameObject.transform.childCount <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }
}
