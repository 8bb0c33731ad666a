using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Melsatia.SafeCAD6;

namespace MelsatiaSafeCAD.Tests
{
    /// <summary>
    /// Runs the console host in this process, as the start command does: in a folder holding a
    /// fresh copy of the plug-in's data folder, with the given lines as the console input.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// The same folder on every run: the file dialogs start in the folder they were last
        /// used in, which Mono keeps in $HOME/.mono/mwf_config, and hang when that folder is gone.
        /// The test command gives the run a HOME of its own for that.
        /// </summary>
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "SafeCadTests");
        private static readonly string PlugIn = typeof(SafeCadApplication).Assembly.Location;

        public static string Data(string path)
        {
            return Path.Combine(Folder, "ProgramData", path);
        }

        /// <summary>
        /// The settings read the data folder from the current folder when they are first used, so
        /// the folder stays the same and only its contents are renewed.
        /// </summary>
        public static void FreshData()
        {
            var source = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgramData");
            if (Directory.Exists(Data("")))
                Directory.Delete(Data(""), true);
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var target = Data(file.Substring(source.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Directory.SetCurrentDirectory(Folder);
        }

        /// <summary>
        /// Starts the host on the drawing (a new one when null) and returns what it printed.
        /// </summary>
        public static string Run(string drawing, params string[] input)
        {
            var output = new StringWriter();
            var stdin = Console.In;
            var stdout = Console.Out;
            Console.SetIn(new StringReader(string.Join("\n", input) + "\n"));
            Console.SetOut(output);
            try
            {
                AutoCADHost.Program.Main(drawing == null ? new[] { PlugIn } : new[] { PlugIn, drawing });
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        /// <summary>
        /// Writes a drawing in the stand-in's format into the test folder and returns its path.
        /// </summary>
        public static string Drawing(string name, string entities)
        {
            var path = Path.Combine(Folder, name + ".dwg");
            Directory.CreateDirectory(Folder);
            File.WriteAllText(path, "<drawing>" + entities + "</drawing>");
            return path;
        }

        /// <summary>
        /// The entities of the active drawing's model space, in the order they were added.
        /// </summary>
        public static List<Entity> ModelSpace()
        {
            var db = HostApplicationServices.WorkingDatabase;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                var modelSpace = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                return modelSpace.Cast<ObjectId>().Select(id => (Entity)tr.GetObject(id, OpenMode.ForRead)).ToList();
            }
        }

        /// <summary>
        /// A fresh data folder, then the host.
        /// </summary>
        public static string Start(string drawing, params string[] input)
        {
            FreshData();
            return Run(drawing, input);
        }
    }
}
