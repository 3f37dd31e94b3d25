/*
 * Moves a lead Particle, ParticleStar, around the closed path in PositionList at a fixed speed,
 * leaving a trail of short-lived pooled Particles behind it. Start sets up the star and fills
 * ParticleListFree. Each Update first steps the star and then, every 0.03 s, places up to three
 * free particles near the star's current position. Each trail particle copies the star's spin and
 * scale, then shrinks and fades on its own until its one-second LifeTime ends and ParticleComplete
 * returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleLineMove : MonoBehaviour
{
	private int PositionIndex;

	public List<Vector2> PositionList;

	public Particle ParticleStar;

	private float ParticleStarSpeedSet = 400f;

	private Vector2 ParticleStarSpeed = Vector2.zero;

	private float particleDelay;

	private float particleDelaySet = 0.03f;

	public List<Particle> ParticleList;

	public List<Particle> ParticleListFree;

	private Vector3 positionShift = Vector3.zero;

	public void Intial()
	{
		this.PositionIndex = 0;
		this.ParticleStar.IsDestroy = false;
		this.ParticleStar.Delay = 0f;
		// The very long LifeTime keeps the star's own Update from ending it, and
		// ParticleStarUpdate refreshes it at each waypoint.
		this.ParticleStar.LifeTime = 9999f;
		this.ParticleStar.G = 0f;
		this.ParticleStar.Speed = Vector3.zero;
		// PositionList needs at least one point. The star starts on point 0, so the first update
		// finds it already there and heads for point 1.
		this.ParticleStar.CurPosition = this.PositionList[this.PositionIndex];
		this.ParticleStar.RotationSpeed = new Vector3(0f, 0f, UnityEngine.Random.Range(400, 600));
		this.ParticleStar.ScaleSpeed = new Vector3(1f, 1f, 1f) * 0f;
		this.ParticleStar.CurScale = new Vector3(1f, 1f, 1f);
		this.ParticleStar.AlphaSpeed = 0f;
		// Alpha 0 with no fade leaves the star itself transparent, so only its trail is seen.
		this.ParticleStar.CurAlpha = 0f;
		this.ParticleListFree = new List<Particle>();
		for (int i = 0; i < this.ParticleList.Count; i++)
		{
			this.ParticleListFree.Add(this.ParticleList[i]);
		}
	}

	public void ParticleStarUpdate()
	{
		// When the star is within one frame's step of the target, it snaps onto the target and
		// turns toward the next point, wrapping to point 0 after the last. For example, one step
		// is 8 units at 400 per second and 0.02 s. The star does not move any further in that
		// frame.
		if ((new Vector3(this.PositionList[this.PositionIndex].x, this.PositionList[this.PositionIndex].y, 0f) - this.ParticleStar.CurPosition).magnitude < this.ParticleStarSpeedSet * Time.deltaTime)
		{
			this.ParticleStar.LifeTime = 9999f;
			this.ParticleStar.CurPosition = new Vector3(this.PositionList[this.PositionIndex].x, this.PositionList[this.PositionIndex].y, 0f);
			this.PositionIndex++;
			if (this.PositionIndex >= this.PositionList.Count)
			{
				this.PositionIndex = 0;
			}
			this.ParticleStarSpeed = this.ParticleStarSpeedSet * (new Vector3(this.PositionList[this.PositionIndex].x, this.PositionList[this.PositionIndex].y, 0f) - this.ParticleStar.CurPosition).normalized;
		}
		else
		{
			this.ParticleStarSpeed = this.ParticleStarSpeedSet * (new Vector3(this.PositionList[this.PositionIndex].x, this.PositionList[this.PositionIndex].y, 0f) - this.ParticleStar.CurPosition).normalized;
			this.ParticleStar.CurPosition += new Vector3(this.ParticleStarSpeed.x, this.ParticleStarSpeed.y, 0f) * Time.deltaTime;
		}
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
			for (int i = 0; i < 3; i++)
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
		// These particles never get a new sprite, so each keeps the one already on its Icon.
		particle.Intial();
		particle.Delay = 0f;
		particle.LifeTime = 1f;
		particle.G = 0f;
		particle.Speed = Vector3.zero;
		// The integer Random.Range excludes its upper bound, so each offset runs from -8 to 7.
		this.positionShift = new Vector3(UnityEngine.Random.Range(-8, 8), UnityEngine.Random.Range(-8, 8), 0f);
		particle.CurPosition = this.ParticleStar.CurPosition + this.positionShift;
		particle.transform.localPosition = particle.CurPosition;
		particle.RotationSpeed = this.ParticleStar.RotationSpeed;
		particle.CurRotation = this.ParticleStar.CurRotation;
		// Particles further off the line in y die out faster. An offset of 5 gives -0.9 per second
		// in both scale and alpha.
		particle.ScaleSpeed = new Vector3(1f, 1f, 1f) * (-0.4f - Mathf.Abs(this.positionShift.y) * 0.1f);
		particle.CurScale = this.ParticleStar.CurScale;
		particle.transform.localScale = particle.CurScale;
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
