/*
 * Bursts ParticleChip objects outward and sends them to a target that depends on the game state.
 * The spawn point is either IntialWorldPosition in world space or the parent's local origin,
 * chosen by IsWorldPosition. Every chip gets a random delay, explosion time, direction and speed,
 * and starts at scale 0.2 and alpha 0.2. On each EffectStart call, EndPosition is set from
 * EndPosition_Home or EndPosition_Play according to GamePlayBaseControllers.IsGamePlayBase. Start
 * first rescales those points' y by ConfigSceneModel.RatioScreen.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParticlesChipAdCollect : MonoBehaviour {
    public List<ParticleChip> ParticleChipList;

    /// <summary>
    /// When false, chips start at local (0,0,0) and IntialWorldPosition is ignored.
    /// </summary>
    public bool IsWorldPosition = false;
    public Vector2 IntialWorldPosition = Vector2.zero;

    private Vector2 StartPosition;
    private Vector2 B1Position1 = new Vector3(-260f, -90);
    private Vector2 B1Position2 = new Vector3(40, 4);
    private Vector2 B1Position3 = new Vector3(400, 10f * 18f);
    /// <summary>
    /// Static, and overwritten with EndPosition_Home or EndPosition_Play inside EffectStart, so it
    /// holds whichever target was chosen last.
    /// </summary>
    public static Vector2 EndPosition = new Vector3(321.9f, 318.8f);

    public static Vector2 EndPosition_Home = new Vector3(321.9f, 318.8f);
    public static Vector2 EndPosition_Play = new Vector3(265.9f, 318.8f);

    //Life time Cycle
    protected virtual void Awake() {

    }

    protected virtual void Start() {
        // Only the y coordinates are scaled by the screen ratio.
        EndPosition = new Vector3(321.9f, 318.8f * ConfigSceneModel.RatioScreen);
        EndPosition_Home = new Vector3(321.9f, 318.8f * ConfigSceneModel.RatioScreen);
        EndPosition_Play = new Vector3(265.9f, 318.8f * ConfigSceneModel.RatioScreen);
    }

    public void Intial() {

    }

    public void EffectStart() {
        this.gameObject.SetActive(true);
        for (int index = 0; index < ParticleChipList.Count; index++)
        {
            ParticleChip _ParticleChip = ParticleChipList[index];
            _ParticleChip.Index = index;
            _ParticleChip.Delay = Random.Range(0f, 0.2f);
            _ParticleChip.ExplosionTime = Random.Range(0.16f, 0.2f);
            float angle = Random.Range(0, Mathf.PI * 2);
            // Speed is 600 to 799 with no 0.8 factor, so the chips leave faster than in the 400 to
            // 800 scaled variants.
            float speed = Random.Range(600, 800);
            _ParticleChip.Speed = new Vector3(speed * Mathf.Cos(angle), speed * Mathf.Sin(angle), 0f);
            if (IsWorldPosition)
            {
                _ParticleChip.transform.position = IntialWorldPosition;
            }
            else {
                _ParticleChip.transform.localPosition = Vector3.zero;
            }       
            // Both branches end here: CurPosition is read back as localPosition, so the chip
            // always receives a parent-local start.
            _ParticleChip.CurPosition = _ParticleChip.gameObject.transform.localPosition;

            _ParticleChip.ScaleSpeed = Vector3.one * 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurScale = Vector3.one * 0.2f;

            _ParticleChip.AlphaSpeed = 0.8f * (1 / _ParticleChip.ExplosionTime);
            _ParticleChip.CurAlpha = 0.2f;

            _ParticleChip.B1Position1 = B1Position1;
            _ParticleChip.B1Position2 = B1Position2;
            _ParticleChip.B1Position3 = B1Position3;

            // The choice is re-evaluated for every chip, and writing the static field changes it
            // for every instance of this class.
            if (!GamePlayBaseControllers.IsGamePlayBase)
            {
                EndPosition = EndPosition_Home;
            }
            else {
                EndPosition = EndPosition_Play;
            }
            _ParticleChip.EndPosition = EndPosition;

            _ParticleChip.EffectStart();
        }

        // The sound is played only when the user's sound setting is on.
        if (UserModel.Instance.IsSound)
        {
            AudioManager.PlayOnShoot("collect_Bonus", 1);
        }
    }

    public void EffectEnd() {
        this.gameObject.SetActive(false);
    }
    // Update is called once per frame
    void Update() {

    }
}
