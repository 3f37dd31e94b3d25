/*
 * Sets up and keeps recycling a ring of particles. Intial gives each particle in ParticleList a
 * random delay, lifetime, direction, spin, size and fade, and registers ParticleComplete as its
 * DestroyAction. ParticleComplete re-rolls the same values with no delay, so a particle restarts
 * whenever that action is invoked.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class BonusEffectBe : MonoBehaviour
{
    public Vector2 IntialPosition;
    public List<Particle> ParticleList;

    protected void Awake()
    {

    }

    // Use this for initialization
    protected void Start()
    {
        Intial();
    }

    //复位
    public void Intial()
    {
        for (int i = 0; i < this.ParticleList.Count; i++)
        {
            GameObject ParticleItem = null;
            Particle particle = null;

            particle = ParticleList[i];
            ParticleItem = particle.gameObject;
            // Inactive particles are switched on and moved under this object; active ones keep
            // their current parent.
            if (!ParticleItem.gameObject.activeSelf)
            {
                ParticleItem.gameObject.SetActive(true);
                ParticleItem.transform.SetParent(this.gameObject.transform, false);
            }

            particle.Intial();

            // The random delay of up to 1 s staggers the first burst; recycled particles use 0.
            particle.Delay = UnityEngine.Random.Range(0.0f, 1.0f);
            particle.LifeTime = UnityEngine.Random.Range(1.4f, 1.8f);
            particle.G = 0.0f;
            // The angle lies in 0 to π, so sin is never negative. Particles start on the upper
            // half of a radius-80 circle with speed along the same direction; for example, π/2
            // gives position (0, 80) and speed (0, s).
            float mAngle = UnityEngine.Random.Range(0, Mathf.PI);
            float mSpeed = UnityEngine.Random.Range(40f, 60f);
            particle.Speed = new Vector3(mSpeed * Mathf.Cos(mAngle), mSpeed * Mathf.Sin(mAngle), 0f);
            particle.CurPosition = new Vector3(80f * Mathf.Cos(mAngle), 80f * Mathf.Sin(mAngle), 0f);
            // The integer overloads of Random.Range exclude the upper bound, so spin is 100 to 599
            // and the start angle -180 to 179.
            particle.RotationSpeed = new Vector3(0, 0, UnityEngine.Random.Range(100, 600));
            particle.CurRotation = new Vector3(0, 0, UnityEngine.Random.Range(-180, 180));
            particle.ScaleSpeed = new Vector3(1, 1, 1) * -0.4f;
            particle.CurScale = new Vector3(1, 1, 1) * UnityEngine.Random.Range(1, 1.2f);
            particle.AlphaSpeed = -0.4f;
            particle.CurAlpha = UnityEngine.Random.Range(0.99f, 1f);
            particle.DestroyAction = ParticleComplete;
        }
    }

    //送行完成.
    public void ParticleComplete(Particle particle)
    {
        particle.Intial();

        particle.Delay = 0.0f;
        particle.LifeTime = UnityEngine.Random.Range(1.4f, 1.8f);
        particle.G = 0.0f;
        angle = UnityEngine.Random.Range(0, Mathf.PI);
        speed = UnityEngine.Random.Range(40f, 60f);
        particle.Speed = new Vector3(speed * Mathf.Cos(angle), speed * Mathf.Sin(angle), 0f);
        particle.CurPosition = new Vector3(80f * Mathf.Cos(angle), 80f * Mathf.Sin(angle), 0f);
        particle.RotationSpeed = new Vector3(0, 0, UnityEngine.Random.Range(100, 600));
        particle.CurRotation = new Vector3(0, 0, UnityEngine.Random.Range(-180, 180));
        particle.ScaleSpeed = new Vector3(1, 1, 1) * -0.4f;
        particle.CurScale = new Vector3(1, 1, 1) * UnityEngine.Random.Range(1, 1.2f);
        particle.AlphaSpeed = -0.4f;
        particle.CurAlpha = UnityEngine.Random.Range(0.99f, 1f);
        particle.DestroyAction = ParticleComplete;
    }

    float angle;
    float speed;

    protected void Update()
    {

    }
}
