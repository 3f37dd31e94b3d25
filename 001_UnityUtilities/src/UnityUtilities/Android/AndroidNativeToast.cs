/*
 * Shows Android toast messages through a Java plugin singleton. The first Show looks up the
 * current activity, gets the plugin instance and gives it that activity as context, and each Show
 * then passes its message to that instance.
 */
using UnityEngine;

namespace UnityUtilities.Android
{
    public class AndroidNativeToast
    {
        private static AndroidJavaObject _androidNativeToast;
        private static AndroidJavaObject _activityContext = null;

        public static void Show(string message)
        {
            if (_androidNativeToast == null)
            {

                using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    _activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
                }

                // Returning here leaves the plugin unset, so the next Show repeats the lookup.
                if (_activityContext == null)
                {
                    Debugger.Error("Current activity not found.");
                    return;
                }

                try
                {

                    using (var toastClass = new AndroidJavaClass("com.unityutilites.AndroidNativeToast"))
                    {
                        _androidNativeToast = toastClass.CallStatic<AndroidJavaObject>("instance");
                        _androidNativeToast.Call("setContext", _activityContext);
                    }
                }
                catch (UnityException e)
                {
                    Debugger.Error(e.Message);
                }
            }

            if (_androidNativeToast != null)
            {
                // The show call is posted with runOnUiThread so that it runs on the activity's UI
                // thread, where Android UI work such as a toast is done, instead of on Unity's
                // thread.
                _activityContext.Call("runOnUiThread", new AndroidJavaRunnable(() => _androidNativeToast.Call("show", message)));
            }
        }
    }
}
