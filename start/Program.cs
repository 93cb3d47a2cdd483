// The start: builds the boot scene and runs the engine loop at about 60 frames a second. The console
// stands in for screen, mouse and keys: it prints the boot screen, the debug menu, the page and the
// modals with their texts and buttons when they change, and reads one command a line (see Help).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Program
{
    const string Help = "commands: click NAME|TEXT, call [Type[#N].]Method [args], press OBJECT, key KEY, type FIELD TEXT, wait N, show, quit";

    public static void Main(string[] args)
    {
        var lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) lines.Add(line);
            lines.Add("quit");
        }) { IsBackground = true }.Start();

        BootScene.Build();
        Console.WriteLine(Help);
        var clock = Stopwatch.StartNew();
        var shown = "";
        int waitUntil = 1; // a player acts once the first frame has run (its Starts load the save)
        double due = 0;
        while (!Application.QuitRequested)
        {
            if (EngineLoop.FrameCount >= waitUntil && lines.TryTake(out var cmd))
            {
                var w = Run(cmd, ref shown);
                if (w < 0) break;
                waitUntil = EngineLoop.FrameCount + w;
            }
            EngineLoop.Step();
            if (EngineLoop.FrameCount % 10 == 0)
            {
                var screen = Describe();
                if (screen != shown) Console.Write(shown = screen);
            }
            // Each frame takes 1/Application.targetFrameRate s (--fps), 1/60 when unset.
            var ahead = (long)((due += 1000 / FrameRate) - clock.ElapsedMilliseconds);
            if (ahead > 0) Thread.Sleep((int)ahead);
        }
        EngineLoop.Quit();
    }

    static double FrameRate => Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;

    /// <summary>
    /// Runs one command; gives the frames to wait before the next one, -1 to quit.
    /// </summary>
    static int Run(string line, ref string shown)
    {
        var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return 0;
        var arg = words.Length > 1 ? words[1].Trim() : "";
        try
        {
            switch (words[0])
            {
                case "quit": return -1;
                case "wait": return int.Parse(arg);
                case "show": Console.Write(shown = Describe()); return 0;
                case "click": Click(arg); return 1;
                case "call": Call(arg); return 1;
                case "press": Press(arg); return 1;
                case "key": Input.Click((KeyCode)Enum.Parse(typeof(KeyCode), arg, true)); return 1;
                case "type":
                    var p = arg.Split(' ', 2);
                    TypeInto(p[0], p.Length > 1 ? p[1] : "");
                    return 1;
            }
            Console.WriteLine(Help);
        }
        catch (Exception e)
        {
            Console.WriteLine("! " + (e is TargetInvocationException t ? t.InnerException : e).Message);
        }
        return 0;
    }

    /// <summary>
    /// What is on screen, front first: open modals, the page, the debug menu, the boot screen.
    /// </summary>
    static List<(string title, GameObject root)> Screens()
    {
        var list = new List<(string, GameObject)>();
        if (Browser.HasInstance)
        {
            foreach (Transform m in Browser.Instance.PageTop) if (m.gameObject.activeInHierarchy) list.Insert(0, ("modal " + m.name, m.gameObject));
            var page = Browser.Instance.CurrentPage;
            if (page != null && page.activeInHierarchy) list.Add(("page " + page.name, page));
        }
        if (AppBrowser.HasInstance)
            foreach (Transform v in AppBrowser.Instance.ViewHolder.transform) if (v.gameObject.activeInHierarchy) list.Add(("view " + v.name, v.gameObject));
        if (DebugMenu.HasInstance && DebugMenu.Instance.gameObject.activeInHierarchy) list.Add(("debug menu", DebugMenu.Instance.gameObject));
        if (DebugHud.HasInstance && DebugHud.Instance.Panel.activeInHierarchy) list.Add(("debug hud", DebugHud.Instance.Panel));
        var boot = UnityEngine.Object.FindObjectOfType<InitializeScene>();
        if (boot != null) list.Add(("boot", boot.gameObject));
        return list;
    }

    public static string Describe()
    {
        var sb = new StringBuilder();
        var fps = CodeStage.AdvancedFPSCounter.AFPSCounter.Instance;
        if (fps != null && fps.OperationMode == CodeStage.AdvancedFPSCounter.OperationMode.Normal) sb.AppendLine($"== fps counter: {FrameRate:0} fps");
        foreach (var (title, root) in Screens())
        {
            sb.AppendLine("== " + title);
            foreach (var c in root.GetComponentsInChildren<Component>())
            {
                if (c is Button b) sb.AppendLine($"  [{b.name}] {LabelOf(b)}");
                else if (c is Toggle t) sb.AppendLine($"  [{t.name}] {(t.isOn ? "on" : "off")} {LabelOf(t)}");
                else if (c is InputField f) sb.AppendLine($"  <{f.name}> \"{f.text}\"");
                else if (c is TMP_InputField tf) sb.AppendLine($"  <{tf.name}> \"{tf.text}\"");
                else if (c is Slider s) sb.AppendLine($"  {s.name}: {s.value:0.00}");
                else if (TextOf(c) is string text && text != "" && c.GetComponentInParent<Selectable>() == null)
                    sb.AppendLine($"  {c.transform.parent?.name}/{c.name}: {text.Replace("\n", " | ")}");
            }
        }
        return sb.ToString();
    }

    static string TextOf(Component c) => c is Text t ? t.text : c is TMP_Text m ? m.text : null;

    static string LabelOf(Component c) =>
        c.GetComponentsInChildren<Component>().Select(TextOf).FirstOrDefault(s => !string.IsNullOrEmpty(s)) ?? "";

    static IEnumerable<T> OnScreen<T>() where T : Component =>
        Screens().SelectMany(s => s.root.GetComponentsInChildren<T>());

    /// <summary>
    /// Clicks the front button or toggle whose name or label is name.
    /// </summary>
    public static void Click(string name)
    {
        // A debug menu item (Item:N) is chosen by its name or its text.
        var item = OnScreen<Transform>().FirstOrDefault(t => t.name.StartsWith("Item:") && t.parent == DebugMenu.Instance.MenuPanel.transform &&
            (t.name == name || LabelOf(t).Equals(name, StringComparison.OrdinalIgnoreCase)));
        if (item != null)
        {
            DebugMenu.Instance.OnItemClick(item.gameObject);
            return;
        }
        var target = OnScreen<Selectable>().FirstOrDefault(s => (s is Button || s is Toggle) &&
            (s.name.Equals(name, StringComparison.OrdinalIgnoreCase) || LabelOf(s).Equals(name, StringComparison.OrdinalIgnoreCase)))
            ?? throw new ArgumentException("no button " + name);
        if (target is Button b) b.OnPointerClick(null);
        else ((Toggle)target).OnPointerClick(null);
    }

    /// <summary>
    /// Calls a public method of an active component, as a prefab's button would; arguments are
    /// numbers, bools, strings or names of active objects.
    /// </summary>
    public static void Call(string text)
    {
        var words = text.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var dot = words[0].LastIndexOf('.');
        var typeName = dot < 0 ? null : words[0].Substring(0, dot);
        var method = words[0].Substring(dot + 1);
        var args = words.Skip(1).ToArray();
        // Type#N picks the N-th (from 0) such component, e.g. one card of a list.
        var skip = typeName != null && typeName.Contains('#') ? int.Parse(typeName.Split('#')[1]) : 0;
        typeName = typeName?.Split('#')[0];
        foreach (var c in OnScreen<MonoBehaviour>().Concat(UnityEngine.Object.FindObjectsOfType<MonoBehaviour>()).Distinct())
        {
            if (typeName != null && c.GetType().Name != typeName) continue;
            var m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) continue;
            var ps = m.GetParameters();
            var values = args.Select((a, i) => Convert(c, a, ps[i].ParameterType)).ToArray();
            if (values.Contains(null) || skip-- > 0) continue;
            m.Invoke(c, values);
            return;
        }
        throw new ArgumentException("no active component with " + text);
    }

    /// <summary>
    /// An object argument is looked up in the component's own hierarchy, as a prefab's button passes
    /// an object of its prefab; null when it is not there.
    /// </summary>
    static object Convert(Component c, string a, System.Type t)
    {
        if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
        {
            var go = c.GetComponentsInChildren<Transform>().FirstOrDefault(x => x.name == a)?.gameObject;
            return go == null || t == typeof(GameObject) ? go : (object)go.GetComponent(t);
        }
        if (t.IsEnum) return Enum.Parse(t, a, true);
        return System.Convert.ChangeType(a, t, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Presses the mouse on the active scene object whose name, or the end of whose path, is name: a
    /// board tile as the board names it ("Level_1", or "Island1/Tiles/Level_1" where names repeat).
    /// </summary>
    public static void Press(string name)
    {
        var target = UnityEngine.Object.FindObjectsOfType<Transform>().FirstOrDefault(t => ("/" + PathOf(t)).EndsWith("/" + name))
            ?? throw new ArgumentException("no object " + name);
        Input.mousePosition = Camera.main.WorldToScreenPoint(target.position);
        Input.Click(KeyCode.Mouse0);
    }

    static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;

    public static void TypeInto(string field, string text)
    {
        var f = OnScreen<Selectable>().FirstOrDefault(s => s.name.Equals(field, StringComparison.OrdinalIgnoreCase) && (s is InputField || s is TMP_InputField))
            ?? throw new ArgumentException("no input field " + field);
        if (f is InputField i) i.text = text;
        else ((TMP_InputField)f).text = text;
    }
}
