// The start: plays the engine's part, loading the scenes, running frames and passing typed input to the scripts.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Program {
    /// <summary>
    /// Public members only, both instance and static, so click and show reach no private field or
    /// method.
    /// </summary>
    const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
    /// <summary>
    /// Objects pressed since their last release: the first drag on one sends OnPointerDown before
    /// OnDrag, later drags send only OnDrag, and release clears it.
    /// </summary>
    static readonly HashSet<GameObject> touched = new HashSet<GameObject>();

    public static void Main() {
        bool running = true;
        // Application.Quit saves PlayerPrefs and then raises this event, which ends the loop
        // below.
        Application.quitting += () => running = false;
        Scenes.Register();
        SceneManager.LoadScene("menu");
        // The menu is up, its Awake and Start run, before the first touch, as in the player.
        Engine.Frame();
        while (running) {
            string line = Console.ReadLine();
            // End of input counts as quit, so the prefs are still saved.
            if (line == null || line.Trim() == "quit") {
                Application.Quit();
            } else {
                try {
                    Console.Write(Run(line));
                } catch (Exception e) {
                    // Reflection wraps a script's exception in another, so the inner message is
                    // shown; a missing word or a bad number also ends up here.
                    Console.WriteLine("cannot run '" + line + "': " + (e.InnerException ?? e).Message);
                }
            }
        }
    }

    /// <summary>Runs one command line and gives back what it prints.</summary>
    public static string Run(string line) {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        if (words[0] == "frames") {
            // A count of zero or less runs no frame.
            for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame();
            return "";
        }
        if (words[0] == "show" && words.Length == 1) {
            return string.Concat(Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.name + " " + o.transform.position + "\n"));
        }
        // Checked before words[1] is read, so an unknown command with no argument still gets a
        // plain answer.
        if (!new[] { "show", "click", "drag", "release" }.Contains(words[0])) return "no command " + words[0] + "\n";
        // With duplicate names the earliest-created object wins.
        GameObject go = Find(words[1]);
        if (go == null) return "no object " + words[1] + "\n";
        switch (words[0]) {
            case "show":
                return Show(go);
            case "click":
                // The value is optional; a member that needs one and gets none throws from the
                // parse, which Main reports.
                return Click(go, words[2], words.Length > 3 ? words[3] : null);
            case "drag":
                PointerEventData ped = new PointerEventData { position = new Vector2(Number(words[2]), Number(words[3])) };
                if (touched.Add(go)) foreach (IPointerDownHandler h in go.GetComponents().OfType<IPointerDownHandler>()) h.OnPointerDown(ped);
                foreach (IDragHandler h in go.GetComponents().OfType<IDragHandler>()) h.OnDrag(ped);
                return "";
            case "release":
                touched.Remove(go);
                foreach (IPointerUpHandler h in go.GetComponents().OfType<IPointerUpHandler>()) h.OnPointerUp(new PointerEventData());
                return "";
        }
        return "";
    }

    public static GameObject Find(string name) {
        return Engine.objects.FirstOrDefault(o => o.name == name);
    }

    /// <summary>
    /// Components are tried in order, and on each one a public method comes before a writable
    /// property; the first match is used, and every parameter of the method gets the same converted
    /// value.
    /// </summary>
    static string Click(GameObject go, string member, string value) {
        foreach (Component c in go.GetComponents()) {
            MethodInfo method = c.GetType().GetMethod(member, Members);
            if (method != null) {
                method.Invoke(c, method.GetParameters().Select(p => Value(value, p.ParameterType)).ToArray());
                return "";
            }
            PropertyInfo property = c.GetType().GetProperty(member, Members);
            if (property != null && property.CanWrite) {
                property.SetValue(c, Value(value, property.PropertyType));
                return "";
            }
        }
        return go.name + " has no member " + member + "\n";
    }

    static string Show(GameObject go) {
        StringBuilder text = new StringBuilder();
        text.Append(go.name + " active " + go.activeInHierarchy + "\n");
        foreach (Component c in go.GetComponents()) {
            text.Append("  " + c.GetType().Name + "\n");
            foreach (MemberInfo m in c.GetType().GetMembers(Members)) {
                // Fields and readable, non-indexed properties only; other members give null and
                // are skipped, as are values of types not listed below.
                object v = m is FieldInfo f ? f.GetValue(c)
                    : m is PropertyInfo p && p.CanRead && p.GetIndexParameters().Length == 0 ? p.GetValue(c) : null;
                if (v != null && (v.GetType().IsPrimitive || v is string || v is Enum || v is Vector2 || v is Vector3 || v is Color)) {
                    text.Append("    " + m.Name + " = " + Convert.ToString(v, CultureInfo.InvariantCulture) + "\n");
                }
            }
        }
        return text.ToString();
    }

    static object Value(string value, Type type) {
        // Anything but bool is read as a float and converted: "2.5" for an int gives 2, because
        // Convert rounds halves to even; a type Convert cannot reach, such as Vector3, throws.
        return type == typeof(bool) ? bool.Parse(value) : Convert.ChangeType(Number(value), type);
    }

    static float Number(string value) {
        // Invariant culture, so a point is the decimal mark whatever the machine's settings.
        return float.Parse(value, CultureInfo.InvariantCulture);
    }
}
