using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// AutoCAD commands and settings that the plug-in's commands run.
    /// </summary>
    public static class AutoCADCommands
    {
        /// <summary>
        /// ObjectARX result codes.
        /// </summary>
        public enum CommandResult
        {
            RTNORM = 5100,
            RTCAN = -5002
        }

        private static Editor Editor
        {
            get { return Application.DocumentManager.MdiActiveDocument.Editor; }
        }

        public static void Regen()
        {
            Editor.Regen();
        }

        public static void SetUcsWorld()
        {
            Editor.CurrentUserCoordinateSystem = Matrix3d.Identity;
        }

        /// <summary>
        /// As AutoCAD's 3DPOLY: points in the current UCS until Enter. With at least two points a
        /// 3D polyline through them goes into model space and the result is RTNORM; Esc, or fewer
        /// points, draws nothing and gives RTCAN.
        /// </summary>
        public static CommandResult Create3DPolyline()
        {
            Point3dCollection points = new Point3dCollection();
            while (true)
            {
                PromptPointOptions options = new PromptPointOptions(points.Count == 0 ? "\nSpecify start point of polyline: " : "\nSpecify endpoint of line: ");
                options.AllowNone = points.Count > 0;
                PromptPointResult result = Editor.GetPoint(options);
                if (result.Status == PromptStatus.Cancel)
                    return CommandResult.RTCAN;
                if (result.Status != PromptStatus.OK)
                    break;
                points.Add(result.Value.TransformBy(Editor.CurrentUserCoordinateSystem));
            }
            if (points.Count < 2)
                return CommandResult.RTCAN;

            Database db = HostApplicationServices.WorkingDatabase;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                Polyline3d polyline = new Polyline3d(Poly3dType.SimplePoly, points, false);
                modelSpace.AppendEntity(polyline);
                tr.AddNewlyCreatedDBObject(polyline, true);
                tr.Commit();
            }
            return CommandResult.RTNORM;
        }

        /// <summary>
        /// Drawing settings kept by name, each in the variable's own type. A variable this AutoCAD
        /// does not have (BLIPMODE is gone from newer ones) is left out.
        /// </summary>
        public class SystemVariables
        {
            private static readonly string[] Names = { "PDMODE", "PDSIZE", "BLIPMODE", "OSMODE", "LUNITS", "LUPREC", "ANGDIR", "DIMZIN" };
            private readonly Dictionary<string, object> _values = new Dictionary<string, object>();

            /// <summary>
            /// The current values.
            /// </summary>
            public SystemVariables()
            {
                foreach (string name in Names)
                {
                    try
                    {
                        _values[name] = Application.GetSystemVariable(name);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception)
                    {
                    }
                }
            }

            public SystemVariables(int PDMode, double PDSize, int Blipmode, int OsMode, int Lunits, int Luprec, int AngDir, int DimZin)
            {
                object[] values = { PDMode, PDSize, Blipmode, OsMode, Lunits, Luprec, AngDir, DimZin };
                for (int i = 0; i < Names.Length; i++)
                    _values[Names[i]] = values[i];
            }

            /// <summary>
            /// Applies the values. With ignoreErrors a value AutoCAD refuses is skipped and the
            /// others still apply.
            /// </summary>
            public void Set(bool ignoreErrors)
            {
                foreach (KeyValuePair<string, object> value in _values)
                {
                    try
                    {
                        Application.SetSystemVariable(value.Key, value.Value);
                    }
                    catch (Autodesk.AutoCAD.Runtime.Exception) when (ignoreErrors)
                    {
                    }
                }
            }
        }
    }
}
