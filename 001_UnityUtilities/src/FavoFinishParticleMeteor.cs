/*
 * Spawns a looping shower of star particles from a fixed pool, timed by real time rather than
 * scaled frame time. Start copies ParticleList into ParticleListFree. Each Update counts LifeTime
 * and a half-second spawn delay down by the real seconds elapsed. Each time the delay runs out, up
 * to two particles are taken from the front of the free list and reset by ParticleSet. ParticleSet
 * makes ParticleComplete their DestroyAction, which puts a particle back in the list when called.
 * When LifeTime reaches zero, the cycle restarts with one second.
 */
using System.Collections.Generic;
using UnityEngine;

public class FavoFinishParticleMeteor : MonoBehaviour
{
	public List<Sprite> SpriteList;

	public float LifeTime = 1.6f;

	/// <summary>
	/// Real-time stamp of the previous update. Intial must set it first, or the first elapsed value
	/// spans all the time since startup.
	/// </summary>
	private float lastTime;

	private float particleDelay;

	private float particleDelaySet = 0.5f;

	public List<Particle_Star> ParticleList;

	public List<Particle_Star> ParticleListFree;

	public Rect particlePosition = new Rect(-300f, 150f, 600f, 150f);

	public Vector2 ScaleRange = new Vector2(1f, 1.2f);

	public void Intial()
	{
		this.lastTime = Time.realtimeSinceStartup;
		this.ParticleListFree = new List<Particle_Star>();
		for (int i = 0; i < this.ParticleList.Count; i++)
		{
			this.ParticleListFree.Add(this.ParticleList[i]);
		}
	}

	public void ParticleUpdate()
	{
		// On the frame LifeTime runs out, nothing spawns and the spawn delay is not counted down.
		// Later cycles last one second instead of the starting 1.6.
		if (this.LifeTime <= 0f)
		{
			this.lastTime = Time.realtimeSinceStartup;
			this.LifeTime = 1f;
			return;
		}
		// Each frame takes off only the real time since the frame before.
		float elapsed = Time.realtimeSinceStartup - this.lastTime;
		this.lastTime = Time.realtimeSinceStartup;
		this.LifeTime -= elapsed;
		if (this.particleDelay > 0f)
		{
			this.particleDelay -= elapsed;
			return;
		}
		// Because the delay is counted in real seconds, spawning stays at about twice a second
		// whatever Time.timeScale is.
		this.particleDelay = this.particleDelaySet;
		if (this.ParticleListFree != null && this.ParticleListFree.Count > 0)
		{
			Particle_Star particle = this.ParticleListFree[0];
			this.ParticleSet(particle);
			this.ParticleListFree.RemoveAt(0);
			// With one free particle left, only one is spawned.
			if (this.ParticleListFree.Count <= 0)
			{
				return;
			}
			particle = this.ParticleListFree[0];
			this.ParticleSet(particle);
			this.ParticleListFree.RemoveAt(0);
			this.lastTime = Time.realtimeSinceStartup;
		}
	}

	public void ParticleSet(Particle_Star particle)
	{
		if (particle == null)
		{
			return;
		}
		// Parenting only happens when the particle was inactive, so an already active one keeps
		// its current parent.
		if (!particle.gameObject.activeSelf)
		{
			particle.gameObject.SetActive(true);
			particle.transform.SetParent(this.gameObject.transform, false);
		}
		particle.Intial();
		// SpriteList needs at least one sprite, because the integer Random.Range leaves out its
		// upper bound and the index runs from 0 to Count - 1.
		particle.Set(this.SpriteList[UnityEngine.Random.Range(0, this.SpriteList.Count)]);
		particle.Delay = 0f;
		particle.LifeTime = 1.2f;
		particle.G = 0f;
		particle.Speed = Vector3.zero;
		// With the default rect, the spot lies between x -300 and 300 and between y 150 and 300 in
		// local coordinates.
		particle.CurPosition = new Vector3(UnityEngine.Random.Range(this.particlePosition.x, this.particlePosition.x + this.particlePosition.width), UnityEngine.Random.Range(this.particlePosition.y, this.particlePosition.y + this.particlePosition.height), 0f);
		particle.transform.localPosition = particle.CurPosition;
		particle.RotationSpeed = new Vector3(0f, 0f, -390f);
		particle.CurRotation = new Vector3(0f, 0f, UnityEngine.Random.Range(-180f, 180f));
		particle.ScaleSpeed = new Vector3(1f, 1f, 1f) * -3f;
		particle.CurScale = new Vector3(1f, 1f, 1f) * UnityEngine.Random.Range(this.ScaleRange.x, this.ScaleRange.y);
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
