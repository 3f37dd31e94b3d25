/*
 * A settings class that declares no members.
 */
namespace UnityUtilities.Models
{
    public class AnalyticsSettings
    {
    }
}
