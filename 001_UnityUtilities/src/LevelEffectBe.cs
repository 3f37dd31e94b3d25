/*
 * Keeps a trail of particles near IntialPosition. ParticleComplete is passed to each particle as
 * its DestroyAction and reseeds it there. Because ParticleComplete reads IntialPosition on every
 * call, and LevelBe keeps updating that field, reseeded particles start from the bar's current
 * fill edge.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class LevelEffectBe : MonoBehaviour
{
    public Vector2 IntialPosition; //生成初始位置

    public List<Particle> ParticleList;

    protected void Awake()
    {
    }

    // Use this for initialization
    protected void Start()
    {
        Intial();
    }

    public void Intial()
    {
        for (int i = 0; i < ParticleList.Count; i++)
        {
            Particle curParticle = ParticleList[i];
            GameObject particleGo = curParticle.gameObject;

            // Only inactive particles are activated and reparented, keeping their local
            // coordinates. Active ones keep their current parent.
            if (!particleGo.activeSelf)
            {
                particleGo.SetActive(true);
                particleGo.transform.SetParent(gameObject.transform, false);
            }

            curParticle.Intial();
            curParticle.Delay = 0;

            // Each particle gets a LifeTime of 2 to 3, starts 3.6 left of IntialPosition.x with y
            // between -12 and 12, and gets a Speed x between -40 and -20. Scale and alpha get
            // negative speeds.
            curParticle.LifeTime = UnityEngine.Random.Range(2f, 3f);

            curParticle.G = 0;

            curParticle.Speed = new Vector3(UnityEngine.Random.Range(-40f, -20f), 0,
                0);
            curParticle.CurPosition = new Vector3((IntialPosition.x - 3.6f), UnityEngine.Random.Range(-12f, 12f));
            // The int overload of Random.Range excludes its maximum, so RotationSpeed z is 100 to
            // 599 and the start rotation is -180 to 179.
            curParticle.RotationSpeed = new Vector3(0, 0, UnityEngine.Random.Range(100, 600));
            curParticle.CurRotation = new Vector3(0, 0, UnityEngine.Random.Range(-180, 180));
            curParticle.ScaleSpeed = new Vector3(1, 1, 1) * -0.2f;
            curParticle.CurScale = new Vector3(1, 1, 1) * UnityEngine.Random.Range(0.6f, 0.8f);
            curParticle.AlphaSpeed = -0.2f;
            curParticle.CurAlpha = UnityEngine.Random.Range(0.9f, 1f);
            curParticle.DestroyAction = ParticleComplete;
        }
    }

    public void ParticleComplete(Particle particle)
    {
        // Uses the same ranges as Intial but neither activates nor reparents the particle, and it
        // leaves DestroyAction as it was.
        particle.Intial();
        particle.Delay = 0;
        particle.LifeTime = UnityEngine.Random.Range(2f, 3f);
        particle.G = 0;

        particle.Speed = new Vector3(UnityEngine.Random.Range(-40f, -20f), 0,
            0);
        particle.CurPosition = new Vector3(IntialPosition.x - 3.6f, UnityEngine.Random.Range(-12f, 12f));
        particle.RotationSpeed = new Vector3(0, 0, UnityEngine.Random.Range(100, 600));
        particle.CurRotation = new Vector3(0, 0, UnityEngine.Random.Range(-180, 180));
        particle.ScaleSpeed = new Vector3(1, 1, 1) * -0.2f;
        particle.CurScale = new Vector3(1, 1, 1) * UnityEngine.Random.Range(0.6f, 0.8f);
        particle.AlphaSpeed = -0.2f;
        particle.CurAlpha = UnityEngine.Random.Range(0.9f, 1f);
    }

    protected void Update()
    {
    }
}
