// The host's part that Unity plays for the game: starts it at the splash and runs it from commands
// typed one a line (see the README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>
    /// Scenes are registered before Start because Start builds its scene at once; the loop then
    /// runs one command per input line until input ends or the game calls Application.Quit.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Engine.Start("Splash");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
    }

    public static void Run(string line)
    {
        // Runs of spaces count as one separator, so an empty or all-space line gives no words and
        // returns quietly through the null case.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.FirstOrDefault())
            {
                case null: return;
                // Seconds become whole frames of Engine.frameTime: wait 1 gives 1 / 0.02 = 50
                // steps. A missing or unparsable number throws into the catch below.
                case "wait": Frames((int)Math.Round(Number(w[1]) / Engine.frameTime)); return;
                case "key":
                    // The name must match a KeyCode member exactly. The first frame sees
                    // GetKeyDown and GetKey, and the second sees GetKeyUp, since the engine clears
                    // the down and up sets at the end of each step.
                    KeyCode key = Enum.Parse<KeyCode>(w[1]);
                    Input.Press(key);
                    Frames(1);
                    Input.Release(key);
                    Frames(1);
                    return;
                case "swipe":
                    // Holds Mouse0 and drags from one screen point to the other over a few frames.
                    Vector3 from = new Vector3(Number(w[1]), Number(w[2]), 0), to = new Vector3(Number(w[3]), Number(w[4]), 0);
                    Input.mousePosition = from;
                    Input.Press(KeyCode.Mouse0);
                    // The first frame sees the press at from. After each frame the pointer moves a
                    // quarter of the way, so swipe 0 0 100 0 passes x = 25, 50 and 75 and ends at
                    // 100.
                    for (int i = 1; i <= 4; i++)
                    {
                        Frames(1);
                        Input.mousePosition = Vector3.Lerp(from, to, i / 4f);
                    }
                    Frames(1);
                    Input.Release(KeyCode.Mouse0);
                    Frames(1);
                    return;
                case "click": Click(w[1], w.ElementAtOrDefault(2)); return;
                case "show": Show(w[1]); return;
                case "suspend": Engine.SendToAll("OnApplicationPause", true); return;
            }
        }
        catch (Exception e)
        {
            // Reflection wraps what a script throws in an inner exception, so that message is
            // printed rather than the wrapper's.
            Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            return;
        }
        Console.WriteLine("error: unknown command: " + line);
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.quit; i++) Engine.Step();
    }

    // What a Button's On Click does: calls the method on the first active component that has it.
    static void Click(string method, string argument)
    {
        foreach (MonoBehaviour s in Engine.Scripts)
        {
            MethodInfo m = s.GetType().GetMethod(method);
            if (m == null) continue;
            ParameterInfo[] ps = m.GetParameters();
            // GetMethod finds public methods only. A method with a parameter takes the second word
            // converted to its type, so click Name 3 passes the int 3. A missing word fails that
            // conversion and is reported through Run's catch.
            m.Invoke(s, ps.Length == 0 ? null : new[] { Convert.ChangeType(argument, ps[0].ParameterType, CultureInfo.InvariantCulture) });
            Frames(1);
            return;
        }
        Console.WriteLine("error: nothing active has " + method);
    }

    static void Show(string name)
    {
        // Every object with the name gets a line, active or not, and an unknown name prints
        // nothing.
        foreach (GameObject go in Engine.Objects.Where(o => o.name == name))
        {
            Transform t = go.transform;
            string line = $"{name}: active={go.activeInHierarchy} pos={t.position} rot={t.rotation.eulerAngles} scale={t.localScale}";
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) line += $" text=\"{text.text.Replace("\n", "\\n")}\" color={text.color}";
            if (go.GetComponent<Image>() is Image image) line += $" color={image.color} sprite={image.sprite?.name}";
            if (go.GetComponent<Renderer>() is Renderer r) line += $" color={r.sharedMaterial.color}";
            if (t is RectTransform rt && rt.size != 0) line += $" inset={rt.insetEdge} {rt.inset} {rt.size}";
            Console.WriteLine(line);
        }
    }
}
