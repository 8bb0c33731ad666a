// Stand-in for AutoCAD's .NET API, namespaces Autodesk.AutoCAD.ApplicationServices and .Core: the
// active document, system variables, modal dialogs and partial menus.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

[assembly: InternalsVisibleTo("AutoCADHost")]

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        /// <summary>
        /// Shows the real form and waits until it closes.
        /// </summary>
        public static DialogResult ShowModalDialog(Form formToShow)
        {
            return formToShow.ShowDialog();
        }

        /// <summary>
        /// A customization file is a zip archive; any other file, or none, is not loaded.
        /// </summary>
        public static bool LoadPartialMenu(string fileName)
        {
            try
            {
                using (var archive = ZipFile.OpenRead(fileName))
                    Console.Write("\nCustomization file loaded successfully: " + Path.GetFileName(fileName) + " (" + archive.Entries.Count + " parts)");
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
    }

    public sealed class Document
    {
        internal Document(Database database, string name)
        {
            Database = database;
            Name = name;
            Editor = new Editor(this);
        }

        internal Database Database { get; }

        /// <summary>
        /// The full path of the drawing file.
        /// </summary>
        public string Name { get; }

        public Editor Editor { get; }
    }

    public sealed class DocumentCollection
    {
        public Document MdiActiveDocument { get; private set; }

        /// <summary>
        /// Opens the drawing as the active document; without a file name it is a new empty drawing,
        /// Drawing1.dwg in the current folder.
        /// </summary>
        internal Document Open(string fileName)
        {
            var database = new Database(true, false);
            var fullName = Path.GetFullPath(fileName ?? "Drawing1.dwg");
            if (fileName != null)
                database.ReadDwgFile(fullName, FileOpenMode.OpenForReadAndReadShare, true, null);
            MdiActiveDocument = new Document(database, fullName);
            return MdiActiveDocument;
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        /// <summary>
        /// Each variable keeps its AutoCAD type: short for the integer ones, double for PDSIZE and DIMDLI, a
        /// point for VIEWDIR (the stand-in shows the plan view) and the layer name for CLAYER.
        /// </summary>
        private static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "CMDECHO", (short)1 },
            { "PDMODE", (short)0 },
            { "PDSIZE", 0.0 },
            { "OSMODE", (short)4133 },
            { "LUNITS", (short)2 },
            { "LUPREC", (short)4 },
            { "ANGDIR", (short)0 },
            { "DIMZIN", (short)8 },
            { "DIMDLI", 3.75 },
            { "ORTHOMODE", (short)0 },
            { "CLAYER", "0" },
            { "VIEWDIR", new Point3d(0, 0, 1) }
        };

        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static object GetSystemVariable(string name)
        {
            object value;
            if (!SystemVariables.TryGetValue(name, out value))
                throw new Runtime.Exception(ErrorStatus.InvalidInput);
            return value;
        }

        /// <summary>
        /// The value is converted to the variable's type; an unknown name, or a layer that the
        /// drawing lacks for CLAYER, is invalid input.
        /// </summary>
        public static void SetSystemVariable(string name, object value)
        {
            var converted = Convert.ChangeType(value, GetSystemVariable(name).GetType());
            var database = HostApplicationServices.WorkingDatabase;
            if (name.Equals("CLAYER", StringComparison.OrdinalIgnoreCase) && !((LayerTable)database.Get(database.LayerTableId)).Has((string)converted))
                throw new Runtime.Exception(ErrorStatus.InvalidInput);
            SystemVariables[name] = converted;
        }
    }
}
