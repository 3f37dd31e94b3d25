/*
 * Circles a lead Particle, ParticleStar, around this object's origin at Radius and leaves a trail
 * of pooled Particles. Start sets up the star and fills ParticleListFree. Each Update moves the
 * star along the circle and then, every 0.03 s, places up to two free particles near it. Trail
 * particles copy the star's spin, rotation and scale, shrink and fade, and go back to the free
 * list through ParticleComplete.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleLineRotation : MonoBehaviour
{
	private float ParticleStarRotation;

	public Particle ParticleStar;

	private float ParticleStarRotationSpeedSet = 20f;

	private float particleDelay;

	private float particleDelaySet = 0.03f;

	public float Radius = 60f;

	public List<Particle> ParticleList;

	public List<Particle> ParticleListFree;

	private Vector3 positionShift = Vector3.zero;

	public void Intial()
	{
		this.ParticleStar.IsDestroy = false;
		this.ParticleStar.Delay = 0f;
		this.ParticleStar.LifeTime = 9999f;
		this.ParticleStar.G = 0f;
		this.ParticleStar.Speed = Vector3.zero;
		this.ParticleStarRotation = 0f;
		// The angle fed to Cos and Sin is ParticleStarRotation / π radians, so the star starts at
		// (Radius, 0).
		this.ParticleStar.CurPosition = new Vector3(this.Radius * Mathf.Cos(this.ParticleStarRotation / Mathf.PI), this.Radius * Mathf.Sin(this.ParticleStarRotation / Mathf.PI), 0f);
		this.ParticleStar.RotationSpeed = new Vector3(0f, 0f, UnityEngine.Random.Range(400, 600));
		this.ParticleStar.ScaleSpeed = new Vector3(1f, 1f, 1f) * 0f;
		this.ParticleStar.CurScale = new Vector3(1f, 1f, 1f);
		this.ParticleStar.AlphaSpeed = 0f;
		this.ParticleStar.CurAlpha = 1f;
		this.ParticleListFree = new List<Particle>();
		for (int i = 0; i < this.ParticleList.Count; i++)
		{
			this.ParticleListFree.Add(this.ParticleList[i]);
		}
	}

	public void ParticleStarUpdate()
	{
		// Refreshed every frame so the star's own LifeTime countdown never ends it.
		this.ParticleStar.LifeTime = 9999f;
		// The angle falls, so the star moves clockwise. 20 per second divided by π is about 6.37
		// radians per second, or one lap roughly every 0.99 s. Radius is read every frame, so
		// changing it resizes the circle at once.
		this.ParticleStarRotation -= this.ParticleStarRotationSpeedSet * Time.deltaTime;
		this.ParticleStar.CurPosition = new Vector3(this.Radius * Mathf.Cos(this.ParticleStarRotation / Mathf.PI), this.Radius * Mathf.Sin(this.ParticleStarRotation / Mathf.PI), 0f);
	}

	public void ParticleUpdate()
	{
		if (this.particleDelay > 0f)
		{
			this.particleDelay -= Time.deltaTime;
			return;
		}
		this.particleDelay = this.particleDelaySet;
		if (this.ParticleListFree != null && this.ParticleListFree.Count > 0)
		{
			for (int i = 0; i < 2; i++)
			{
				if (this.ParticleListFree.Count <= 0)
				{
					break;
				}
				Particle particle = this.ParticleListFree[0];
				this.ParticleSet(particle);
				this.ParticleListFree.RemoveAt(0);
			}
		}
	}

	public void ParticleSet(Particle particle)
	{
		if (!particle.gameObject.activeSelf)
		{
			particle.gameObject.SetActive(true);
			particle.transform.SetParent(this.gameObject.transform, false);
		}
		particle.Intial();
		particle.Delay = 0f;
		particle.LifeTime = 1f;
		particle.G = 0f;
		particle.Speed = Vector3.zero;
		// The integer Random.Range leaves out its upper bound, so offsets run from -4 to 3 on each
		// axis.
		this.positionShift = new Vector3(UnityEngine.Random.Range(-4, 4), UnityEngine.Random.Range(-4, 4), 0f);
		particle.CurPosition = this.ParticleStar.CurPosition + this.positionShift;
		particle.transform.localPosition = particle.CurPosition;
		particle.RotationSpeed = this.ParticleStar.RotationSpeed;
		particle.CurRotation = this.ParticleStar.CurRotation;
		particle.ScaleSpeed = new Vector3(1f, 1f, 1f) * -0.9f;
		particle.CurScale = this.ParticleStar.CurScale;
		particle.transform.localScale = particle.CurScale;
		// Unlike the fixed shrink rate, fading depends on the offset: a y offset of -4 fades at
		// 0.8 per second, and 0 fades at 0.4.
		particle.AlphaSpeed = -0.4f - Mathf.Abs(this.positionShift.y) * 0.1f;
		particle.CurAlpha = UnityEngine.Random.Range(0.98f, 1f);
		particle.DestroyAction = this.ParticleComplete;
	}

	public void ParticleComplete(Particle particle)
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
		this.ParticleStarUpdate();
		this.ParticleUpdate();
	}
}
