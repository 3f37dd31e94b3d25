/*
 * Exposes a fixed Audience Network SDK build string as a static property.
 */
namespace AudienceNetwork
{
	public class SdkVersion
	{
		public static string Build { get { return "4.22.0"; } }
	}
}
