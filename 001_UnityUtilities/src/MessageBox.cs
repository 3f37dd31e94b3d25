/*
 * Shows a timed message overlay. Show instantiates the "MessageBox" prefab and styles its text and
 * background, and each instance's Update destroys it once its duration has passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MessageBox : MonoBehaviour
{
    #region Manipulations
    private static readonly Color DefaultBackgroudColor = new Color(0, 0, 0, .5f);

    public static void Show(string message)
    {
        // The defaults are 480x320, half-transparent black, white 48-point text, shown for 3
        // seconds.
        Show(message, 480, 320, MessageBox.DefaultBackgroudColor, Color.white, 48);
    }

    public static void Show(string message, float width, float height, Color backgroundColor, Color color, int fontSize, float duration = 3)
    {
        MessageBox messageBox = PrefabManager.Instantiate("MessageBox").GetComponent<MessageBox>();
        messageBox.RectTransform.sizeDelta = new Vector2(width, height);

        messageBox.Background.color = backgroundColor;
        messageBox.Message.fontSize = fontSize;
        messageBox.Message.text = message;
        messageBox.Message.color = color;
        messageBox._duration = duration;
        // Moving it to the last sibling draws it above the other children of its parent.
        messageBox.transform.SetAsLastSibling();
    }

    private float _duration;
    private float _elpsed;

    void Update()
    {
        // Unscaled time keeps the countdown running while Time.timeScale is 0; a duration of 0 or
        // less destroys the box on its first Update.
        _elpsed += Time.unscaledDeltaTime;

        if (_elpsed >= _duration)
        {
            Destroy(this.gameObject);
        }
    }
    #endregion

    /// <summary>
    /// These three references must be set on the prefab, since Show uses them without checks.
    /// </summary>
    public Text Message;
    public RectTransform RectTransform;
    public Image Background;
}
