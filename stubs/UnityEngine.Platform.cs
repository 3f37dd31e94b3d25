// Stands in for Unity's platform services and assets: Application, Debug, PlayerPrefs, Resources, WWW, audio, Screen, SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's platform, storage, asset, web and audio services with fixed values, console
    /// output and files on disk, so the game runs as a plain .NET process.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum DeviceType { Unknown, Handheld, Console, Desktop }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Application
    {
        static string data;
        public static string persistentDataPath
        {
            get
            {
                // Unlike Unity's per-platform folder, the path comes from
                // UNITY_PERSISTENT_DATA_PATH or a PersistentData folder under the working
                // directory, and the folder is created on first read.
                if (data == null) Directory.CreateDirectory(data = Path.GetFullPath(Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH") ?? "PersistentData"));
                return data;
            }
        }
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage =>
            Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_SYSTEM_LANGUAGE"), true, out SystemLanguage l) ? l : SystemLanguage.English;
        /// <summary>
        /// Always reports a local network, where Unity reports the device's real state.
        /// </summary>
        public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string version => "1.0";
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url) => Console.Out.WriteLine("OpenURL " + url);
        public static void Quit() => PlayerLoop.QuitRequested = true;
    }

    public static class Screen
    {
        /// <summary>
        /// These sizes are fixed at 1920 by 1080, where Unity reports the real display.
        /// </summary>
        public static Resolution currentResolution => new Resolution { width = 1920, height = 1080 };
        public static int width => 1920;
        public static int height => 1080;
    }

    public static class SystemInfo
    {
        public static string deviceModel => "PC";
        public static DeviceType deviceType => DeviceType.Desktop;
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    // A real key/value store, saved as XML in Application.persistentDataPath.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> store;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.xml");
        static Dictionary<string, string> S => store ??= File.Exists(FilePath)
            ? XDocument.Load(FilePath).Root.Elements("pref").ToDictionary(e => (string)e.Attribute("key"), e => e.Value)
            : new Dictionary<string, string>();
        public static bool HasKey(string key) => S.ContainsKey(key);
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => S.TryGetValue(key, out var v) ? v : defaultValue;
        /// <summary>
        /// SetString and DeleteKey each rewrite the whole XML file at once, whereas Unity writes to
        /// disk on Save or at quit.
        /// </summary>
        public static void SetString(string key, string value) { S[key] = value; Save(); }
        public static void DeleteKey(string key) { S.Remove(key); Save(); }
        public static void Save() =>
            new XDocument(new XElement("prefs", S.Select(p => new XElement("pref", new XAttribute("key", p.Key), p.Value)))).Save(FilePath);
    }

    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; } = Array.Empty<byte>();
        public string text => new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true).ReadToEnd();
    }
    public class Sprite : Object { }
    public class Material : Object { }
    public class Font : Object { }
    public class Texture : Object { }
    public class Texture2D : Texture
    {
        Texture2D() { }
        public Texture2D(int width, int height) { }
    }
    public class AudioClip : Object { }

    // TextAssets come from Resources/ beside the program (any extension); other assets are blank placeholders.
    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> cache = new Dictionary<(Type, string), Object>();
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type systemTypeInstance)
        {
            var key = (systemTypeInstance, path);
            if (cache.TryGetValue(key, out var o) && o != null) return o;
            if (systemTypeInstance == typeof(TextAsset))
            {
                var dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
                var file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").OrderBy(f => f).FirstOrDefault() : null;
                if (file == null) return null;
                o = new TextAsset { name = Path.GetFileName(path), bytes = File.ReadAllBytes(file) };
            }
            else if (systemTypeInstance == typeof(GameObject)) o = new GameObject(path.Split('/').Last(), true);
            else if (systemTypeInstance.IsAbstract || !typeof(Object).IsAssignableFrom(systemTypeInstance)) return null;
            else { o = (Object)Activator.CreateInstance(systemTypeInstance, true); o.name = path; }
            return cache[key] = o;
        }
    }

    // Real HTTP over HttpClient; UNITY_HOST_MAP (host=addr:port,...) sends a named host to a local address, others fail as offline.
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly System.Threading.Tasks.Task task;
        byte[] body;
        public string error { get; private set; }
        public string text => body == null ? "" : Encoding.UTF8.GetString(body);
        /// <summary>
        /// Blocks the caller until the request ends and then returns false, where Unity's WWW never
        /// blocks and keeps waiting until it is done.
        /// </summary>
        public override bool keepWaiting { get { task.Wait(); return false; } }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            task = Send(url, postData, headers);
        }

        async System.Threading.Tasks.Task Send(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var uri = new UriBuilder(url);
                var map = (Environment.GetEnvironmentVariable("UNITY_HOST_MAP") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)
                    .Select(p => p.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => p[1].Trim(), StringComparer.OrdinalIgnoreCase);
                if (!map.TryGetValue(uri.Host, out var to)) { error = "Cannot resolve destination host"; return; }
                var hp = to.Split(':');
                uri.Host = hp[0];
                if (hp.Length > 1) uri.Port = int.Parse(hp[1]);
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri.Uri);
                req.Headers.Host = new Uri(url).Authority;
                if (postData != null) req.Content = new ByteArrayContent(postData);
                foreach (var h in headers ?? new Dictionary<string, string>())
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value)) req.Content?.Headers.TryAddWithoutValidation(h.Key, h.Value);
                var res = await client.SendAsync(req).ConfigureAwait(false);
                body = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!res.IsSuccessStatusCode) error = (int)res.StatusCode + " " + res.ReasonPhrase;
            }
            catch (Exception e) { error = e.GetBaseException().Message; }
        }

        /// <summary>
        /// Leaves the texture untouched, unlike Unity, which loads the downloaded image into it.
        /// </summary>
        public void LoadImageIntoTexture(Texture2D tex) { }
        public void Dispose() { }
        public static string EscapeURL(string s, Encoding e) =>
            string.Concat(e.GetBytes(s).Select(b => char.IsAsciiLetterOrDigit((char)b) || "-_.".IndexOf((char)b) >= 0 ? ((char)b).ToString() : b == ' ' ? "+" : "%" + b.ToString("x2")));
    }

    public class Camera : Behaviour { }
    public class Animator : Behaviour
    {
        public void SetBool(string name, bool value) { }
    }

    // Plays nothing: a clip counts as playing from Play until Stop.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// isPlaying stays true until Stop, whereas Unity clears it when the clip ends; PlayOneShot
        /// plays nothing here.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() => isPlaying = false;
    }
}
