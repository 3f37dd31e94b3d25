using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base class for scene controllers.
/// </summary>
public abstract class BaseSceneController : MonoBehaviour
{
    /// <summary>
    /// Keep the GameObject always
    /// </summary>
    public bool Forever;
    /// <summary>
    /// Indicates scene is popup
    /// </summary>
    public bool IsPopup;

    /// <summary>
    /// Gets the main controller instance.
    /// </summary>
    public MainController Main
    {
        get { return MainController.Instance; }
    }

    #region UnityEvents

    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
        // This uses the window size, which a windowed game need not share with the device. For
        // example, 1920x1080 gives about 1.78.
        float ratio = 1f * Screen.width / Screen.height;
        CanvasScaler[] scalers = FindObjectsOfType<CanvasScaler>();
        if (scalers == null)
        {
            return;
        }

        for (int i = 0; i < scalers.Length; i++)
        {
            if (scalers[i].screenMatchMode == CanvasScaler.ScreenMatchMode.MatchWidthOrHeight)
            {
                // A screen wider than the reference matches height (1), and a narrower one matches
                // width (0). For example, a 2.0 screen against a 1280x720 reference matches
                // height.
                scalers[i].matchWidthOrHeight = ratio.GreaterThanOrEquals(scalers[i].referenceResolution.x / scalers[i].referenceResolution.y) ? 1 : 0;
                // MatchWidth defaults to true, so with the defaults the ratio-based choice above
                // is always replaced by 0.
                if (MatchWidth)
                {
                    scalers[i].matchWidthOrHeight = 0;
                }
                else if (MatchHeight)
                {
                    scalers[i].matchWidthOrHeight = 1;
                }
            }
        }

        //Notify Main Controller
        Main.OnNavigated(this.gameObject.name, this);
    }

    /// <summary>
    /// These flags are static and shared by every scene controller. They only affect scenes whose
    /// Start runs after they are set.
    /// </summary>
    public static bool MatchWidth = true;
    public static bool MatchHeight = false;
    /// <summary>
    /// Called when scene added to MainController
    /// </summary> 
    public virtual void OnView()
    {
    }

    /// <summary>
    /// Called when scene gets focus
    /// </summary> 
    public virtual void OnFocus()
    {
    }
    #endregion

    #region Scene Utility Methods
    /// <summary>
    /// Navigates to a specified scene.
    /// </summary>
    /// <param name="sceneName">Name of scene.</param>
    protected virtual void NavigateTo(string sceneName)
    {
        // false requests a full scene; Popup below passes true for the same call.
        Main.NavigateTo(sceneName, false);
    }

    /// <summary>
    /// Navigates to a popup scene.
    /// </summary>
    /// <param name="sceneName">Name of popup scene.</param>
    protected virtual void Popup(string sceneName)
    {
        Main.NavigateTo(sceneName, true);
    }

    protected virtual void Close()
    {
        Main.Close(this);
    }

    #endregion

    #region BaseClass
    /// <summary>
    /// Called when the back key is pressed.
    /// </summary>
    public virtual void OnBackKeyPressed()
    {
    }

    protected virtual void FixedUpdate()
    {
    }

    protected virtual void Update()
    {
    }
    #endregion

}
