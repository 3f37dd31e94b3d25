// The start: plays the Unity player's part (first scene, frames, one typed user action per line on stdin).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Runs the Game assembly without a player: its singleton components go on one object, then
/// commands from standard input are executed, with frames run after the ones that change state.
/// </summary>
public static class Program
{
    // Frames run after each command: half a second at 60 frames/s, so tweens and scene loads settle.
    const int Settle = 30;
    /// <summary>
    /// Type names looked up in the Game assembly; a name that is not found is reported and skipped,
    /// so the others still start.
    /// </summary>
    static readonly string[] Singletons = { "MainController", "VungleMainManager", "AudioManager", "MusicManager", "AeTracker", "TrackingChipBe", "Http",
        "Language.LanguageService", "GoogleAnalyticsManager", "AppsFlyerManager", "FacebookNativeAdManager", "FacebookInterstitialAd" };

    public static int Main(string[] args)
    {
        var game = Assembly.Load("Game");
        var main = new GameObject("Main");
        foreach (var n in Singletons)
        {
            var t = game.GetType(n);
            if (t == null) Console.Error.WriteLine("Player: no type " + n);
            else Try(() => main.AddComponent(t));
        }
        // Twice the settle time, 60 frames or one second, before the first command, so start-up
        // work has frames to run.
        Run(Settle * 2);
        string line;
        // QuitRequested is checked before each read, so a quit raised during frames ends the loop.
        while (!PlayerLoop.QuitRequested && (line = Console.In.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are input comments and are not echoed.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            // Echoes each command so the output can be matched to the input that produced it.
            Console.Out.WriteLine("> " + line);
            // Splits off only the first word; for "call Main/Panel Show 3" that gives "call" and
            // "Main/Panel Show 3".
            var w = line.Split(' ', 2);
            if (w[0] == "quit") break;
            // Try prints the exception and carries on, so one bad command does not end the
            // session.
            Try(() => Command(w[0], w.Length > 1 ? w[1].Trim() : ""));
            // Only state-changing commands get frames here; wait runs its own, and show and tree
            // only print.
            if (w[0] is "call" or "tap" or "set" or "back") Run(Settle);
        }
        // Reached on end of input, quit or a quit request: the game gets a pause with true and
        // then the quit message, in that order.
        PlayerLoop.Broadcast("OnApplicationPause", true);
        PlayerLoop.Broadcast("OnApplicationQuit");
        return 0;
    }

    static void Command(string cmd, string rest)
    {
        var a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (cmd)
        {
            // The words after the method name are joined back into one argument, or null when
            // there are none.
            case "call": Call(Go(a[0]), a[1], a.Length > 2 ? string.Join(" ", a.Skip(2)) : null); break;
            case "tap": Tap(Go(a[0])); break;
            case "set": Set(Go(a[0]), a[1], string.Join(" ", a.Skip(2))); break;
            case "back": PlayerLoop.KeyDown(KeyCode.Escape); break;
            // Seconds to frames at 60 per second, so "wait 0.5" runs 30 frames; the invariant
            // culture makes the dot the decimal point.
            case "wait": Run((int)Math.Round(double.Parse(a[0], System.Globalization.CultureInfo.InvariantCulture) * 60)); break;
            // With no path, show and tree start from every root object.
            case "show": foreach (var g in Under(rest)) Show(g.transform, Name(g.transform)); break;
            case "tree": foreach (var g in Under(rest)) Tree(g.transform, 0); break;
            default: Console.Error.WriteLine("Player: unknown command " + cmd); break;
        }
    }

    static void Run(int frames)
    {
        // Stops early if the game asked to quit during a frame.
        for (int i = 0; i < frames && !PlayerLoop.QuitRequested; i++) PlayerLoop.RunFrame();
    }

    static void Try(Action a)
    {
        // Reflection wraps exceptions from invoked methods in TargetInvocationException, so the
        // inner one is printed, as it carries the game's own error.
        try { a(); }
        catch (Exception e) { Console.Error.WriteLine(e is TargetInvocationException t ? t.InnerException : e); }
    }

    // A name shared by earlier siblings gets "#n" (n = how many came before), in paths typed and printed.
    static GameObject Go(string path)
    {
        // Starts at null, which Kids treats as the scene roots.
        Transform t = null;
        foreach (var seg in path.Split('/'))
        {
            var ni = seg.Split('#');
            // Siblings with the segment's name, in order; "#n" picks the one at index n, so
            // "Canvas/Button#1" is the second Button under the first root named Canvas.
            var same = Kids(t).Where(k => k.name == ni[0]).ToList();
            int i = ni.Length > 1 ? int.Parse(ni[1]) : 0;
            // An index past the matches throws; "#" followed by something that is not a number
            // throws from int.Parse.
            t = i < same.Count ? same[i] : throw new ArgumentException("no object " + path);
        }
        return t.gameObject;
    }

    static Transform[] Kids(Transform t) => t == null ? PlayerLoop.Roots.Select(g => g.transform).ToArray() : t.Cast<Transform>().ToArray();

    static string Seg(Transform t)
    {
        // Counts same-named siblings before t, so Seg is Go's inverse: the third child named Card
        // prints as "Card#2".
        var before = Kids(t.parent).TakeWhile(k => k != t).Count(k => k.name == t.name);
        return before == 0 ? t.name : t.name + "#" + before;
    }

    static GameObject[] Under(string path) => path.Length > 0 ? new[] { Go(path) } : PlayerLoop.Roots.ToArray();

    /// <summary>
    /// The full path from the root, written so that it can be typed back into Go.
    /// </summary>
    static string Name(Transform t) => t.parent == null ? Seg(t) : Name(t.parent) + "/" + Seg(t);

    // A GameObject parameter gets the object itself; other parameters are parsed from arg.
    static void Call(GameObject go, string method, string arg)
    {
        // Components are tried in GetComponents order; the first public instance method with that
        // name and at most one parameter is the one invoked.
        foreach (var c in go.GetComponents<Component>())
        {
            var m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
            if (m == null) continue;
            var p = m.GetParameters();
            // With no parameter, arg is ignored; a GameObject parameter receives go itself rather
            // than a parsed value.
            m.Invoke(c, p.Length == 0 ? null : new[] { p[0].ParameterType == typeof(GameObject) ? go : Parse(arg, p[0].ParameterType) });
            return;
        }
        throw new ArgumentException("no public method " + method + " on " + Name(go.transform));
    }

    /// <summary>
    /// Enums parse by name, ignoring case; other types go through Convert.ChangeType with the
    /// invariant culture, so "true", "3" or "0.5" serve bool, int or float.
    /// </summary>
    static object Parse(string v, Type t) => t.IsEnum ? Enum.Parse(t, v, true) : Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);

    // Pointer down, three frames held, then up and click, each sent where the event system would: the nearest handler upwards.
    static void Tap(GameObject go)
    {
        var e = new PointerEventData();
        Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
        // Frames between down and up, so handlers that react while the pointer is held get to run.
        Run(3);
        Send<IPointerUpHandler>(go, h => h.OnPointerUp(e));
        Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
    }

    static void Send<T>(GameObject go, Action<T> act)
    {
        // Walks from go up through its parents; the first level with an active, enabled handler
        // gets the event on every such component, and the walk stops there.
        for (var t = go.transform; t != null; t = t.parent)
        {
            var hs = t.GetComponents<T>().Where(h => ((Behaviour)(object)h).isActiveAndEnabled).ToArray();
            if (hs.Length == 0) continue;
            // Each handler runs inside Try, so one that throws does not stop the others.
            foreach (var h in hs) Try(() => act(h));
            return;
        }
    }

    static void Set(GameObject go, string member, string value)
    {
        // member is "Component.member"; the component is matched by its short type name, and
        // everything after the first dot is the member name.
        var cm = member.Split('.', 2);
        var c = go.GetComponents<Component>().FirstOrDefault(x => x.GetType().Name == cm[0]) ?? throw new ArgumentException("no component " + cm[0]);
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
        // Fields are tried before properties, and non-public ones are reachable too.
        var f = c.GetType().GetField(cm[1], all);
        if (f != null) f.SetValue(c, Parse(value, f.FieldType));
        else
        {
            var p = c.GetType().GetProperty(cm[1], all) ?? throw new ArgumentException("no member " + member);
            p.SetValue(c, Parse(value, p.PropertyType));
        }
    }

    // Only what is on screen: active objects' enabled Texts with text and Images with a sprite.
    static void Show(Transform t, string path)
    {
        // An inactive object hides its whole subtree, so the walk stops here.
        if (!t.gameObject.activeInHierarchy) return;
        // Newlines are printed as \n so that each entry stays on one output line.
        foreach (var x in t.GetComponents<Text>()) if (x.enabled && !string.IsNullOrEmpty(x.text)) Console.Out.WriteLine(path + ": " + x.text.Replace("\n", "\\n"));
        foreach (var x in t.GetComponents<Image>()) if (x.enabled && x.sprite != null) Console.Out.WriteLine(path + ": " + x.sprite.name);
        foreach (Transform k in t) Show(k, path + "/" + Seg(k));
    }

    static void Tree(Transform t, int depth)
    {
        var cs = t.GetComponents<Component>().Where(c => !(c is Transform)).Select(c => c.GetType().Name);
        // Two spaces per level of depth; [inactive] marks objects inactive themselves, not ones
        // hidden only by a parent.
        Console.Out.WriteLine(new string(' ', depth * 2) + Seg(t) + (t.gameObject.activeSelf ? "" : " [inactive]") + " (" + string.Join(", ", cs) + ")");
        foreach (Transform k in t) Tree(k, depth + 1);
    }
}
