/*
 * Drives one UI sprite through a delay, a lifetime and per-frame motion, spin, scale and fade, and
 * writes the results to its own transform and Icon. A spawner fills the public fields and calls
 * Set or Intial. Update then counts Delay down with the Icon hidden. After that it counts LifeTime
 * down while integrating gravity on y, rotation, growth and alpha. When LifeTime runs out, the
 * particle hands itself to DestroyAction or deactivates its GameObject. UnscaledDeltaTime picks
 * whether all timing ignores Time.timeScale.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
//******************************
// @打击效果 2018-02-21
//******************************
public class Particle_Star : MonoBehaviour
{
    public bool IsDestroy = false;
    public Action<Particle_Star> DestroyAction;

    public Sprite Sprite;
    public Image Icon;
    public float Delay = 0;
    public float LifeTime = 0;

    public bool UnscaledDeltaTime = false;

    /// <summary>
    /// Acceleration along local y only, in units per second squared; negative values pull the
    /// sprite down.
    /// </summary>
    public float G = 0;
    public Vector3 Speed = Vector3.zero;
    public Vector3 CurPosition = Vector3.zero;

    public Vector3 RotationSpeed = Vector3.zero;
    public Vector3 CurRotation = Vector3.zero;

    public Vector3 ScaleSpeed = Vector3.zero;
    public Vector3 CurScale = Vector3.zero;

    public float AlphaSpeed = 0;
    public float CurAlpha = 0;

    /// <summary>
    /// Velocity gained this frame, computed once and used for both the position step and the speed
    /// step.
    /// </summary>
    private Vector3 SpeedAdd;

    protected virtual void Awake()
    {

    }

    protected virtual void Start () {
		
	}

    /// <summary>
    /// Clears IsDestroy so Update runs again on a reused instance; Delay, LifeTime and the motion
    /// fields must still be set by the caller.
    /// </summary>
    public void Intial() {
        IsDestroy = false;
        Icon.SetNativeSize();
    }
	
    public void Set(Sprite inSprite) {
        Sprite = inSprite;
        Icon.sprite = Sprite;
        Icon.SetNativeSize();
    }

	// Update is called once per frame
    void Update()
    {
        // A destroyed particle stays frozen until Intial clears the flag.
        if (IsDestroy)
        {
            return;
        }
        //延时
        if (Delay > 0)
        {
            if (!UnscaledDeltaTime)
            {
                Delay -= Time.deltaTime;
            }
            else {
                Delay -= Time.unscaledDeltaTime;
            }

            // The Icon is kept hidden for the whole delay, so with Delay 0.1 the sprite appears
            // about 0.1 s after the fields are set.
            if (Icon.gameObject.activeSelf)
            {
                Icon.gameObject.SetActive(false);
            }
            return;
        }

        if (!Icon.gameObject.activeSelf)
        {
            Icon.gameObject.SetActive(true);
        }

        //生命周期
        if (LifeTime > 0)
        {
            if (!UnscaledDeltaTime)
            {
                LifeTime -= Time.deltaTime;
            }
            else {
                LifeTime -= Time.unscaledDeltaTime;
            }
        }
        else {
            // A LifeTime that starts at 0 ends the particle on the first frame after its delay. No
            // return follows, so this final frame still applies position, rotation, scale and
            // alpha.
            LifeTime = 0;
            IsDestroy = true;
            CurAlpha = 0;
            if (DestroyAction == null)
            {
                this.gameObject.SetActive(false);
            }
            else {
                DestroyAction(this);
            }
          
        }

        //运动
        if (!UnscaledDeltaTime)
        {
            // Position advances by the mean of the old and new speed. With Speed.y 0, G -400 and a
            // 0.1 s frame, SpeedAdd.y is -40, y moves by (0 + -20) * 0.1 = -2, and Speed.y becomes
            // -40.
            SpeedAdd = new Vector3(0, 1, 0) * G * Time.deltaTime;
            CurPosition += (Speed + SpeedAdd * 0.5f) * Time.deltaTime;
            Speed += SpeedAdd;
        }
        else {
            SpeedAdd = new Vector3(0, 1, 0) * G * Time.unscaledDeltaTime;
            CurPosition += (Speed + SpeedAdd * 0.5f) * Time.unscaledDeltaTime;
            Speed += SpeedAdd;
        }
        this.gameObject.transform.localPosition = CurPosition;

        //旋转
        if (!UnscaledDeltaTime)
        {
            CurRotation += RotationSpeed * Time.deltaTime;
        }
        else {
            CurRotation += RotationSpeed * Time.unscaledDeltaTime;
        }
        this.gameObject.transform.localEulerAngles = CurRotation;

        //修改大小
        if (!UnscaledDeltaTime)
        {
            CurScale += ScaleSpeed * Time.deltaTime;
        }
        else {
            CurScale += ScaleSpeed * Time.unscaledDeltaTime;
        }
        // When x or y drops below 0.2, growth stops, scale pins at 0.2 and the particle starts
        // falling: G -400, speed -200 downward, alpha -2 per second. A scale of exactly 0.2 fails
        // the test, so this switch happens once rather than resetting Speed every frame.
        if (CurScale.x < 0.2f || CurScale.y < 0.2f) {
            ScaleSpeed = Vector3.zero;
            CurScale = Vector3.one * 0.2f;

            G = -400f;
            Speed = new Vector3(0, -200f, 0);
            AlphaSpeed = -2f;
        }
        this.gameObject.transform.localScale = CurScale;

        if (!UnscaledDeltaTime)
        {
            CurAlpha += AlphaSpeed * Time.deltaTime;
        }
        else {
            CurAlpha += AlphaSpeed * Time.unscaledDeltaTime;
        }
        // Alpha is clamped only from below.
        if (CurAlpha < 0) {
            CurAlpha = 0;
        }
        // RGB is forced to white every frame, so any tint set on Icon elsewhere is replaced.
        Icon.color = new Color(1, 1, 1, CurAlpha);
    }
}
