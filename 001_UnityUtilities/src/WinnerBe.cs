using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the win banner: Effect shows the static win text and amount with a pop-in scale tween and
/// particles. When the pop ends, EffectComplete may start a mini game. EffectEnd shrinks the banner
/// away and calls Intial, which hides it and stops the meteor particles. WinString and WinAmount
/// are static and must be set before Effect runs.
/// </summary>
public class WinnerBe : MonoBehaviour
{
    public static string WinString;
    public static long WinAmount;

    public Text WinTex;
    public Text WinChips;

    public ParticlesExplosion ParticlesExplosionGo;

    public ParticleMeteor ParticleMeteor;


    protected void Awake()
    {
    }


    protected void Start()
    {
    }


    #region  Intial 初始化
    public void Intial()
    {
        gameObject.SetActive(false);

        // Parks the hidden banner at y = -488, its resting spot between wins.
        transform.localPosition = new Vector3(0, -488, 0);

        ParticleMeteor.gameObject.SetActive(false);

        // A LifeTime of 0 turns the meteor off; Effect sets it to 60.
        ParticleMeteor.LifeTime = 0;
    }
    #endregion

    #region Effect 显示效果
    public void Effect()
    {
        gameObject.SetActive(true);

        //文本
        WinTex.text = WinString;
        WinChips.text = WinAmount.ToString() + Language.LanguageService.Instance.GetFromFile("Common", "Chips", " Chips");

        transform.DOKill();

        //效果
        transform.localPosition = new Vector3(0, -20, 0);

        transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

        // Every duration is multiplied by Time.timeScale, e.g. at a time scale of 2 the move is
        // set to 0.72 s.
        transform.DOLocalMove(new Vector3(0, 0, 0), 0.36f * Time.timeScale);

        transform.DOScale(1.6f, 0.36f * Time.timeScale);
        // Scales from 0.2 up toward 1.6 over 0.36 s, and from 0.26 s settles to 1.0 over 0.2 s;
        // the tweens overlap for 0.1 s. EffectComplete fires at about 0.46 s.
        transform.DOScale(1.0f, 0.2f * Time.timeScale).SetDelay(0.26f * Time.timeScale).OnComplete(() =>
        {
            EffectComplete();
        });

        //粒子
        ParticlesExplosionGo.transform.SetAsLastSibling();

        // Puts the explosion at the banner, drawn last among its siblings so it shows on top.
        ParticlesExplosionGo.transform.position = transform.position;

        ParticlesExplosionGo.GetComponent<ParticlesExplosion>().CreateParticleWin();
        
         
        if (!ParticleMeteor.gameObject.activeSelf)
        {
            ParticleMeteor.gameObject.SetActive(true);
        }

        ParticleMeteor.LifeTime = 60f;
    }
    #endregion

    #region EffectComplete 展示完毕
    public void EffectComplete()
    {
        if(NewbieGuideManagerBe.IsStudy)
        {
            // During the newbie guide the flag is cleared and no mini game starts; this happens
            // only once.
            NewbieGuideManagerBe.IsStudy = false;

            return;
        }

        // IsMiniGame means at least one mini game is open; IsMiniGameChoice means both are.
        bool IsMiniGame = UserModel.Instance.IsCardGameClose == false || UserModel.Instance.IsDiceGameClose == false;
        bool IsMiniGameChoice = UserModel.Instance.IsCardGameClose == false && UserModel.Instance.IsDiceGameClose == false;

        if (IsMiniGame == false)
        {
            return;
        }

        if (IsMiniGameChoice)
        {
            // Random.Range(0, 100) returns 0–99, so 0–49 plays mini game 0 and 50–99 plays mini
            // game 1, an even split.
            int rate = Random.Range(0, 100);

            if (rate < 50)
            {
                GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.MiniGamePlay(0);
            }
            else
            {
                GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.MiniGamePlay(1);
            }
        }
        else
        {
            // Here exactly one game is open, so exactly one of these two calls runs.
            if (UserModel.Instance.IsCardGameClose == false)
            {
                GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.MiniGamePlay(0);
            }

            if (UserModel.Instance.IsDiceGameClose == false)
            {
                GamePlayBaseControllers.InstanceBase.CurPlayFrontBe.MiniGamePlay(1);
            }
        }
    }
    #endregion

    #region EffectEnd 消失
    public void EffectEnd()
    {
        transform.DOScale(1.36f, 0.1f * Time.timeScale);

        // Overshoots to 1.36 over 0.1 s, then shrinks to 0 over 0.2 s and calls Intial to hide and
        // reset the banner.
        transform.DOScale(0f, 0.2f * Time.timeScale).SetDelay(0.1f * Time.timeScale).OnComplete(() =>
        {
            Intial();
        });


        ParticleMeteor.LifeTime = 0f;
    }
    #endregion

    // Update is called once per frame
    protected void Update()
    {
    }
}
