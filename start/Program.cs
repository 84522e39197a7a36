// The start: the host's part of the Unity player. It holds the scene table (scenes are not written as files),
// starts the player stand-in on build scene 0, runs the frame loop and takes typed commands between frames.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Hosting;
using UnityEngine.UI;

/// <summary>
/// Reads the scene table, turns each root's class names into component-type groups from the game's
/// assembly, and registers them with Player. It then boots build scene 0 and runs frames at about
/// 60 a second. A background thread moves console lines into a blocking queue, and between frames
/// at most one command is taken, and only once any earlier wait has run out. Commands find active
/// objects by name or path under Player.Roots and either drive them through Unity's event system or
/// set their components directly. The loop ends on quit, on end of input, or when
/// Player.QuitRequested is set.
/// </summary>
static class Program
{
    // build index order; each scene's root objects, by the game's class names ("A+B": one object carrying A and B; a stand-in's class by its full name)
    static readonly (string scene, string[] roots)[] Scenes =
    {
        ("IntroScene", new[] { "IntroScene", "GameUIManager+FSDontDestroyObject" }),
        ("PBP_Init", new[] { "InitScene", "PopupManager+FSDontDestroyObject" }),
        ("PBP_Start", new[] { "StartScene", "SplashScreen" }),
        ("PBP_Login", new[] { "LoginScene", "IntroController+LoginByID" }),
        ("PBP_Lobby", new[] { "LobbyScene", "LobbyController", "PageController+Crystal.SafeArea", "GGLobbyTopBar", "NoticeBoard", "Splash.SplashMainCanvas", "Splash.SplashGraphics" }),
    };

    /// <summary>
    /// Filled by the reader thread and drained by the frame loop. After CompleteAdding, IsCompleted
    /// turns true once the last queued line has been taken.
    /// </summary>
    static readonly BlockingCollection<string> Commands = new BlockingCollection<string>();

    static int Main()
    {
        // The game's assembly is found through a type known to live in it.
        var game = typeof(RALVEREL.Macro).Assembly;
        foreach (var (scene, roots) in Scenes)
        {
            var objects = new List<Type[]>();
            foreach (var root in roots)
            {
                var types = new List<Type>();
                foreach (var name in root.Split('+'))
                {
                    // Each name is tried as RALVEREL.name, then as written, then in Unity's engine
                    // assembly. For "PageController+Crystal.SafeArea", both parts are resolved
                    // separately, and the object gets every type that was found.
                    var type = game.GetType("RALVEREL." + name) ?? game.GetType(name) ?? typeof(MonoBehaviour).Assembly.GetType(name);
                    if (type == null)
                        Console.Error.WriteLine($"start: {scene}: {name} is not in the build yet");
                    else
                        types.Add(type);
                }
                // A root whose names all failed to resolve is left out of the scene rather than
                // added empty.
                if (types.Count > 0)
                    objects.Add(types.ToArray());
            }
            Player.AddScene(scene, objects.ToArray());
        }
        // As a background thread, a ReadLine that is still blocked does not keep the process alive
        // after Main returns.
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                Commands.Add(line);
            // Reached at end of input, so the frame loop can stop once the queue is empty.
            Commands.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        // Index 0 is the first entry of Scenes, IntroScene.
        Player.Boot(0);
        var clock = Stopwatch.StartNew();
        // No command is taken before this time in seconds. Starting at 0 lets the first command
        // run on the first frame.
        double waitUntil = 0;
        while (!Player.QuitRequested)
        {
            var frameStart = clock.Elapsed.TotalSeconds;
            // Frames keep running during a wait, so the game advances while commands are held
            // back.
            Player.Frame();
            if (clock.Elapsed.TotalSeconds >= waitUntil)
            {
                if (Commands.IsCompleted)
                    break;
                if (Commands.TryTake(out var command))
                {
                    // Run returns false only for quit.
                    if (!Run(command.Trim(), out var seconds))
                        break;
                    // For example, "wait 2.5" at 10.0 s sets this to 12.5. Every other command
                    // leaves seconds at 0, so the next line can be taken on the next frame.
                    waitUntil = clock.Elapsed.TotalSeconds + seconds;
                }
            }
            // Sleeps out the rest of a 1/60 s frame. A frame that took 0.005 s sleeps about 0.0117
            // s, and one that ran over 1/60 s does not sleep at all.
            var rest = 1.0 / 60 - (clock.Elapsed.TotalSeconds - frameStart);
            if (rest > 0)
                Thread.Sleep(TimeSpan.FromSeconds(rest));
        }
        return 0;
    }

    static bool Run(string command, out double seconds)
    {
        seconds = 0;
        // Splits into the verb and everything after the first space. A blank line yields no parts
        // and is ignored.
        var parts = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return true;
        var arg = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "quit":
                return false;
            case "wait":
                // Text that does not parse leaves seconds at 0, so nothing waits. The invariant
                // culture makes "0.5" read the same on any machine.
                double.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds);
                break;
            case "screen":
                var text = new StringBuilder();
                foreach (var root in Player.Roots)
                    Print(root.transform, 0, text);
                Console.Write(text.ToString());
                // Marks the end of the printed tree.
                Console.WriteLine("--");
                break;
            case "click":
                Act(arg, go =>
                {
                    // Down, up, then click, in the order a real tap raises them.
                    var data = new PointerEventData(EventSystem.current);
                    ExecuteEvents.Execute(go, data, ExecuteEvents.pointerDownHandler);
                    ExecuteEvents.Execute(go, data, ExecuteEvents.pointerUpHandler);
                    ExecuteEvents.Execute(go, data, ExecuteEvents.pointerClickHandler);
                });
                break;
            case "toggle":
                Act(arg, go =>
                {
                    if (go.TryGetComponent<Toggle>(out var toggle)) toggle.isOn = !toggle.isOn;
                    else Console.WriteLine($"start: {go.name} has no Toggle");
                });
                break;
            case "type":
                // Only the first space separates the target from the text, so the text may contain
                // spaces. With no text, the field is set to an empty string.
                var words = arg.Split(' ', 2);
                Act(words[0], go =>
                {
                    var value = words.Length > 1 ? words[1] : "";
                    // onEndEdit is raised by hand, as when the player finishes editing.
                    if (go.TryGetComponent<InputField>(out var input)) { input.text = value; input.onEndEdit.Invoke(input.text); }
                    else if (go.TryGetComponent<TMPro.TMP_InputField>(out var tmp)) { tmp.text = value; tmp.onEndEdit.Invoke(tmp.text); }
                    else Console.WriteLine($"start: {go.name} has no InputField");
                });
                break;
            case "slide":
                var to = arg.Split(' ', 2);
                Act(to[0], go =>
                {
                    // as a drag of the handle: only a slider the player can move, to the value given
                    if (!go.TryGetComponent<Slider>(out var slider)) Console.WriteLine($"start: {go.name} has no Slider");
                    else if (!slider.enabled || !slider.interactable) Console.WriteLine($"start: {go.name} can't be moved");
                    else slider.value = float.Parse(to.Length > 1 ? to[1] : "0", System.Globalization.CultureInfo.InvariantCulture);
                });
                break;
            case "scroll":
                var by = arg.Split(' ', 2);
                Act(by[0], go =>
                {
                    // as a drag of the list by that many rows (up: later items), let go for it to settle
                    var list = go.GetComponent<SuperScrollView.LoopListView2>();
                    // The row height comes from the list's first shown item. For example, 3 rows
                    // of height 120 give a drag delta of 360.
                    var first = list == null ? null : list.GetShownItemByIndex(0);
                    if (first == null) Console.WriteLine($"start: {go.name} has no list items");
                    else
                    {
                        var data = new PointerEventData(EventSystem.current);
                        ExecuteEvents.Execute(go, data, ExecuteEvents.beginDragHandler);
                        data.delta = new Vector2(0f, int.Parse(by.Length > 1 ? by[1] : "0") * ((RectTransform)first.transform).rect.height);
                        ExecuteEvents.Execute(go, data, ExecuteEvents.dragHandler);
                        ExecuteEvents.Execute(go, data, ExecuteEvents.endDragHandler);
                    }
                });
                break;
            default:
                Console.WriteLine("start: commands are screen, click NAME|PATH, type NAME|PATH TEXT, toggle NAME|PATH, slide NAME|PATH VALUE, scroll NAME|PATH ROWS, wait SECONDS, quit");
                break;
        }
        return true;
    }

    /// <summary>
    /// Runs an action on the object Find resolves, or reports that no active object matched.
    /// </summary>
    static void Act(string target, Action<GameObject> action)
    {
        var go = Find(target);
        if (go == null)
            Console.WriteLine($"start: no active object '{target}'");
        else
        {
            // as the player's input does, an exception in the game's handler is logged and the player goes on
            try { action(go); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }
    }

    // the first active object whose name, or whose path's end, is the given name or a/b/c path ("...#N": the N-th one)
    static GameObject Find(string target)
    {
        // A "#N" suffix picks the N-th match, so "OK#2" looks for "OK" with nth 2. A '#' at
        // position 0 or a non-numeric suffix leaves the whole text as the name. The else branch is
        // needed because a failed TryParse sets nth to 0.
        var hash = target.LastIndexOf('#');
        var nth = 1;
        if (hash > 0 && int.TryParse(target.Substring(hash + 1), out nth)) target = target.Substring(0, hash);
        else nth = 1;
        var path = target.Split('/');
        foreach (var root in Player.Roots)
            foreach (var t in Walk(root.transform))
            {
                var cur = t;
                var hit = true;
                // Compares path segments from the last one upward through the parents. "Panel/OK"
                // matches any OK whose parent is named Panel, whatever lies above it.
                for (var i = path.Length - 1; i >= 0 && hit; i--, cur = cur?.parent)
                    hit = cur != null && cur.name == path[i];
                // Matches are counted in depth-first order across the roots, in the order
                // Player.Roots lists them.
                if (hit && --nth == 0)
                    return t.gameObject;
            }
        return null;
    }

    /// <summary>
    /// Depth-first, parent before children. An inactive object ends its whole branch.
    /// </summary>
    static IEnumerable<Transform> Walk(Transform t)
    {
        if (!t.gameObject.activeInHierarchy)
            yield break;
        yield return t;
        for (var i = 0; i < t.childCount; i++)
            foreach (var c in Walk(t.GetChild(i)))
                yield return c;
    }

    /// <summary>
    /// Indents two spaces per level and adds a tag for each recognised component in component
    /// order. An inactive object is skipped along with its subtree.
    /// </summary>
    static void Print(Transform t, int depth, StringBuilder text)
    {
        if (!t.gameObject.activeInHierarchy)
            return;
        text.Append(' ', depth * 2).Append(t.name);
        foreach (var c in t.GetComponents<Component>())
        {
            switch (c)
            {
                case Text x: text.Append($" \"{x.text}\""); break;
                case TMPro.TMP_Text x: text.Append($" \"{x.text}\""); break;
                case InputField x: text.Append($" [input \"{x.text}\"]"); break;
                case TMPro.TMP_InputField x: text.Append($" [input \"{x.text}\"]"); break;
                case Toggle x: text.Append(x.isOn ? " [toggle on]" : " [toggle off]"); break;
                case Slider x: text.Append($" [slider {x.value}]"); break;
                case Button x: text.Append(x.interactable ? " [button]" : " [button off]"); break;
            }
        }
        text.Append('\n');
        for (var i = 0; i < t.childCount; i++)
            Print(t.GetChild(i), depth + 1, text);
    }
}
