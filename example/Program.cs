// The example: does Unity's part for scene 0 on the engine stand-in, runs its frames, then presses each
// button named on the command line, one second of frames apart:
//   name            calls that public method on whichever of the scene's scripts has it
//   name:argument   the same with an int or bool argument
//   name=value      sets that public field (such as ekran, the screen number that the menu's panels set)
// At the end it prints the keys that the menu saves and the scene asked for.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    static readonly string[] keys =
    {
        "Level", "Oynandı", "Oyun_modu", "Currency", "Lock", "Traffic", "Time", "Weather", "Yol_tur", "poliscik",
        "yariscik", "sound", "music", "acce", "yon", "gas", "Sensivity", "Renk", "quickrace", "tournemen",
    };

    public static int Main(string[] args)
    {
        Engine.Reset();
        var scene = Scene0.Build();
        Engine.Frames(30, 1f / 30);
        foreach (var arg in args)
        {
            if (!Press(scene.scripts, arg))
            {
                Console.Error.WriteLine("No script in scene 0 has " + arg);
                return 2;
            }
            Engine.Frames(30, 1f / 30);
        }
        foreach (var key in keys) Console.WriteLine(key + " = " + PlayerPrefs.GetInt(key));
        Console.WriteLine("Scene asked for: " + Application.loadedLevel);
        return 0;
    }

    public static bool Press(MonoBehaviour[] scripts, string arg)
    {
        int equals = arg.IndexOf('=');
        if (equals > 0)
        {
            string name = arg.Substring(0, equals);
            var script = scripts.FirstOrDefault(s => s.GetType().GetField(name) != null);
            var field = script?.GetType().GetField(name);
            field?.SetValue(script, Convert.ChangeType(arg.Substring(equals + 1), field.FieldType));
            return field != null;
        }
        var parts = arg.Split(':');
        foreach (var script in scripts)
        {
            var method = script.GetType().GetMethods()
                .FirstOrDefault(m => m.Name == parts[0] && m.GetParameters().Length == parts.Length - 1);
            if (method == null) continue;
            var values = parts.Skip(1).Select((p, i) => Convert.ChangeType(p, method.GetParameters()[i].ParameterType)).ToArray();
            method.Invoke(script, values);
            return true;
        }
        return false;
    }
}
