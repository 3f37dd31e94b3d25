/*
 * Keeps spawning star particles at random points inside a rectangle, reusing a fixed pool. Start
 * copies ParticleList into ParticleListFree. Each Update spawns at most one free particle once the
 * short delay has run down. ParticleSet resets that particle and makes ParticleComplete its
 * DestroyAction, which returns it to the free list. While the pool is empty, nothing spawns until
 * a particle comes back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleCircleRadiate : MonoBehaviour
{
	public List<Sprite> SpriteList;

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
		if (this.particleDelay > 0f)
		{
			this.particleDelay -= Time.deltaTime;
			return;
		}
		// The delay is only checked once per frame. At 60 fps, the 0.01 s delay is used up by one
		// skipped frame, so a particle spawns every second frame.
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
		particle.Set(this.SpriteList[UnityEngine.Random.Range(0, this.SpriteList.Count)]);
		particle.Delay = 0f;
		particle.LifeTime = 1f;
		particle.G = 0f;
		particle.Speed = Vector3.zero;
		// The float Random.Range includes both ends, so by default the spot lies from -400 to 400
		// in x and from -200 to 200 in y.
		particle.CurPosition = new Vector3(UnityEngine.Random.Range(this.particlePositionMin.x, this.particlePositionMax.x), UnityEngine.Random.Range(this.particlePositionMin.y, this.particlePositionMax.y), 0f);
		particle.transform.localPosition = particle.CurPosition;
		particle.RotationSpeed = new Vector3(0f, 0f, -1360f);
		particle.CurRotation = new Vector3(0f, 0f, UnityEngine.Random.Range(-180f, 180f));
		particle.ScaleSpeed = new Vector3(1f, 1f, 1f) * -10f;
		particle.CurScale = new Vector3(1f, 1f, 1f) * UnityEngine.Random.Range(1f, 1.4f);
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
