// Console host standing in for AutoCAD: the host's part and no more. It loads the plug-in, opens the
// drawing as the active document, runs the plug-in's IExtensionApplication.Initialize when the
// assembly names one, then reads command names at the Command: prompt until the end of input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Autodesk.AutoCAD.Runtime;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace AutoCADHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length < 1 || args.Length > 2)
            {
                Console.Error.WriteLine("Usage: AutoCADHost.exe <plug-in dll> [drawing.dwg]");
                return 2;
            }
            var plugIn = Assembly.LoadFrom(Path.GetFullPath(args[0]));
            if (args.Length == 2 && !File.Exists(args[1]))
            {
                Console.Error.WriteLine("Cannot find the drawing file " + args[1]);
                return 1;
            }
            AcadApplication.DocumentManager.Open(args.Length == 2 ? args[1] : null);
            SynchronizationContext.SetSynchronizationContext(new CommandContext());
            Console.Write("Drawing: " + AcadApplication.DocumentManager.MdiActiveDocument.Name);

            var start = plugIn.GetCustomAttribute<ExtensionApplicationAttribute>();
            var extension = start == null ? null : (IExtensionApplication)Activator.CreateInstance(start.Type);
            Run(() => extension?.Initialize());

            var commands = Commands(plugIn);
            while (true)
            {
                Console.Write("\nCommand: ");
                var name = Autodesk.AutoCAD.EditorInput.Editor.ReadAnswer();
                if (name == null)
                    break;
                name = name.Trim();
                MethodInfo command;
                if (name.Length == 0 || name == Autodesk.AutoCAD.EditorInput.Editor.Cancel)
                    continue;
                if (commands.TryGetValue(name.TrimStart('_', '.'), out command))
                    Run(() => command.Invoke(null, null));
                else
                    Console.Write("\nUnknown command \"" + name.ToUpperInvariant() + "\".  Press F1 for help.");
            }
            Run(() => extension?.Terminate());
            Console.WriteLine();
            return 0;
        }

        /// <summary>
        /// The commands of the classes that the assembly names with CommandClass, or of all its types
        /// when it names none, by global name without case.
        /// </summary>
        private static Dictionary<string, MethodInfo> Commands(Assembly plugIn)
        {
            var classes = plugIn.GetCustomAttributes<CommandClassAttribute>().Select(attribute => attribute.Type).ToList();
            if (classes.Count == 0)
                classes = plugIn.GetTypes().ToList();
            var commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
            foreach (var method in classes.SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static)))
            {
                var attribute = method.GetCustomAttribute<CommandMethodAttribute>();
                if (attribute != null)
                    commands[attribute.GlobalName] = method;
            }
            return commands;
        }

        /// <summary>
        /// An exception that leaves the plug-in is reported, as AutoCAD's error dialog would, and
        /// the session goes on.
        /// </summary>
        private static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (System.Exception ex)
            {
                var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Console.Write("\nUnhandled exception: " + inner.GetType().FullName + ": " + inner.Message);
            }
        }

        /// <summary>
        /// Continuations of async commands run at once on the command's thread, and an exception
        /// that leaves an async void command is reported like any other.
        /// </summary>
        private sealed class CommandContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback callback, object state)
            {
                Run(() => callback(state));
            }
        }
    }
}
