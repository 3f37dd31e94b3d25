/*
 * Reads the install referrer, package name and app version through a Java plugin on Android, and
 * opens store and mail links. Each getter first calls initContext, which creates and caches the
 * plugin once. A getter returns a fixed fallback string when the app is not on Android or when
 * setup fails.
 */
using UnityEngine;

namespace UnityUtilities.Android
{
    public class AndroidPackageManager
    {
        private static AndroidJavaObject _androidPackageManager;
        private static AndroidJavaObject _activityContext = null;

        public static string GetInstallReferrer()
        {
            if (initContext())
            {
                return _androidPackageManager.Call<string>("installReferrer");
            }
            return "Unknown";
        }

        public static string GetPackageName()
        {
            if (initContext())
            {
                return _androidPackageManager.Call<string>("packageName");
            }
            return "Unknown";
        }

        public static string GetAppVersion()
        {
            if (initContext())
            {
                return _androidPackageManager.Call<string>("appVersion");
            }

            return "1.0.0.0";

        }

        public static void RateUs()
        {
            Application.OpenURL("market://details?id=" + GetPackageName());
        }

        public static void ContactUs(string email, string subject, string body)
        {
            // The subject and body are escaped so the mailto link stays whole. EscapeURL encodes
            // spaces as '+', which mail clients show literally in mailto links; real '+'
            // characters are already %2B, so only spaces change to %20.
            Application.OpenURL(string.Format("mailto:{0}?subject={1}&body={2}", email, WWW.EscapeURL(subject, System.Text.Encoding.UTF8).Replace("+", "%20"), WWW.EscapeURL(body, System.Text.Encoding.UTF8).Replace("+", "%20")));
        }

        private static bool initContext()
        {
            // This is checked first, so the Android Java classes are never touched on other
            // platforms.
            if (Application.platform != RuntimePlatform.Android)
            {
                return false;
            }

            // The cached plugin is reused, so the activity lookup and setContext happen only on
            // the first successful call.
            if (_androidPackageManager != null)
            {
                return true;
            }

            using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                _activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
            }

            // A missing activity leaves the plugin unset, so the next call tries again.
            if (_activityContext == null)
            {
                Debugger.Error("Current activity not found.");
                return false;
            }

            try
            {
                using (var managerClass = new AndroidJavaClass("com.unityutilites.AndroidPackageManager"))
                {
                    _androidPackageManager = managerClass.CallStatic<AndroidJavaObject>("instance");
                    _androidPackageManager.Call("setContext", _activityContext);
                    // The AndroidJavaClass wrapper is disposed on return, while the plugin
                    // instance it produced stays cached.
                    return true;
                }
            }
            catch (UnityException e)
            {
                Debugger.Error(e.Message);
                return false;
            }

        }

    }
}
