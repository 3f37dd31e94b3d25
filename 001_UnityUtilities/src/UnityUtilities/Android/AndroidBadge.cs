/*
 * Drives an app icon badge through a Java plugin class on Android. Either StartService overload
 * fetches the current Unity activity, stores the plugin class and calls its startService with an
 * interval or an "HH:mm:ss" time. ShowNumber and RemoveNumber then call the stored class and do
 * nothing until it is set.
 */
using UnityEngine;

namespace UnityUtilities.Android
{
    public class AndroidBadge
    {
        private static AndroidJavaObject _androidBadgeMainClass;
        private static AndroidJavaObject _activityContext = null;

        public static void StartService(int interval)
        {

            // Once the plugin class is stored, later StartService calls from either overload are
            // not passed on to the plugin.
            if (_androidBadgeMainClass == null)
            {

                using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    _activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
                }

                // Without a current activity the plugin class stays unset, so a later StartService
                // call tries again.
                if (_activityContext == null)
                {
                    Debugger.Error("Current activity not found.");
                    return;
                }

                try
                {
                    _androidBadgeMainClass = new AndroidJavaClass("com.unityutilites.badge.Main");
                    _androidBadgeMainClass.CallStatic("startService", _activityContext, interval);
                }
                catch (System.Exception e)
                {
                    Debugger.Error(e.Message);
                }
            }
        }

        public static void StartService(int hour, int minute, int second)
        {
            // Only the upper bounds are checked. Each value is formatted with two digits, so (9,
            // 5, 0) is sent as "09:05:00".
            if (hour > 23)
            {
                throw new System.ArgumentOutOfRangeException("hour");
            }
            if (minute > 59)
            {
                throw new System.ArgumentOutOfRangeException("minute");
            }
            if (second > 59)
            {
                throw new System.ArgumentOutOfRangeException("second");
            }

            if (_androidBadgeMainClass == null)
            {

                using (var actClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    _activityContext = actClass.GetStatic<AndroidJavaObject>("currentActivity");
                }

                if (_activityContext == null)
                {
                    Debugger.Error("Current activity not found.");
                    return;
                }

                try
                {
                    _androidBadgeMainClass = new AndroidJavaClass("com.unityutilites.badge.Main");
                    _androidBadgeMainClass.CallStatic("startService", _activityContext, string.Format("{0:00}:{1:00}:{2:00}", hour, minute, second));
                }
                catch (System.Exception e)
                {
                    Debugger.Error(e.Message);
                }
            }
        }

        public static void ShowNumber(int number)
        {
            if (_androidBadgeMainClass == null)
            {
                // Until StartService has stored the plugin class, the number is not sent.
                return;
            }
            _androidBadgeMainClass.CallStatic("showNumber", number);
        }

        public static void RemoveNumber()
        {
            if (_androidBadgeMainClass == null)
            {
                return;
            }
            _androidBadgeMainClass.CallStatic("removeNumber");
        }

    }
}
