/*
 * Tints the background Image by the current game mode's Id, at Start and whenever Intial is called
 * again. Ids 1 to 8 each map to a fixed colour; a null mode or any other Id leaves the colour as
 * it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayBgBe : MonoBehaviour
{
    public Image bg;

    // Use this for initialization
    protected void Awake()
    {
       
    }

    // Use this for initialization
    protected void Start()
    {
        Intial();
    }

    public void Intial()
    {
        // Without a current mode the Image keeps its existing colour.
        if (GamePlayBaseControllers.CurMode == null)
        {
            return;
        }
        // Each component is written as n/255, so it matches an 8-bit RGB value; alpha is always
        // fully opaque.
        switch (GamePlayBaseControllers.CurMode.Id)
        {
            case 1:
                bg.color = new Color(255f / 255f, 11f / 255f, 11f / 255f, 255f / 255f);
                break;
            case 2:
                bg.color = new Color(0f / 255f, 139f / 255f, 255f / 255f, 255f / 255f);
                break;
            case 3:
                bg.color = new Color(2f / 255f, 218f / 255f, 93f / 255f, 255f / 255f);
                break;
            case 4:
                bg.color = new Color(204f / 255f, 0f / 255f, 249f / 255f, 255f / 255f);
                break;
            case 5:
                bg.color = new Color(0f / 255f, 234f / 255f, 255f / 255f, 255f / 255f);
                break;
            case 6:
                bg.color = new Color(199f / 255f, 58f / 255f, 6f / 255f, 255f / 255f);
                break;
            case 7:
                bg.color = new Color(180f / 255f, 12f / 255f, 154f / 255f, 255f / 255f);
                break;
            case 8:
                bg.color = new Color(163f / 255f, 53f / 255f, 20f / 255f, 255f / 255f);
                break;
        }
    }

    /// <summary>
    /// Does nothing; colour changes go through Intial.
    /// </summary>
    public void Set()
    {

    }

    protected void Update()
    {

    }
}
