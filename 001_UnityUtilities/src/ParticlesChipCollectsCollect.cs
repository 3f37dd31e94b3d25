/*
 * Bursts ParticleChip objects from IntialWorldPosition in random directions and always sends them
 * to EndPosition_Play. Every chip gets a random delay and explosion time and a speed of 400 to 799
 * scaled by 0.8. Each chip starts at scale 0.2 and alpha 0.2 and is given the three B1Position
 * points before its own EffectStart is called. Start scales the static end points' y by
 * ConfigSceneModel.RatioScreen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParticlesChipCollectsCollect : MonoBehaviour
{
    public List<ParticleChip> ParticleChipList;
    /// <summary>
    /// A world-space spawn point; it is converted to the parent's local space through the chip's
    /// transform.
    /// </summary>
    public Vector2 IntialWorldPosition = Vector2.zero;

    private Vector2 StartPosition;
    private Vector2 B1Position1 = new Vector3(-260f, -90);
    private Vector2 B1Position2 = new Vector3(40, 4);
    private Vector2 B1Position3 = new Vector3(400, 10f * 18f);
    public static Vector2 EndPosition = new Vector3(321.9f, 318.8f);

    public static Vector2 EndPosition_Home = new Vector3(321.9f, 318.8f);
    public static Vector2 EndPosition_Play = new Vector3(265.9f, 318.8f);

    //Life time Cycle
    protected virtual void Awake()
    {

    }

    protected virtual void Start()
    {
        // Only y is scaled, so with RatioScreen 2 the y of EndPosition_Play becomes 637.6 and x
        // stays 265.9.
        EndPosition = new Vector3(321.9f, 318.8f * ConfigSceneModel.RatioScreen);
        EndPosition_Home = new Vector3(321.9f, 318.8f * ConfigSceneModel.RatioScreen);
        EndPosition_Play = new Vector3(265.9f, 318.8f * ConfigSceneModel.RatioScreen);
    }

    public void Intial()
    {

    }

    public void EffectStart()
    {
        this.gameObject.SetActive(true);
        for (int index = 0; index < ParticleChipList.Count; index++)
        {
            ParticleChip _ParticleChip = ParticleChipList[index];
            _ParticleChip.Index = index;
            _ParticleChip.Delay = Random.Range(0f, 0.2f);
            _ParticleChip.ExplosionTime = Random.Range(0.16f, 0.2f);
            float angle = Random.Range(0, Mathf.PI * 2);
            float speed = Random.Range(400, 800);
            // Magnitude is 320 to 639.2 after the 0.8 factor, because the int Random.Range stops
            // at 799.
            _ParticleChip.Speed = 0.8f * new Vector3(speed * Mathf.Cos(angle), speed * Mathf.Sin(angle), 0f);
            _ParticleChip.transform.position = IntialWorldPosition;
            // Reading localPosition after setting the world position gives CurPosition in parent
            // space.
            _ParticleChip.CurPosition = _ParticleChip.gameObject.transform.localPosition;

            // Scale and alpha both gain 0.8 over one ExplosionTime; with 0.16 the rate is 5 per
            // second.
            _ParticleChip.ScaleSpeed = Vector3.one * 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurScale = Vector3.one * 0.2f;

            _ParticleChip.AlphaSpeed = 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurAlpha = 0.2f;

            _ParticleChip.B1Position1 = B1Position1;
            _ParticleChip.B1Position2 = B1Position2;
            _ParticleChip.B1Position3 = B1Position3;
            // Always targets EndPosition_Play, whatever EndPosition or the game state is.
            _ParticleChip.EndPosition = EndPosition_Play;

            _ParticleChip.EffectStart();
        }

        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("collect_Bonus", 1);
        }
    }

    public void EffectEnd()
    {
        this.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
