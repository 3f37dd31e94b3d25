/*
 * Drives one chip image through a timed sequence: a hidden Delay, a straight move for
 * ExplosionTime, a wait staggered by Index, then two curves joined end to end, after which it
 * hides itself. EffectStart must run first, since Update does nothing while IsEffect is false.
 * Delay, ExplosionTime, Speed and the curve points are read as already set. Each stage sets the
 * spin, scale and alpha rates for the next, and the shared tail of Update applies them to the
 * transform and Icon. At the end it flags CurChipFrame through HomeControllers, and also through
 * GamePlayBaseControllers when that instance exists.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ParticleChip : MonoBehaviour
{
	public Image Icon;

	public FrameImage FrameImageChip;

	public bool IsEffect;

	public int Index;

	public float Delay;

	public float ExplosionTime;

	public Vector3 CurPosition;

	public Vector2 StartPosition;

	public Vector2 B1Position1;

	public Vector2 B1Position2;

	public Vector2 B1Position3;

	public Vector2 EndPosition;

	public Vector3 CurRotation;

	public Vector3 CurScale;

	public float AlphaSpeed;

	public float CurAlpha;

	private float BezierDelay;

	private float BezierTime1;

	private float BezierTime1Set = 0.6f;

	private float BezierTime2;

	private float BezierTime2Set = 0.6f;

	public Vector3 Speed = Vector3.zero;

	private Vector3 RotationSpeed = new Vector3(0f, 0f, 0f);

	public Vector3 ScaleSpeed = Vector3.zero;

	private Vector3 SpeedAdd = Vector3.zero;

	public void EffectStart()
	{
		this.IsEffect = true;
		this.gameObject.SetActive(true);
		this.gameObject.transform.localScale = this.CurScale;
		// Zeroing these timers makes a replay start every stage over. The chip frame goes back to
		// its start frame and only animates once the first curve begins.
		this.BezierDelay = 0f;
		this.BezierTime1 = 0f;
		this.BezierTime2 = 0f;
		this.RotationSpeed = new Vector3(0f, 0f, 0f);
		this.FrameImageChip.IsEffect = false;
		this.FrameImageChip.SetStartFrame();
	}

	public void EffectEnd()
	{
	}

	private void Update()
	{
		if (!this.IsEffect)
		{
			return;
		}
		if (this.Delay > 0f)
		{
			this.Delay -= Time.deltaTime;
			if (this.Icon.gameObject.activeSelf)
			{
				this.Icon.gameObject.gameObject.SetActive(false);
			}
			return;
		}
		if (!this.Icon.gameObject.activeSelf)
		{
			this.Icon.gameObject.gameObject.SetActive(true);
		}
		// If ExplosionTime starts at zero or below, the explosion and wait stages are skipped, and
		// the first curve starts from whatever StartPosition already holds.
		if (this.ExplosionTime > 0f)
		{
			this.ExplosionTime -= Time.deltaTime;
			if (this.ExplosionTime <= 0f)
			{
				// Later chips wait longer before curving: Index 0 waits 0.4 s and Index 3 waits
				// 0.7 s.
				this.BezierDelay = 0.4f + this.Index * 0.1f;
				this.ScaleSpeed = Vector3.zero;
				this.AlphaSpeed = 0f;
			}
		}
		else if (this.BezierDelay > 0f)
		{
			this.BezierDelay -= Time.deltaTime;
			if (this.BezierDelay <= 0f)
			{
				this.BezierTime1 = 0f;
				this.BezierTime2 = 0f;
				// The first curve starts wherever the straight move left the chip.
				this.StartPosition = this.CurPosition;
				// Dividing by the 0.6 s curve time spreads the change over the curve: scale falls
				// by 0.2 and alpha by 0.01 during it.
				this.ScaleSpeed = Vector3.one * -0.2f * (1f / this.BezierTime1Set);
				this.AlphaSpeed = -0.01f * (1f / this.BezierTime1Set);
				this.FrameImageChip.EffectStart();
			}
		}
		else if (this.BezierTime1 < this.BezierTime1Set)
		{
			this.BezierTime1 += Time.deltaTime;
			// t is BezierTime1 / 0.6, taken after the frame time is added, so the last frame can
			// pass 1. For example, 0.59 + 0.02 gives t ≈ 1.02.
			this.CurPosition = Bezier.PointOnTriangleBezier(this.StartPosition, this.B1Position1, this.B1Position2, this.BezierTime1 / this.BezierTime1Set);
			if (this.BezierTime1 > this.BezierTime1Set)
			{
				// The second curve starts from where the first really ended, which keeps the path
				// continuous. Its rates spin the chip 360° per second and take 0.6 off scale and
				// alpha over 0.6 s.
				this.B1Position2 = this.CurPosition;
				this.RotationSpeed = new Vector3(0f, 0f, 360f);
				this.ScaleSpeed = Vector3.one * -0.6f * (1f / this.BezierTime2Set);
				this.AlphaSpeed = -0.6f * (1f / this.BezierTime2Set);
			}
		}
		else if (this.BezierTime2 < this.BezierTime2Set)
		{
			this.BezierTime2 += Time.deltaTime;
			this.CurPosition = Bezier.PointOnTriangleBezier(this.B1Position2, this.B1Position3, this.EndPosition, this.BezierTime2 / this.BezierTime2Set);
		}
		// Speed only applies during the explosion stage; the curve stages set CurPosition
		// directly.
		if (this.ExplosionTime > 0f)
		{
			this.CurPosition += (this.Speed + this.SpeedAdd * 0.5f) * Time.deltaTime;
			this.Speed += this.SpeedAdd;
		}
		this.gameObject.transform.localPosition = this.CurPosition;
		this.CurRotation += this.RotationSpeed * Time.deltaTime;
		this.gameObject.transform.localEulerAngles = this.CurRotation;
		this.CurScale += this.ScaleSpeed * Time.deltaTime;
		if (this.CurScale.x < 0f)
		{
			this.CurScale.x = 0f;
		}
		if (this.CurScale.y < 0f)
		{
			this.CurScale.y = 0f;
		}
		if (this.CurScale.z < 0f)
		{
			this.CurScale.z = 0f;
		}
		this.gameObject.transform.localScale = this.CurScale;
		this.CurAlpha += this.AlphaSpeed * Time.deltaTime;
		this.Icon.color = new Color(1f, 1f, 1f, this.CurAlpha);
		// Each chip that finishes here adds 0.2 s to the looping CurChipFrame's LoopTime.
		if (this.BezierTime2 >= this.BezierTime2Set)
		{
			this.IsEffect = false;
			this.gameObject.SetActive(false);
			if (GamePlayBaseControllers.InstanceBase != null)
			{
				GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.CurChipFrame.IsEffect = true;
				GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.CurChipFrame.IsLoop = true;
				GamePlayBaseControllers.InstanceBase.CurPlayTopBe.CurChipStepPlayBe.CurChipFrame.LoopTime += 0.2f;
			}
			HomeControllers.Instance.curChipStepBe.CurChipFrame.IsEffect = true;
			HomeControllers.Instance.curChipStepBe.CurChipFrame.IsLoop = true;
			HomeControllers.Instance.curChipStepBe.CurChipFrame.LoopTime += 0.2f;
		}
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}
}
