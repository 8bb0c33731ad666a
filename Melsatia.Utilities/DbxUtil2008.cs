using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Melsatia.Utilities
{
	/// <summary>
	/// The drawing engine's part that works on the active drawing: the settings it is handed, the
	/// names it tags the drawing with, and the steps of a block annotation. The annotation steps
	/// open objects through the transaction the command holds.
	/// </summary>
	public static class DbxUtil2008
	{
		private struct ScLayer
		{
			public string Name;
			public int ColorIndex, A, R, G, B;
		}

		private struct FocusLight
		{
			public string Name, Description, ArticleNo;
			public double ProtectionHeight;
		}

		private static readonly List<ScLayer> ScLayers = new List<ScLayer>();
		private static readonly List<FocusLight> FocusLights = new List<FocusLight>();

		/// <summary>
		/// What AnnotationSetLayerAndUcs changed, for AnnotationInsertFinish to restore.
		/// </summary>
		private static string m_LayerBeforeAnnotation;
		private static Matrix3d m_UcsBeforeAnnotation;

		/// <summary>
		/// Whether the engine updates its objects as the drawing changes.
		/// </summary>
		public static bool EnableUpdate { get; set; }

		public static string ElectricalCableLayer { get { return "SC_ELECTRICAL_CABLE"; } }
		public static string ElectricalCableName { get { return "ELECTRICAL_CABLE"; } }
		public static string SafeCAD_XDataAppName { get { return "SAFECAD"; } }

		/// <summary>
		/// The width of a fence profile.
		/// </summary>
		public static double ProfileWidth { get { return 44; } }

		#region Global values
		public static double InitialHeight { get; private set; }
		public static double MinDistanceBetweenVerticals { get; private set; }
		public static double InitialVertDistanceForEconomyFence { get; private set; }
		public static double AdditionalFenceThickness { get; private set; }
		public static double FenceArrowLength { get; private set; }
		public static double MaterialDimensionTextHeight { get; private set; }
		public static double SegmentNumberTextHeight { get; private set; }
		public static string SafeCadFolder { get; private set; }
		public static string ReportsFolder { get; private set; }
		public static string ReportsTemplateFolder { get; private set; }
		public static string SymbolFolder { get; private set; }
		public static string SerialNumber { get; private set; }
		public static long Reserved1 { get; private set; }

		public static void SetGlobalVariables(double initialHeight, double minDistanceBetweenVerticals, double initialVertDistanceForEconomyFence,
			double additionalFenceThickness, double fenceArrowLength, double materialDimensionTextHeight, double segmentNumberTextHeight,
			string safeCadFolder, string reportsFolder, string reportsTemplateFolder, string symbolFolder, string serialNumber, long reserved1)
		{
			InitialHeight = initialHeight;
			MinDistanceBetweenVerticals = minDistanceBetweenVerticals;
			InitialVertDistanceForEconomyFence = initialVertDistanceForEconomyFence;
			AdditionalFenceThickness = additionalFenceThickness;
			FenceArrowLength = fenceArrowLength;
			MaterialDimensionTextHeight = materialDimensionTextHeight;
			SegmentNumberTextHeight = segmentNumberTextHeight;
			SafeCadFolder = safeCadFolder;
			ReportsFolder = reportsFolder;
			ReportsTemplateFolder = reportsTemplateFolder;
			SymbolFolder = symbolFolder;
			SerialNumber = serialNumber;
			Reserved1 = reserved1;
		}

		public static void GlobVarsClearScLayers()
		{
			ScLayers.Clear();
		}

		public static void GlobVarsAddScLayer(string layerName, int colorIndex, int a, int r, int g, int b)
		{
			ScLayers.Add(new ScLayer { Name = layerName, ColorIndex = colorIndex, A = a, R = r, G = g, B = b });
		}

		public static void FocusLightCollectionClear()
		{
			FocusLights.Clear();
		}

		public static void FocusLightCollectionAdd(string name, string description, string articleNo, double protectionHeight)
		{
			FocusLights.Add(new FocusLight { Name = name, Description = description, ArticleNo = articleNo, ProtectionHeight = protectionHeight });
		}
		#endregion

		/// <summary>
		/// True when the block reference carries this application's XData naming the double
		/// polycarbonate material.
		/// </summary>
		public static bool isFromDoublePolycarbonate(ObjectId blockRefId)
		{
			ResultBuffer xData = HostApplicationServices.WorkingDatabase.TransactionManager.GetObject(blockRefId, OpenMode.ForRead).XData;
			bool ours = false;
			foreach (TypedValue value in xData == null ? new TypedValue[0] : xData.AsArray())
			{
				if (value.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
					ours = (string)value.Value == SafeCAD_XDataAppName;
				else if (ours && value.TypeCode == (int)DxfCode.ExtendedDataAsciiString && (string)value.Value == WallMaterialCollectionW.DoublePolycarbonate)
					return true;
			}
			return false;
		}

		#region Block annotation
		/// <summary>
		/// Asks for a block reference. The article number is its definition's attribute (the last
		/// one other than DESCRIPTION), the description that of the DESCRIPTION attribute. The
		/// symbols are drawn one unit wide in each direction they are scaled in, so the length and
		/// height are the X and Z scale factors that are not 1, in that order: 2020 x 1 x 864 gives
		/// 2020 and 864, 1 x 1 x 2000 gives 2000 and 0. Esc throws UserBreak.
		/// </summary>
		public static void GetAnnotationParameters(ref string articleNo, ref string articleDescription, ref double length, ref double height,
			ref Point3d blockPosition, ref Point3d onPoint, ref ObjectId blockId)
		{
			Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
			PromptEntityOptions options = new PromptEntityOptions("\nSelect the block to annotate: ");
			options.SetRejectMessage("\nThe object must be a block.");
			options.AddAllowedClass(typeof(BlockReference), true);
			PromptEntityResult picked = ed.GetEntity(options);
			if (picked.Status != PromptStatus.OK)
				throw new Autodesk.AutoCAD.Runtime.Exception(ErrorStatus.UserBreak);

			TransactionManager tm = HostApplicationServices.WorkingDatabase.TransactionManager;
			BlockReference block = (BlockReference)tm.GetObject(picked.ObjectId, OpenMode.ForRead);
			articleNo = "";
			articleDescription = "";
			foreach (ObjectId id in (BlockTableRecord)tm.GetObject(block.BlockTableRecord, OpenMode.ForRead))
			{
				AttributeDefinition attribute = tm.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
				if (attribute != null && attribute.Tag == "DESCRIPTION")
					articleDescription = attribute.TextString;
				else if (attribute != null)
					articleNo = attribute.TextString;
			}
			double[] sizes = new[] { block.ScaleFactors.X, block.ScaleFactors.Z }.Select(Math.Abs).Where(size => size != 1).ToArray();
			length = sizes.Length > 0 ? sizes[0] : 0;
			height = sizes.Length > 1 ? sizes[1] : 0;
			blockPosition = block.Position;
			onPoint = picked.PickedPoint;
			blockId = picked.ObjectId;
		}

		/// <summary>
		/// Makes the annotation layer current, creating it when missing (in its colour when it is
		/// one of the engine's layers), switches ORTHOMODE off and sets the UCS for the plane:
		/// the vertical plane along the block through the picked point (parallel to the fence) or
		/// through the block (the segment's plane), the current UCS, or the plane normal to the view
		/// through the picked point. leaderCmd is the picked point in that UCS, as LEADER's first
		/// point; orthoState is ORTHOMODE as it was.
		/// </summary>
		public static void AnnotationSetLayerAndUcs(string layer, DlgBlockAnnotationDataW.AnnotationPlaneW plane, Point3d blockPosition,
			Point3d onPoint, ObjectId blockId, ref string leaderCmd, ref bool orthoState)
		{
			Database db = HostApplicationServices.WorkingDatabase;
			LayerTable layers = (LayerTable)db.TransactionManager.GetObject(db.LayerTableId, OpenMode.ForWrite);
			if (!layers.Has(layer))
			{
				LayerTableRecord record = new LayerTableRecord { Name = layer };
				foreach (ScLayer scLayer in ScLayers.Where(scLayer => string.Equals(scLayer.Name, layer, StringComparison.OrdinalIgnoreCase)))
					record.Color = Color.FromRgb((byte)scLayer.R, (byte)scLayer.G, (byte)scLayer.B);
				layers.Add(record);
			}
			m_LayerBeforeAnnotation = (string)Application.GetSystemVariable("CLAYER");
			Application.SetSystemVariable("CLAYER", layer);

			orthoState = Convert.ToInt16(Application.GetSystemVariable("ORTHOMODE")) != 0;
			Application.SetSystemVariable("ORTHOMODE", 0);

			Editor ed = Application.DocumentManager.MdiActiveDocument.Editor;
			m_UcsBeforeAnnotation = ed.CurrentUserCoordinateSystem;
			double rotation = ((BlockReference)db.TransactionManager.GetObject(blockId, OpenMode.ForRead)).Rotation;
			Vector3d along = new Vector3d(Math.Cos(rotation), Math.Sin(rotation), 0);
			Matrix3d ucs = m_UcsBeforeAnnotation;
			switch (plane)
			{
				case DlgBlockAnnotationDataW.AnnotationPlaneW.ParallelToFencePlane:
					ucs = Ucs(onPoint, along, Vector3d.ZAxis);
					break;
				case DlgBlockAnnotationDataW.AnnotationPlaneW.PlaneOfTheSegment:
					ucs = Ucs(blockPosition, along, Vector3d.ZAxis);
					break;
				case DlgBlockAnnotationDataW.AnnotationPlaneW.NormalToViewDirection:
					Point3d view = (Point3d)Application.GetSystemVariable("VIEWDIR");
					Vector3d normal = new Vector3d(view.X, view.Y, view.Z).GetNormal();
					Vector3d xAxis = Math.Abs(normal.X) < 1.0 / 64 && Math.Abs(normal.Y) < 1.0 / 64 ? Vector3d.XAxis : Vector3d.ZAxis.CrossProduct(normal).GetNormal();
					ucs = Ucs(onPoint, xAxis, normal.CrossProduct(xAxis));
					break;
			}
			ed.CurrentUserCoordinateSystem = ucs;

			Point3d first = onPoint.TransformBy(ucs.Inverse());
			leaderCmd = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", first.X, first.Y, first.Z);
		}

		private static Matrix3d Ucs(Point3d origin, Vector3d xAxis, Vector3d yAxis)
		{
			return Matrix3d.AlignCoordinateSystem(new Point3d(), Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis,
				origin, xAxis, yAxis, xAxis.CrossProduct(yAxis));
		}

		/// <summary>
		/// Puts back the layer and UCS that AnnotationSetLayerAndUcs found, and ORTHOMODE as
		/// orthoState says.
		/// </summary>
		public static void AnnotationInsertFinish(string layer, ObjectId blockId, bool orthoState)
		{
			Application.SetSystemVariable("CLAYER", m_LayerBeforeAnnotation ?? layer);
			Application.DocumentManager.MdiActiveDocument.Editor.CurrentUserCoordinateSystem = m_UcsBeforeAnnotation;
			Application.SetSystemVariable("ORTHOMODE", orthoState ? 1 : 0);
		}
		#endregion
	}
}
