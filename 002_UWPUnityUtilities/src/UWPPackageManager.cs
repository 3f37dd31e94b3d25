namespace UWPUnityUtilities
{
    /// <summary>
    /// UWPPackageManager test class. Simulate the behavior of the UWP package but doing nothing or some simple actions
    /// </summary>
    public class UWPPackageManager
    {
        /// <summary>
        /// Writes a console line only and opens no store rating prompt.
        /// </summary>
        public static void RateUs()
        {
            System.Console.WriteLine("Fake RateUs()");
        }

        /// <summary>
        /// The email, subject and body are ignored here; only a console line is written and no
        /// message opens.
        /// </summary>
        public static void ContactUs(string email, string subject, string body)
        {
            System.Console.WriteLine("Fake ContactUs()");
        }
    }
}
