/*
 * Moves, spins, scales and fades one UI Image each frame, using rate fields that its owner sets.
 * The image is hidden while Delay counts down. When LifeTime runs out, the particle marks itself
 * destroyed and either calls DestroyAction, so a pool can take it back, or deactivates its
 * GameObject.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Particle : MonoBehaviour
{
	public bool IsDestroy;

	public Action<Particle> DestroyAction;

	public Sprite Sprite;

	public Image Icon;

	public float Delay;

	public float LifeTime;

	public float G;

	public Vector3 Speed;

	public Vector3 CurPosition;

	public Vector3 RotationSpeed;

	public Vector3 CurRotation;

	public Vector3 ScaleSpeed;

	public Vector3 CurScale;

	public float AlphaSpeed;

	public float CurAlpha;

	private Vector3 SpeedAdd;

	/// <summary>
	/// Only clears IsDestroy. Every other field keeps its old value, so a caller reusing the
	/// particle must set them all again.
	/// </summary>
	public void Intial()
	{
		this.IsDestroy = false;
	}

	public void Set(Sprite inSprite)
	{
		this.Sprite = inSprite;
		this.Icon.sprite = this.Sprite;
		// Resizes the Image to the sprite's own pixel size.
		this.Icon.SetNativeSize();
	}

	private void Update()
	{
		if (this.IsDestroy)
		{
			return;
		}
		if (this.Delay > 0f)
		{
			this.Delay -= Time.deltaTime;
			if (this.Icon.gameObject.activeSelf)
			{
				this.Icon.gameObject.SetActive(false);
			}
			return;
		}
		if (!this.Icon.gameObject.activeSelf)
		{
			this.Icon.gameObject.SetActive(true);
		}
		if (this.LifeTime > 0f)
		{
			this.LifeTime -= Time.deltaTime;
		}
		else
		{
			// The movement, scale and alpha code below still runs once on this final frame.
			this.LifeTime = 0f;
			this.IsDestroy = true;
			this.CurAlpha = 0f;
			if (this.DestroyAction == null)
			{
				this.gameObject.SetActive(false);
			}
			else
			{
				this.DestroyAction(this);
			}
		}
		// Gravity acts along local +y. Adding half of this frame's gain gives the average speed
		// over the frame. For example, G -100 at 0.02 s adds (0, -2) to Speed and moves the
		// particle by (Speed + (0, -1)) × 0.02.
		this.SpeedAdd = new Vector3(0f, 1f, 0f) * this.G * Time.deltaTime;
		this.CurPosition += (this.Speed + this.SpeedAdd * 0.5f) * Time.deltaTime;
		this.Speed += this.SpeedAdd;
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
		// Scale and alpha are clamped at zero so a long run cannot flip or invert the image.
		if (this.CurAlpha < 0f)
		{
			this.CurAlpha = 0f;
		}
		this.Icon.color = new Color(1f, 1f, 1f, this.CurAlpha);
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}
}
