/*
 * Shows a frames-per-second readout averaged over windows of at least 0.2 seconds of real time.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

public class FPSBe : MonoBehaviour
{
    // FPS 相关变量
    private float m_LastUpdateShowTime = 0f;
    private float m_UpdateShowDeltaTime = 0.2f;
    private int m_FrameUpdate = 0;
    private float m_FPS = 0f;

    public Text FPSTex;

    public float Delay;
    protected void Awake()
    {
    }

    // Use this for initialization
    protected void Start()
    {
        m_LastUpdateShowTime = Time.realtimeSinceStartup;
    }

    // Update is called once per frame
    protected void Update()
    {
        m_FrameUpdate++;
        if (Time.realtimeSinceStartup - m_LastUpdateShowTime >= m_UpdateShowDeltaTime)
        {
            // For example, 12 frames over 0.2 s gives 60. realtimeSinceStartup ignores
            // Time.timeScale.
            m_FPS = m_FrameUpdate / (Time.realtimeSinceStartup - m_LastUpdateShowTime);

            //重新开始统计
            m_FrameUpdate = 0;
            m_LastUpdateShowTime = Time.realtimeSinceStartup;
        }

        // Rewritten every frame with the last average, so it reads FPS:0 until the first window
        // closes.
        FPSTex.text = "FPS:" + m_FPS.ToString("N0");
    }
}
