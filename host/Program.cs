/*
 * Drives a headless session: it registers the scenes, loads the play scene, runs one frame, then
 * runs each non-blank line of standard input as a command until "quit" or end of input, and
 * finally broadcasts pause and quit. Run dispatches on the first word, and "call" goes to Call.
 * Call resolves a type by simple name and picks a public method whose parameter counts fit the
 * arguments. For an instance method it takes the n-th scene object of that type. Convert turns
 * each string argument into its parameter's type. A failing command is printed, and the loop goes
 * on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Numerics;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    /// <summary>
    /// The start: plays the Unity player's part. It registers the scenes, loads the play scene,
    /// runs frames and reads commands from standard input, one a line:
    /// wait &lt;seconds&gt; | call &lt;Type&gt;[#n].&lt;Method&gt; [args...] | show | quit.
    /// </summary>
    public static class Program
    {
        const float NoInputSeconds = 3f;

        public static void Main()
        {
            SceneRegistry.Register();
            SceneManager.LoadScene(SceneRegistry.PlayScene);
            Engine.Frame();
            bool any = false;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(line)) continue;
                any = true;
                if (!Run(line.Trim())) break;
            }
            // With no non-blank input at all, the scene still runs for NoInputSeconds (3 s) before
            // shutting down.
            if (!any) Engine.Run(NoInputSeconds);
            // Reached both after "quit" and at end of input, so the quit messages are sent either
            // way.
            Engine.Broadcast("OnApplicationPause", true);
            Engine.Broadcast("OnApplicationQuit");
        }

        /// <summary>Runs one command; false on quit.</summary>
        public static bool Run(string line)
        {
            // A trimmed, non-blank line always yields at least one word. Repeated spaces collapse,
            // so "wait  2" gives ["wait", "2"].
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A missing argument, such as a bare "wait", throws an IndexOutOfRangeException
                // that the catch below prints.
                switch (words[0])
                {
                    case "quit":
                        return false;
                    case "wait":
                        Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                        break;
                    case "show":
                        foreach (string text in Show()) Console.WriteLine(text);
                        break;
                    case "call":
                        object result = Call(words[1], words.Skip(2).ToArray());
                        if (result != null) Console.WriteLine("= " + result);
                        break;
                    default:
                        Console.WriteLine("unknown command: " + words[0]);
                        break;
                }
            }
            catch (Exception e)
            {
                // Method.Invoke wraps the called method's exception in a
                // TargetInvocationException, and unwrapping reports the method's own error and
                // stack.
                Exception inner = e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e;
                Console.WriteLine("Exception: " + inner.GetType().Name + ": " + inner.Message + Environment.NewLine + inner.StackTrace);
            }
            return true;
        }

        /// <summary>Each active text of the scene as "path: text".</summary>
        public static IEnumerable<string> Show() =>
            Object.FindObjectsOfType<Graphic>()
                .Select(g => g is Text t ? (g, t.text) : g is TMP_Text tmp ? (g, tmp.text) : (g, null))
                .Where(p => !string.IsNullOrEmpty(p.Item2))
                .Select(p => Path(p.g.transform) + ": " + p.Item2);

        /// <summary>
        /// Recurses up to the root, giving names like "Canvas/Panel/Label".
        /// </summary>
        static string Path(Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;

        /// <summary>
        /// What a button or a Unity message does: calls the public method on the scene's n-th
        /// component of the type (inactive objects too), or the public static method of the class.
        /// </summary>
        public static object Call(string target, string[] args)
        {
            // "UIController#1.Open" splits at the last dot into "UIController#1" and "Open", and
            // the '#' then gives index 1.
            int dot = target.LastIndexOf('.');
            string typePart = target.Substring(0, dot), methodName = target.Substring(dot + 1);
            int index = 0, hash = typePart.IndexOf('#');
            if (hash >= 0)
            {
                index = int.Parse(typePart.Substring(hash + 1));
                typePart = typePart.Substring(0, hash);
            }
            // Namespaces are ignored: if several types share the name, the first one in assembly
            // order wins.
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == typePart) ?? throw new ArgumentException("no type " + typePart);
            // Fits when the argument count lies between the required and total parameter counts.
            // For M(int a, int b = 0), 1 or 2 arguments fit, and with overloads the first fit is
            // taken.
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length)
                ?? throw new ArgumentException("no method " + methodName + " with " + args.Length + " arguments on " + type.Name);
            object instance = null;
            if (!method.IsStatic)
            {
                // The true argument includes inactive objects, so disabled popups can still be
                // called.
                Object[] found = Object.FindObjectsOfType(type, true);
                if (index >= found.Length) throw new ArgumentException("no " + type.Name + "#" + index + " in the scene");
                instance = found[index];
            }
            ParameterInfo[] parameters = method.GetParameters();
            // Trailing parameters with no argument take their declared defaults.
            object[] values = parameters.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            return method.Invoke(instance, values);
        }

        static object Convert(string arg, Type type)
        {
            if (type == typeof(string)) return arg;
            // BigInteger and enums are handled before ChangeType, which doesn't convert strings to
            // them. Enum names are matched case-sensitively.
            if (type == typeof(BigInteger)) return BigInteger.Parse(arg, CultureInfo.InvariantCulture);
            if (type.IsEnum) return Enum.Parse(type, arg);
            return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        }
    }
}
