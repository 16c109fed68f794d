// The host: starts the game as Unity would on Android (build index 0), then reads one command a
// line; the game advances only in the frames that the commands run.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives the game from standard input. Main splits each line into words, Run picks a Play action
/// by the first word, and that action finds its object by path, acts on it and then steps the
/// engine by whole frames. Time moves only inside Play. An exception from any command is printed as
/// a line starting with "? ", and the loop goes on with the next line. The word quit or the end of
/// input stops the engine through Engine.Quit.
/// </summary>
static class Program
{
    static void Main()
    {
        Play.Start();
        string line;
        // Group 1 holds a quoted word without its quotes. An unquoted run keeps any quotes inside
        // it, so a"b stays as written, and "" gives an empty word.
        while ((line = Console.ReadLine()) != null)
        {
            // A path with spaces goes in double quotes: show "Main Camera".
            string[] w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
            // Blank lines and lines whose first word starts with # are skipped, so command scripts
            // can carry comments.
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            if (w[0] == "quit") break;
            // A missing word, such as w[1] on a one-word line, throws IndexOutOfRangeException
            // here. It is reported like any other failure rather than ending the loop.
            try { Run(w); }
            catch (Exception e) { Console.WriteLine("? " + e.Message); }
        }
        // Reached both on quit and at the end of input.
        Engine.Quit();
    }

    static void Run(string[] w)
    {
        switch (w[0])
        {
            // Without a step, the wait is cut into 1/30 s frames.
            case "wait": Play.Wait(Number(w[1]), w.Length > 2 ? Number(w[2]) : Play.Frame); break;
            case "tap": Play.Tap(Number(w[1]), Number(w[2])); break;
            // Key names match KeyCode members in any case, so key space and key Space both work.
            case "key": Play.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1], true)); break;
            // Every word after the method is joined with single spaces into one argument. For
            // example, the words hello and world arrive as "hello world".
            case "send": Play.Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
            case "set": Play.Set(w[1], w[2]); break;
            case "drag": Play.Drag(w[1], w[2]); break;
            case "show": Console.WriteLine(Play.Show(w[1])); break;
            case "prefs":
                foreach (var p in PlayerPrefs.All) Console.WriteLine(p.Key + "=" + PlayerPrefs.Format(p.Value));
                break;
            default: Console.WriteLine("? commands: wait, tap, key, send, set, drag, show, prefs, quit"); break;
        }
    }

    /// <summary>
    /// The invariant culture keeps the decimal point a dot whatever the machine's locale, so 0.5 is
    /// never read as 5.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}

// What the player does, for the command loop and the tests alike.
static class Play
{
    internal const float Frame = 1f / 30f;

    internal static void Start()
    {
        // Set before the first scene is built, so scripts that check the platform already see
        // Android.
        Application.platform = RuntimePlatform.Android;
        // Register returns at once on later calls, so Start can run again without adding scenes or
        // resources twice.
        Scenes.Register();
        Engine.LoadScene(0);
    }

    internal static void Wait(float seconds, float step = Frame)
    {
        // A zero or negative step would never shrink left, so it falls back to one frame.
        if (step <= 0) step = Frame;
        // The 1e-5 margin absorbs float rounding: wait 0.1 runs three 1/30 s steps and stops
        // rather than taking a fourth step a few millionths long. A remainder shorter than a step
        // runs as one shorter step, so wait 0.05 runs 1/30 and then about 0.0167.
        for (float left = seconds; left > 1e-5f; left -= step)
            Engine.Step(Math.Min(step, left));
    }

    // The mouse goes down at a world point for one frame.
    internal static void Tap(float x, float y)
    {
        // Needs a camera the engine reports as main; both scenes build one tagged MainCamera.
        Input.mousePosition = UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
        Input.Hold(KeyCode.Mouse0);
        Engine.Step(Frame);
    }

    internal static void Key(KeyCode key)
    {
        Input.Hold(key);
        Engine.Step(Frame);
    }

    // Active objects by GameObject.Find; inactive ones by their path from a root.
    internal static GameObject Find(string path)
    {
        GameObject go = GameObject.Find(path);
        if (go != null) return go;
        // Only the root name is split off. "/Canvas/Food/Content" gives Canvas and Food/Content,
        // and Transform.Find walks the rest even through inactive objects.
        string[] parts = path.TrimStart('/').Split(new[] { '/' }, 2);
        // Several roots may share a name; the first one that has the descendant wins.
        foreach (GameObject root in Engine.roots.Where(r => r.name == parts[0]))
        {
            Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
            if (t != null) return t.gameObject;
        }
        throw new ArgumentException("no object at " + path);
    }

    // A UI control's click: METHOD on the behaviours of the object, with its argument converted.
    internal static void Send(string path, string method, string arg)
    {
        GameObject go = Find(path);
        // An inactive object is refused, as a hidden control could not be clicked.
        if (!go.activeInHierarchy) throw new ArgumentException(path + " is not active");
        bool found = false;
        // Every behaviour on the object that has the method is called, not only the first. A name
        // with overloads makes GetMethod throw AmbiguousMatchException, which Main prints.
        foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
        {
            MethodInfo m = mb.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) continue;
            found = true;
            ParameterInfo[] ps = m.GetParameters();
            // Only the first parameter gets a value; a method without parameters ignores any
            // argument given.
            object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
            // The method's own exception goes to the engine's log, labelled Type.method, and the
            // frame is still stepped.
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Engine.LogException(e.InnerException, mb.GetType().Name + "." + method); }
        }
        // Thrown before stepping, so a mistyped method costs no game time.
        if (!found) throw new ArgumentException("no " + method + " on " + path);
        Engine.Step(Frame);
    }

    static object Convert(string arg, Type type)
    {
        // A component parameter takes a path and receives that object's component of the
        // parameter's type.
        if (typeof(Component).IsAssignableFrom(type)) return Find(arg).GetComponent(type);
        if (type == typeof(GameObject)) return Find(arg);
        // Enum names are matched with case here, unlike the key command.
        if (type.IsEnum) return Enum.Parse(type, arg);
        // Everything else goes through Convert.ChangeType with the invariant culture, so "3" fills
        // an int and "0.5" a float.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    // Moves a Slider or switches a Toggle as a player's drag or tap would.
    internal static void Set(string path, string value)
    {
        GameObject go = Find(path);
        // A Slider wins when both are present; otherwise the object needs a Toggle. Only 1, on, or
        // true in any case switches a Toggle on, and every other word switches it off.
        if (go.GetComponent<Slider>() is Slider slider) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else go.GetComponent<Toggle>().isOn = value == "1" || value.Equals("true", StringComparison.OrdinalIgnoreCase) || value == "on";
        Engine.Step(Frame);
    }

    // Drags the item in the cell at FROM onto TO through the item's and the cell's handlers.
    internal static void Drag(string from, string to)
    {
        GameObject source = Find(from), target = Find(to);
        // The item may sit on the cell itself or, as Scenes.Cell builds it, on a child of the
        // cell.
        DragAndDropItem item = source.GetComponent<DragAndDropItem>() ?? source.GetComponentInChildren<DragAndDropItem>();
        if (item == null) throw new ArgumentException("no item at " + from);
        var data = new PointerEventData { position = target.transform.position };
        // Each handler is guarded alone. A throwing OnDrop still lets OnEndDrag run and clear
        // DragAndDropItem's static drag state.
        Guard(() => item.OnBeginDrag(data));
        Guard(() => item.OnDrag(data));
        // Every drop handler on the target hears the drop while draggedItem is still set.
        foreach (IDropHandler cell in target.GetComponents<IDropHandler>()) Guard(() => cell.OnDrop(data));
        Guard(() => item.OnEndDrag(data));
        Engine.Step(Frame);
        Engine.Step(Frame);
    }

    static void Guard(Action action)
    {
        try { action(); }
        catch (Exception e) { Engine.LogException(e, "drag"); }
    }

    internal static string Show(string path)
    {
        GameObject go = Find(path);
        // activeSelf is the object's own flag, so a child of a hidden parent can still read
        // active=True. Children appear in sibling order.
        string line = path + " active=" + go.activeSelf + " children=[" + string.Join(", ", go.transform.Cast<Transform>().Select(c => c.name)) + "]";
        // Newlines are escaped so each show prints exactly one line.
        if (go.GetComponent<Text>() is Text text) line += " text=" + text.text.Replace("\n", "\\n");
        if (go.GetComponent<TextMesh>() is TextMesh mesh) line += " text=" + mesh.text.Replace("\n", "\\n");
        // Fill shows at most four decimals, such as 0.5 or 0.3333. The word hidden marks a
        // disabled component, not an inactive object.
        if (go.GetComponent<Image>() is Image image) line += " fill=" + image.fillAmount.ToString("0.####", CultureInfo.InvariantCulture) + " color=" + image.color + (image.enabled ? "" : " hidden");
        if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite) line += " color=" + sprite.color + (sprite.sprite == null ? "" : " sprite=" + sprite.sprite.name) + (sprite.enabled ? "" : " hidden");
        line += " pos=" + go.transform.localPosition;
        AudioSource[] sounds = go.GetComponents<AudioSource>();
        // playing lists the clips of sources now playing, noting any that are muted. oneshot names
        // the last one-shot clip a source played.
        if (sounds.Length > 0)
            line += " playing=[" + string.Join(", ", sounds.Where(a => a.isPlaying).Select(a => a.clip.name + (a.mute ? " (muted)" : ""))) + "]"
                + string.Concat(sounds.Where(a => a.lastOneShot != null).Select(a => " oneshot=" + a.lastOneShot.name));
        // Animator bools are sorted by name, so the output order does not depend on when they were
        // set.
        if (go.GetComponent<Animator>() is Animator animator)
            line += string.Concat(animator.bools.OrderBy(b => b.Key).Select(b => " " + b.Key + "=" + b.Value));
        return line;
    }
}
