/*
 * Holds one AnalyticsManager that Initialize creates with the given settings; Instance stays null
 * until Initialize has run.
 */
using UnityEngine;
using UnityUtilities.Models;

namespace UnityUtilities
{
    /// <summary>
    /// Analytics manager.
    /// </summary>
    public class AnalyticsManager
    {

        private static bool _initialized = false;
        private AnalyticsSettings _settings;

        private AnalyticsManager()
        {
        }

        public static AnalyticsManager Instance { get; private set; }

        public static void Initialize(AnalyticsSettings settings)
        {
            // Only the first call takes effect; later calls, even with different settings, return
            // without replacing Instance.
            if (_initialized)
            {
                return;
            }

            Instance = new AnalyticsManager
            {
                _settings = settings
            };
            _initialized = true;
            Debugger.Debug("AnalyticsManager initialized.");
        }

        public void StartSession()
        {
        }

        public void EndSession()
        {
        }
    }
}
