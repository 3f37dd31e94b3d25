/*
 * Sends messages to Unity's console, Debug as an ordinary log entry and Error as an error.
 */
namespace UnityUtilities
{
    public static class Debugger
    {
        public static void Debug(object message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void Error(object message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
