/*
 * Bursts a preset list of ParticleChip objects out from one world position and sends them on to a
 * shared end point, playing a sound when enabled. EffectStart gives each chip a random delay,
 * explosion time and outward velocity in any direction. It also starts each chip at scale 0.2 and
 * alpha 0.2, copies in the three B1Position points and EndPosition, and then calls the chip's own
 * EffectStart. Start rescales the y of the static end points by ConfigSceneModel.RatioScreen, so
 * every instance shares the result.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParticlesChipAchievementCollect : MonoBehaviour {
    public List<ParticleChip> ParticleChipList;
    public Vector2 IntialWorldPosition = Vector2.zero;

    private Vector2 StartPosition;
    private Vector2 B1Position1 = new Vector3(-260f, -90);
    private Vector2 B1Position2 = new Vector3(40, 4);
    private Vector2 B1Position3 = new Vector3(400, 10f * 18f);
    /// <summary>
    /// Static: shared by all instances of this class and rewritten by each instance's Start.
    /// </summary>
    public static Vector2 EndPosition = new Vector3(321.9f, 318.8f);

    public static Vector2 EndPosition_Home = new Vector3(321.9f, 318.8f);
    public static Vector2 EndPosition_Play = new Vector3(265.9f, 318.8f);

    //Life time Cycle
    protected virtual void Awake()
    {

    }

    protected virtual void Start()
    {
        // Only y is scaled; with RatioScreen 1.5, y becomes 478.2 while x stays 321.9.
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
            _ParticleChip.Delay = UnityEngine.Random.Range(0f, 0.2f);
            _ParticleChip.ExplosionTime = UnityEngine.Random.Range(0.16f, 0.2f);
            float angle = UnityEngine.Random.Range(0, Mathf.PI * 2);
            // The int overload of Random.Range excludes its maximum, so speed is 400 to 799; after
            // the 0.8 factor the magnitude is 320 to 639.2.
            float speed = UnityEngine.Random.Range(400, 800);
            _ParticleChip.Speed = 0.8f * new Vector3(speed * Mathf.Cos(angle), speed * Mathf.Sin(angle), 0f);
            // The world position is set first and then read back as localPosition, so CurPosition
            // starts at the spawn point in the parent's local space.
            _ParticleChip.gameObject.transform.position = IntialWorldPosition;
            _ParticleChip.CurPosition = _ParticleChip.gameObject.transform.localPosition;

            // The rate is 0.8 / ExplosionTime. With ExplosionTime 0.2 that is 4 per second, which
            // covers a gain of 0.8 (0.2 up to 1.0) in one ExplosionTime.
            _ParticleChip.ScaleSpeed = Vector3.one * 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurScale = Vector3.one * 0.2f;

            _ParticleChip.AlphaSpeed = 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurAlpha = 0.2f;

            _ParticleChip.B1Position1 = B1Position1;
            _ParticleChip.B1Position2 = B1Position2;
            _ParticleChip.B1Position3 = B1Position3;
            // Uses the rescaled static EndPosition, not EndPosition_Home or EndPosition_Play.
            _ParticleChip.EndPosition = EndPosition;

            _ParticleChip.EffectStart();
        }

        // The sound plays once per burst, not once per chip.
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
