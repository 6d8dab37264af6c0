// The example host: builds the game's scenes, plays them from commands typed one a line, and prints the
// screen after each. It does what Unity would do for the scripts, and adds no game logic.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Logo);
        Engine.RunFrames(1);
        PrintScreen();
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (!Command(words))
            {
                Console.WriteLine("commands: run SECONDS | key Space|J|K | swipe X1 Y1 X2 Y2 | click OBJECT METHOD [ARGUMENT]");
                continue;
            }
            PrintScreen();
        }
    }

    static bool Command(string[] w)
    {
        Func<int, float> number = i => float.Parse(w[i], CultureInfo.InvariantCulture);
        switch (w[0])
        {
            case "run" when w.Length == 2:
                Engine.RunSeconds(number(1));
                return true;
            case "key" when w.Length == 2 && Enum.TryParse(w[1], out KeyCode key):
                Input.PressKey(key);
                Engine.RunFrames(1);
                return true;
            case "swipe" when w.Length == 5:
                Swipe(new Vector3(number(1), number(2)), new Vector3(number(3), number(4)));
                return true;
            case "click" when w.Length == 3 || w.Length == 4:
                Click(w[1], w[2], w.Length == 4 ? w[3] : null);
                Engine.RunFrames(1);
                return true;
        }
        return false;
    }

    /// <summary>Holds the mouse button down at one point for a frame, then releases it at the other.</summary>
    public static void Swipe(Vector3 from, Vector3 to)
    {
        Input.mousePosition = from;
        Input.SetMouseButton(true);
        Engine.RunFrames(1);
        Input.mousePosition = to;
        Input.SetMouseButton(false);
        Engine.RunFrames(1);
    }

    /// <summary>
    /// What a UI button does: calls the public method on a component of the active object, handing it the
    /// named object, or that object's AudioSource, where the method takes one.
    /// </summary>
    public static void Click(string objectName, string method, string argument)
    {
        GameObject go = GameObject.Find(objectName);
        Behaviour target = go == null ? null : go.GetComponentsInChildren<Behaviour>().OrderBy(b => b is MonoBehaviour ? 0 : 1)
            .FirstOrDefault(b => b.gameObject == go && b.GetType().GetMethod(method) != null);
        if (target == null)
        {
            Console.WriteLine("no active " + objectName + " with " + method);
            return;
        }
        MethodInfo m = target.GetType().GetMethod(method);
        object[] args = new object[m.GetParameters().Length];
        if (args.Length == 1)
        {
            GameObject arg = GameObject.Find(argument ?? "");
            args[0] = m.GetParameters()[0].ParameterType == typeof(AudioSource) ? (object)arg.GetComponent<AudioSource>() : arg;
        }
        try { m.Invoke(target, args); }
        catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
    }

    /// <summary>The scene's name, each active UI text by its object's name, the health bars and the logo's fade.</summary>
    public static void PrintScreen()
    {
        Console.WriteLine("== " + Engine.SceneName + " ==");
        foreach (CanvasGroup g in UnityEngine.Object.FindObjectsOfType<CanvasGroup>())
            Console.WriteLine(g.name + " alpha: " + g.alpha.ToString("F2", CultureInfo.InvariantCulture));
        foreach (Graphic g in UnityEngine.Object.FindObjectsOfType<Graphic>())
        {
            if (g is Text t && t.text != "")
                Console.WriteLine(t.name + ": " + t.text.Replace("\n", " / "));
            else if (g is Image && (g.name == "Indicator" || g.name.EndsWith("HealthBar")))
                Console.WriteLine(g.name + ": " + g.rectTransform.localScale.x.ToString("F2", CultureInfo.InvariantCulture) + " " + g.color);
        }
    }
}
