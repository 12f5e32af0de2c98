/*
 * Drives the game without a person at the keyboard. Start registers the scenes, resets the engine,
 * loads the scene named by the START_SCENE environment variable (or Menu) and runs one frame. Run
 * splits a text step into words and dispatches on the first word: click, call and key act and then
 * run a frame; wait, touch and release change time or input without that extra frame; show returns
 * a text picture of the screen. Click, Call and Convert look their targets up among
 * Engine.ActiveObjects, so a step only reaches what is active after the last frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the player: registers the project's scenes, loads the first scene (Menu, or the
/// one the START_SCENE setting names) and carries out steps as a player's input would.
/// </summary>
public static class Host
{
    /// <summary>
    /// Must run before any Run call; the closing Frame runs the first scene once before the first
    /// step is read.
    /// </summary>
    public static void Start()
    {
        SceneKit.RegisterScenes();
        Engine.Reset();
        Engine.LoadFirstScene(Environment.GetEnvironmentVariable("START_SCENE") ?? "Menu");
        Engine.Frame();
    }

    /// <summary>Runs one step and returns what it prints.</summary>
    public static string Run(string step)
    {
        // Empty entries are dropped, so "click  Play " gives ["click", "Play"], and a blank line
        // returns empty text at the next check.
        string[] w = step.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return "";
        switch (w[0])
        {
            // The seconds are parsed with the invariant culture, so "wait 0.5" reads the same in
            // any locale.
            case "wait": Engine.Step(float.Parse(w[1], CultureInfo.InvariantCulture)); return "";
            // The rest of the words are joined back together, so "click Ship 1" looks for a button
            // named "Ship 1".
            case "click": Click(string.Join(" ", w.Skip(1))); break;
            // Everything after TYPE.METHOD becomes one argument; with nothing after it, the
            // matching method must take no parameters.
            case "call": Call(w[1], w.Length > 2 ? string.Join(" ", w.Skip(2)) : null); break;
            case "key": Input.PressKey(Enum.Parse<KeyCode>(w[1])); break;
            case "touch": Input.Touch(float.Parse(w[1], CultureInfo.InvariantCulture), float.Parse(w[2], CultureInfo.InvariantCulture)); return "";
            case "release": Input.Release(); return "";
            case "show": return Show();
            default: throw new ArgumentException("unknown step: " + step);
        }
        // Only click, call and key reach this frame, so their effects show before the next step.
        Engine.Frame();
        return "";
    }

    /// <summary>
    /// Takes the first active object whose Button has this name; a button that exists but is not
    /// interactable is skipped silently rather than reported.
    /// </summary>
    static void Click(string name)
    {
        var button = Engine.ActiveObjects().Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.name == name);
        if (button == null) throw new ArgumentException("no active button " + name);
        if (button.interactable) button.onClick.Invoke();
    }

    /// <summary>
    /// Finds the first active, enabled MonoBehaviour whose type name equals the part before the
    /// dot. It then takes the first public instance method with the name after the dot and with
    /// zero or one parameter, matching whether an argument was given.
    /// </summary>
    static void Call(string target, string arg)
    {
        string[] tm = target.Split('.');
        var mb = Engine.ActiveObjects().SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(c => c.GetType().Name == tm[0] && c.isActiveAndEnabled)
            ?? throw new ArgumentException("no active " + tm[0]);
        var method = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .First(m => m.Name == tm[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
        object[] args = arg == null ? new object[0] : new[] { Convert(arg, method.GetParameters()[0].ParameterType) };
        method.Invoke(mb, args);
    }

    /// <summary>
    /// int, float and string are parsed directly. Any other type is read as an object name,
    /// searched among active objects first and then among all objects. The object itself is
    /// returned for GameObject; otherwise its component of that type is fetched through a generic
    /// GetComponent built by reflection.
    /// </summary>
    static object Convert(string arg, Type type)
    {
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(string)) return arg;
        var g = Engine.ActiveObjects().FirstOrDefault(o => o.name == arg) ?? Engine.AllObjects().First(o => o.name == arg);
        return type == typeof(GameObject) ? g : g.GetType().GetMethod("GetComponent").MakeGenericMethod(type).Invoke(g, null);
    }

    /// <summary>The screen: the active scene, each active Text by its object's name, the active panels, the active
    /// buttons (those not interactable marked "(off)") and what is in play: the ship and the run-time objects.</summary>
    public static string Show()
    {
        var s = new StringBuilder("scene " + Engine.ActiveScene + "\n");
        var active = Engine.ActiveObjects();
        foreach (var t in active.Select(g => g.GetComponent<Text>()).Where(t => t != null && t.enabled))
            s.Append("  ").Append(t.name).Append(": ").Append(t.text).Append('\n');
        // A panel is a direct child of Canvas or MainScreenUI that carries no Text, Slider or
        // Button, so labels and controls under the canvas are not listed twice.
        var panels = active.Where(g => g.transform.parent != null && (g.transform.parent.name == "Canvas" || g.transform.parent.name == "MainScreenUI")
            && g.GetComponent<Text>() == null && g.GetComponent<Slider>() == null && g.GetComponent<Button>() == null);
        s.Append("  panels: ").Append(string.Join(", ", panels.Select(g => g.name))).Append('\n');
        var buttons = active.Select(g => g.GetComponent<Button>()).Where(b => b != null);
        s.Append("  buttons: ").Append(string.Join(", ", buttons.Select(b => b.interactable ? b.name : b.name + " (off)"))).Append('\n');
        var ship = active.FirstOrDefault(g => g.CompareTag("Player"));
        // Spawned copies are grouped by name, so three active "Bolt1(Clone)" objects print as
        // "Bolt1(Clone) x3".
        var clones = active.Where(g => g.name.EndsWith("(Clone)")).GroupBy(g => g.name).Select(c => c.Key + " x" + c.Count());
        // The 0.# format keeps at most one decimal, so x 180.04 prints as 180 and z -88.26 as
        // -88.3.
        string at = ship == null ? "" : FormattableString.Invariant($"ship {ship.name} at x {ship.transform.position.x:0.#} z {ship.transform.position.z:0.#}; ");
        s.Append("  in play: ").Append(at).Append(string.Join(", ", clones)).Append('\n');
        return s.ToString();
    }
}
