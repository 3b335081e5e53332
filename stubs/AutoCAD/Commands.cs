// Plain stand-in for the AutoCAD host's command table, as NETLOAD and the command line use it: loading an assembly
// registers its [CommandMethod] commands and [LispFunction] functions and starts its IExtensionApplications
// (Initialize); what is sent to a drawing's command line (Document.SendStringToExecute) runs once the command that
// sent it has ended, as the host runs it: a registered command by its name (a leading "_" or "." is the host's
// language and prefix marks), "_NETLOAD "file"" loads an assembly, "(name "text" 1 2.5)" calls a LISP function with
// its texts and numbers. Anything else (the host's own commands: _zoom, _qsave, filedia …) is only kept in the
// document's SentCommands. A command's exception is not caught (the host shows it in a message; the stand-in has
// no window), so the caller sees it. AutoCAD itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.Runtime
{
    public static class CommandTable
    {
        private static readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, MethodInfo> functions = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
        // The host makes an instance of a class whose commands are instance methods (one per drawing; here one).
        private static readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        private static readonly List<Assembly> loaded = new List<Assembly>();

        /// <summary>The names of the registered commands.</summary>
        public static IEnumerable<string> CommandNames => commands.Keys.ToList();
        /// <summary>The names of the registered LISP functions.</summary>
        public static IEnumerable<string> FunctionNames => functions.Keys.ToList();

        /// <summary>NETLOAD: registers the assembly's commands and LISP functions and runs Initialize of each of its
        /// IExtensionApplications; an assembly already loaded is not loaded again.</summary>
        public static void NetLoad(Assembly assembly)
        {
            if (loaded.Contains(assembly))
                return;
            loaded.Add(assembly);
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            var applications = new List<Type>();
            foreach (Type type in types)
            {
                MethodInfo[] methods;
                // A class that does not load here (its fields name types of an assembly Mono lacks, as WPF's) is
                // skipped: it has no command the stand-in could run.
                try
                {
                    methods = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
                    if (typeof(IExtensionApplication).IsAssignableFrom(type) && !type.IsAbstract && !type.IsInterface)
                        applications.Add(type);
                }
                catch (TypeLoadException)
                {
                    continue;
                }
                foreach (MethodInfo method in methods)
                {
                    CommandMethodAttribute command = method.GetCustomAttribute<CommandMethodAttribute>();
                    if (command != null)
                        commands[command.GlobalName] = method;
                    LispFunctionAttribute function = method.GetCustomAttribute<LispFunctionAttribute>();
                    if (function != null)
                        functions[function.GlobalName] = method;
                }
            }
            foreach (Type type in applications)
                ((IExtensionApplication)Activator.CreateInstance(type, true)).Initialize();
        }

        /// <summary>Runs one line of the command line in the drawing (see the file's head); false when it names
        /// nothing the stand-in knows.</summary>
        public static bool Execute(Document document, string line)
        {
            line = line.Trim();
            if (line.StartsWith("("))
            {
                Match call = Regex.Match(line, "^\\(\\s*([^\\s()]+)(.*)\\)$", RegexOptions.Singleline);
                if (!call.Success || !functions.TryGetValue(call.Groups[1].Value, out MethodInfo function))
                    return false;
                var args = new ResultBuffer();
                foreach (Match arg in Regex.Matches(call.Groups[2].Value, "\"((?:[^\"\\\\]|\\\\.)*)\"|(-?\\d+\\.\\d*)|(-?\\d+)"))
                    args.Add(arg.Groups[1].Success ? new TypedValue((int)LispDataType.Text, Regex.Unescape(arg.Groups[1].Value))
                        : arg.Groups[2].Success ? new TypedValue((int)LispDataType.Double, double.Parse(arg.Groups[2].Value, CultureInfo.InvariantCulture))
                        : new TypedValue((int)LispDataType.Int16, short.Parse(arg.Groups[3].Value, CultureInfo.InvariantCulture)));
                Invoke(document, function, new object[] { args });
                return true;
            }
            string[] words = line.Split(new[] { ' ' }, 2);
            string name = words[0].TrimStart('_', '.');
            if (name.Equals("NETLOAD", StringComparison.OrdinalIgnoreCase) && words.Length > 1)
            {
                NetLoad(Assembly.LoadFrom(words[1].Trim().Trim('"')));
                return true;
            }
            if (!commands.TryGetValue(name, out MethodInfo method))
                return false;
            Invoke(document, method, new object[0]);
            return true;
        }

        private static void Invoke(Document document, MethodInfo method, object[] args)
        {
            object target = null;
            if (!method.IsStatic && !instances.TryGetValue(method.DeclaringType, out target))
                instances[method.DeclaringType] = target = Activator.CreateInstance(method.DeclaringType, true);
            string before = document?.CommandInProgress;
            if (document != null)
                document.CommandInProgress = string.IsNullOrEmpty(before) ? method.Name : before + "'" + method.Name;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            finally
            {
                if (document != null)
                    document.CommandInProgress = before;
            }
            if (document != null && string.IsNullOrEmpty(before))
                document.RunSentCommands();
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public partial class Document
    {
        private readonly Queue<string> toRun = new Queue<string>();

        /// <summary>Runs what was sent to the command line while no command runs, line by line, in order.</summary>
        internal void RunSentCommands()
        {
            while (string.IsNullOrEmpty(CommandInProgress) && toRun.Count > 0)
                foreach (string line in toRun.Dequeue().Split('\n'))
                    if (line.Trim().Length > 0)
                        Autodesk.AutoCAD.Runtime.CommandTable.Execute(this, line);
        }
    }
}
