using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Melsatia.SafeCAD6.UI;
using Application = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Melsatia.SafeCAD6
{
    /// <summary>
    /// Helpers for the commands and dialogs. The class sits in Melsatia.SafeCAD6 so that the name
    /// Utilities finds it from the commands and the dialogs before the Melsatia.Utilities namespace.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// The dimension that Linear, Baseline or Continue placed last; Baseline and Continue go
        /// on from it.
        /// </summary>
        private static ObjectId _lastDimension = ObjectId.Null;

        /// <summary>
        /// The first control named name among the parent's controls and theirs, or null.
        /// </summary>
        public static Control GetControlByName(Control parent, string name)
        {
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        /// <summary>
        /// For each SafeCAD layer (the SafeCADLayer table) that a symbol drawing holds: the symbol
        /// files, each with that layer's colour in it. Layer names match without case; the keys
        /// are the table's names and the files' full paths.
        /// </summary>
        public static SortedList FindLayersAndSymbols()
        {
            SortedList scLayers = new SortedList();
            DataRow[] scLayerRows = GlobalVariables.DsGlobalVariables.Tables[GlobalVariables.SafeCadLayerTable].Select();
            foreach (string dwgFile in Directory.EnumerateFiles(GlobalVariables.SymbolFolder, "*.dwg"))
            {
                using (Database db = new Database(false, true))
                {
                    db.ReadDwgFile(dwgFile, FileOpenMode.OpenForReadAndReadShare, true, null);
                    using (Transaction tr = db.TransactionManager.StartTransaction())
                    {
                        foreach (ObjectId id in (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead))
                        {
                            LayerTableRecord layer = (LayerTableRecord)tr.GetObject(id, OpenMode.ForRead);
                            DataRow scLayer = scLayerRows.FirstOrDefault(row => string.Equals((string)row["LayerName"], layer.Name, StringComparison.OrdinalIgnoreCase));
                            if (scLayer == null)
                                continue;
                            string layerName = (string)scLayer["LayerName"];
                            if (!scLayers.Contains(layerName))
                                scLayers.Add(layerName, new SortedList());
                            ((SortedList)scLayers[layerName])[dwgFile] = layer.Color;
                        }
                        tr.Commit();
                    }
                }
            }
            return scLayers;
        }

        /// <summary>
        /// The direction a linear dimension measures in, in world coordinates.
        /// </summary>
        private static Vector3d MeasuredDirection(RotatedDimension dimension)
        {
            return Vector3d.XAxis.RotateBy(dimension.Rotation, Vector3d.ZAxis).TransformBy(Matrix3d.PlaneToWorld(dimension.Normal));
        }

        /// <summary>
        /// Sets the UCS on the dimension's plane: origin at its first point, X along the direction
        /// it measures in. True only when that changed the UCS; other kinds of dimension leave it.
        /// </summary>
        public static bool SetCurentUcs(Dimension dimension)
        {
            RotatedDimension linear = dimension as RotatedDimension;
            if (linear == null)
                return false;
            Vector3d xAxis = MeasuredDirection(linear);
            Vector3d zAxis = linear.Normal.GetNormal();
            Matrix3d ucs = Matrix3d.AlignCoordinateSystem(new Point3d(), Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
                linear.XLine1Point, xAxis, zAxis.CrossProduct(xAxis), zAxis);
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            if (ed.CurrentUserCoordinateSystem.IsEqualTo(ucs))
                return false;
            ed.CurrentUserCoordinateSystem = ucs;
            return true;
        }

        /// <summary>
        /// A point typed in the current UCS, in world coordinates; null on Enter or Esc.
        /// </summary>
        private static Point3d? GetPoint(string message, bool allowNone)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            PromptPointResult result = ed.GetPoint(new PromptPointOptions(message) { AllowNone = allowNone });
            return result.Status == PromptStatus.OK ? result.Value.TransformBy(ed.CurrentUserCoordinateSystem) : (Point3d?)null;
        }

        /// <summary>
        /// Adds the dimension to model space in the UCS's plane and remembers it as the last one.
        /// </summary>
        private static void AddDimension(Point3d xLine1, Point3d xLine2, Point3d dimLine, Vector3d direction)
        {
            Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
            Database db = HostApplicationServices.WorkingDatabase;
            Vector3d normal = Vector3d.ZAxis.TransformBy(ed.CurrentUserCoordinateSystem);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable blocks = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                BlockTableRecord modelSpace = (BlockTableRecord)tr.GetObject(blocks[BlockTableRecord.ModelSpace], OpenMode.ForWrite);
                RotatedDimension dimension = new RotatedDimension(direction.AngleOnPlane(new Plane(new Point3d(), normal)), xLine1, xLine2, dimLine, "", db.Dimstyle);
                dimension.Normal = normal;
                _lastDimension = modelSpace.AppendEntity(dimension);
                tr.AddNewlyCreatedDBObject(dimension, true);
                ed.WriteMessage("\nDimension text = {0}", Math.Round(dimension.Measurement, 2));
                tr.Commit();
            }
        }

        /// <summary>
        /// As AutoCAD's linear dimension: two extension line origins, then the dimension line's
        /// location. A location beside the two points measures along the UCS's Y axis, one above or
        /// below them along its X axis.
        /// </summary>
        public static void DimLinear()
        {
            Point3d? first = GetPoint("\nSpecify first extension line origin: ", false);
            Point3d? second = first == null ? null : GetPoint("\nSpecify second extension line origin: ", false);
            Point3d? location = second == null ? null : GetPoint("\nSpecify dimension line location: ", false);
            if (location == null)
                return;
            Matrix3d toUcs = Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem.Inverse();
            Point3d p1 = first.Value.TransformBy(toUcs), p2 = second.Value.TransformBy(toUcs), at = location.Value.TransformBy(toUcs);
            Func<double, double, double, bool> between = (v, a, b) => v > Math.Min(a, b) && v < Math.Max(a, b);
            bool alongX = between(at.X, p1.X, p2.X) || (!between(at.Y, p1.Y, p2.Y) && Math.Abs(p2.X - p1.X) >= Math.Abs(p2.Y - p1.Y));
            Vector3d direction = (alongX ? Vector3d.XAxis : Vector3d.YAxis).TransformBy(Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem);
            AddDimension(first.Value, second.Value, location.Value, direction);
        }

        /// <summary>
        /// The last dimension placed in this drawing, or null after saying there is none.
        /// </summary>
        private static RotatedDimension LastDimension(Transaction tr)
        {
            if (!_lastDimension.IsNull && _lastDimension.Database == HostApplicationServices.WorkingDatabase)
                return (RotatedDimension)tr.GetObject(_lastDimension, OpenMode.ForRead);
            Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\nNo dimension has been placed yet. Place a linear one first.");
            return null;
        }

        /// <summary>
        /// Asks for second extension line origins until Enter. Each new dimension starts from the
        /// last one's first point (baseline) or second point (continue) and measures the same way;
        /// a baseline dimension line lies DIMDLI further out.
        /// </summary>
        private static void DimensionFromLast(bool baseline)
        {
            double spacing = Convert.ToDouble(Application.GetSystemVariable("DIMDLI"));
            while (true)
            {
                RotatedDimension last;
                using (Transaction tr = HostApplicationServices.WorkingDatabase.TransactionManager.StartTransaction())
                {
                    last = LastDimension(tr);
                    tr.Commit();
                }
                Point3d? next = last == null ? null : GetPoint("\nSpecify a second extension line origin: ", true);
                if (next == null)
                    return;
                Vector3d direction = MeasuredDirection(last);
                Point3d dimLine = last.DimLinePoint;
                if (baseline)
                {
                    Vector3d outward = (last.DimLinePoint - last.XLine1Point) - (last.DimLinePoint - last.XLine1Point).DotProduct(direction) * direction;
                    dimLine = dimLine + (outward.Length > 0 ? spacing * outward.GetNormal() : new Vector3d());
                }
                AddDimension(baseline ? last.XLine1Point : last.XLine2Point, next.Value, dimLine, direction);
            }
        }

        public static void DimensionBaseline()
        {
            DimensionFromLast(true);
        }

        public static void DimensionContinue()
        {
            DimensionFromLast(false);
        }
    }
}
