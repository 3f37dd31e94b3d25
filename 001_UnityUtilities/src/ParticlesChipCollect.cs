/*
 * Fans ParticleChip objects across the upper half-circle from a fixed local point, then sends them
 * to the shared EndPosition. Direction comes from each chip's index rather than from chance.
 * Speed, delay and explosion time are random, and every chip starts at local (0,-250) with scale
 * 0.2 and alpha 0.2. Start rescales the static end points' y by ConfigSceneModel.RatioScreen
 * before any burst.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParticlesChipCollect : MonoBehaviour {
    public List<ParticleChip> ParticleChipList;

    private Vector2 StartPosition;
    private Vector2 B1Position1 = new Vector3(-260f, -90);
    private Vector2 B1Position2 = new Vector3(40, 4);
    private Vector2 B1Position3 = new Vector3(400, 10f * 18f);
    /// <summary>
    /// Static: shared by all instances of this class and rewritten by Start.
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
        // Only the y coordinates are scaled; x stays fixed.
        EndPosition = new Vector3(321.9f, 318.8f * ConfigSceneModel.RatioScreen);
        EndPosition_Home = new Vector3(321.9f, 318.8f * ConfigSceneModel.RatioScreen);
        EndPosition_Play = new Vector3(265.9f, 318.8f * ConfigSceneModel.RatioScreen);
    }

    public void Intial()
    {     

    }

    public void EffectStart()//控制初始位置
    {
        this.gameObject.SetActive(true);
        for (int index = 0; index < ParticleChipList.Count; index++)
        {
            ParticleChip _ParticleChip = ParticleChipList[index];
            _ParticleChip.Index = index;
            _ParticleChip.Delay = Random.Range(0f, 0.2f);
            _ParticleChip.ExplosionTime = Random.Range(0.16f, 0.2f);
            // Splits π into Count equal slices and aims at each slice's centre, running left to
            // right. With 4 chips, index 0 gets π - π/4*0.5 = 0.875π (up-left) and index 3 gets
            // 0.125π (up-right), so every chip starts upward.
            float angle = (Mathf.PI - Mathf.PI / ParticleChipList.Count * (index + 0.5f));
            float speed = Random.Range(600, 800);
            _ParticleChip.Speed = new Vector3(speed * Mathf.Cos(angle), speed * Mathf.Sin(angle), 0f);
            // Only CurPosition is set here; the chip's transform is not moved by this method.
            _ParticleChip.CurPosition = new Vector3(0, -250, 0);

            _ParticleChip.ScaleSpeed = Vector3.one * 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurScale = Vector3.one * 0.2f;

            _ParticleChip.AlphaSpeed = 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurAlpha = 0.2f;

            _ParticleChip.B1Position1 = B1Position1;
            _ParticleChip.B1Position2 = B1Position2;
            _ParticleChip.B1Position3 = B1Position3;
            // Reads the static EndPosition as rescaled in Start; no Home/Play choice is made here.
            _ParticleChip.EndPosition = EndPosition;

            _ParticleChip.EffectStart();                       
        }

        // One sound per burst, and only when sound is enabled.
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
