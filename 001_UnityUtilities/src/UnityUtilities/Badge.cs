/*
 * Platform-neutral badge calls that pass each argument unchanged to AndroidBadge, so its rules
 * apply: only the first StartService is passed on, and ShowNumber or RemoveNumber do nothing
 * before it.
 */
using UnityUtilities.Android;

namespace UnityUtilities
{
    /// <summary>
    /// App icon badge service.
    /// </summary>
    public class Badge
    {

        public static void StartService(int interval)
        {
            AndroidBadge.StartService(interval);
        }

        public static void StartService(int hour, int minute, int second)
        {
            AndroidBadge.StartService(hour, minute, second);
        }

        public static void ShowNumber(int number)
        {
            AndroidBadge.ShowNumber(number);
        }

        public static void RemoveNumber()
        {
            AndroidBadge.RemoveNumber();
        }
    }
}
