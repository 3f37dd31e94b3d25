using UnityEngine;
using UnityUtilities.Android;

namespace UnityUtilities
{
    public class PackageManager
    {
        /// <summary>
        /// The install referrer on Android; elsewhere there is none.
        /// </summary>
        public static string GetInstallReferrer()
        {
            return Application.platform == RuntimePlatform.Android ? AndroidPackageManager.GetInstallReferrer() : string.Empty;
        }
    }
}
