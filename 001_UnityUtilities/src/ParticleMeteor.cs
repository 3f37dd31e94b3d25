/*
 * Spawns star particles at random points inside a rectangle for as long as its LifeTime lasts,
 * reusing a fixed pool. Start copies ParticleList into ParticleListFree. Each Update counts
 * LifeTime down and waits out a 0.01 s spawn delay. It then takes the front free particle, which
 * ParticleSet resets with ParticleComplete as its DestroyAction so it can return to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleMeteor : MonoBehaviour
{
	public List<Sprite> SpriteList;

	public float LifeTime;

	private float particleDelay;

	private float particleDelaySet = 0.01f;

	public List<Particle_Star> ParticleList;

	public List<Particle_Star> ParticleListFree;

	public Vector2 particlePositionMin = new Vector2(-400f, -200f);

	public Vector2 particlePositionMax = new Vector2(400f, 200f);

	public void Intial()
	{
		this.ParticleListFree = new List<Particle_Star>();
		for (int i = 0; i < this.ParticleList.Count; i++)
		{
			this.ParticleListFree.Add(this.ParticleList[i]);
		}
	}

	public void ParticleUpdate()
	{
		// Spawning stops once LifeTime drops below zero and stays stopped until something sets it
		// again. A value of exactly zero still allows one more update.
		if (this.LifeTime < 0f)
		{
			return;
		}
		this.LifeTime -= Time.deltaTime;
		if (this.particleDelay > 0f)
		{
			this.particleDelay -= Time.deltaTime;
			return;
		}
		this.particleDelay = this.particleDelaySet;
		if (this.ParticleListFree != null && this.ParticleListFree.Count > 0)
		{
			Particle_Star particle = this.ParticleListFree[0];
			this.ParticleSet(particle);
			this.ParticleListFree.RemoveAt(0);
		}
	}

	public void ParticleSet(Particle_Star particle)
	{
		if (!particle.gameObject.activeSelf)
		{
			particle.gameObject.SetActive(true);
			particle.transform.SetParent(this.gameObject.transform, false);
		}
		particle.Intial();
		// SpriteList must hold at least one sprite for this index to be valid.
		particle.Set(this.SpriteList[UnityEngine.Random.Range(0, this.SpriteList.Count)]);
		particle.Delay = 0f;
		particle.LifeTime = 1f;
		particle.G = 0f;
		particle.Speed = Vector3.zero;
		particle.CurPosition = new Vector3(UnityEngine.Random.Range(this.particlePositionMin.x, this.particlePositionMax.x), UnityEngine.Random.Range(this.particlePositionMin.y, this.particlePositionMax.y), 0f);
		particle.transform.localPosition = particle.CurPosition;
		particle.RotationSpeed = new Vector3(0f, 0f, -1360f);
		particle.CurRotation = new Vector3(0f, 0f, UnityEngine.Random.Range(-180f, 180f));
		particle.ScaleSpeed = new Vector3(1f, 1f, 1f) * -10f;
		// Each spawn gets a random start scale from 1 to 1.2 and a random z angle from -180 to
		// 180, so neighbouring stars differ.
		particle.CurScale = new Vector3(1f, 1f, 1f) * UnityEngine.Random.Range(1f, 1.2f);
		particle.transform.localScale = particle.CurScale;
		particle.AlphaSpeed = -0.1f;
		particle.CurAlpha = UnityEngine.Random.Range(0.98f, 1f);
		particle.DestroyAction = this.ParticleComplete;
	}

	public void ParticleComplete(Particle_Star particle)
	{
		this.ParticleListFree.Add(particle);
	}

	protected void Awake()
	{
	}

	protected void Start()
	{
		this.Intial();
	}

	protected void Update()
	{
		this.ParticleUpdate();
	}
}
