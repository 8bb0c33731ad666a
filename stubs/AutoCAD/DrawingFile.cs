// Stand-in for AutoCAD's drawing files: the stand-in reads drawings in a plain XML text format of its
// own, not real DWG. Example:
//
// <drawing>
//   <layer name="CABLE" rgb="255,0,0" />            (or color="3": a colour index)
//   <regapp name="SAFECAD" />
//   <block name="POLYCARBONATE">
//     <attdef tag="ARTICLENO" text="40-039-12" />
//   </block>
//   <insert handle="2A" block="POLYCARBONATE" at="0,0,0" scale="2020,1,864" rotation="0" layer="0">
//     <xdata app="SAFECAD" text="..." />
//   </insert>
//   <polyline3d handle="30" points="0,0,0 1000,0,0 1000,500,0" closed="false" />
//   <dimension handle="31" xline1="0,0,0" xline2="1000,0,0" dimline="500,300,0" rotation="0" normal="0,0,1" />
// </drawing>
//
// Entities directly under <drawing> are in model space, the others in their block. Handles are
// hexadecimal, above F (the tables take the first ones) and optional; blocks, layers and application
// names are created when first named.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.DatabaseServices
{
    internal static class DrawingFile
    {
        internal static void Read(Database database, string fileName)
        {
            var root = XDocument.Load(fileName).Root;
            if (root == null || root.Name != "drawing")
                throw new InvalidDataException(fileName + " is not a drawing.");

            foreach (var layer in root.Elements("layer"))
            {
                var record = Layer(database, (string)layer.Attribute("name"));
                var rgb = (string)layer.Attribute("rgb");
                if (rgb != null)
                {
                    var parts = rgb.Split(',').Select(byte.Parse).ToArray();
                    record.Color = Color.FromRgb(parts[0], parts[1], parts[2]);
                }
                else if (layer.Attribute("color") != null)
                    record.Color = Color.FromIndex((short)layer.Attribute("color"));
            }
            foreach (var regApp in root.Elements("regapp"))
                RegisterApplication(database, (string)regApp.Attribute("name"));
            foreach (var block in root.Elements("block"))
                ReadEntities(database, Block(database, (string)block.Attribute("name")), block);
            ReadEntities(database, database.ModelSpace, root);
        }

        private static LayerTableRecord Layer(Database database, string name)
        {
            var layers = (LayerTable)database.Get(database.LayerTableId);
            return (LayerTableRecord)database.Get(layers.Has(name) ? layers[name] : layers.Add(new LayerTableRecord { Name = name }));
        }

        private static void RegisterApplication(Database database, string name)
        {
            var regApps = (RegAppTable)database.Get(database.RegAppTableId);
            if (!regApps.Has(name))
                regApps.Add(new RegAppTableRecord { Name = name });
        }

        private static BlockTableRecord Block(Database database, string name)
        {
            var blocks = (BlockTable)database.Get(database.BlockTableId);
            return (BlockTableRecord)database.Get(blocks.Has(name) ? blocks[name] : blocks.Add(new BlockTableRecord { Name = name }));
        }

        private static Point3d Point(XElement element, string name)
        {
            Point3d point;
            var text = (string)element.Attribute(name);
            if (text == null)
                return new Point3d();
            if (!Point3d.TryParse(text, out point))
                throw new InvalidDataException("Not a point: " + text);
            return point;
        }

        private static void ReadEntities(Database database, BlockTableRecord owner, XElement parent)
        {
            foreach (var element in parent.Elements())
            {
                Entity entity;
                switch (element.Name.LocalName)
                {
                    case "attdef":
                        entity = new AttributeDefinition { Tag = (string)element.Attribute("tag"), TextString = (string)element.Attribute("text") ?? "" };
                        break;
                    case "insert":
                        var scale = Point(element, "scale");
                        entity = new BlockReference
                        {
                            BlockTableRecord = Block(database, (string)element.Attribute("block")).ObjectId,
                            Position = Point(element, "at"),
                            Rotation = (double?)element.Attribute("rotation") ?? 0,
                            ScaleFactors = element.Attribute("scale") == null ? new Scale3d(1, 1, 1) : new Scale3d(scale.X, scale.Y, scale.Z)
                        };
                        break;
                    case "polyline3d":
                        var polyline = new Polyline3d { Closed = (bool?)element.Attribute("closed") ?? false };
                        foreach (var text in ((string)element.Attribute("points") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            Point3d vertex;
                            if (!Point3d.TryParse(text, out vertex))
                                throw new InvalidDataException("Not a point: " + text);
                            polyline.Vertices.Add(vertex);
                        }
                        entity = polyline;
                        break;
                    case "dimension":
                        entity = new RotatedDimension
                        {
                            XLine1Point = Point(element, "xline1"),
                            XLine2Point = Point(element, "xline2"),
                            DimLinePoint = Point(element, "dimline"),
                            Rotation = (double?)element.Attribute("rotation") ?? 0,
                            Normal = element.Attribute("normal") == null ? Vector3d.ZAxis : Point(element, "normal") - new Point3d()
                        };
                        break;
                    default:
                        continue;
                }
                var handle = element.Attribute("handle") == null ? 0 : long.Parse((string)element.Attribute("handle"), NumberStyles.HexNumber);
                owner.AppendEntity(entity, handle);
                entity.SetLayerUnchecked(Layer(database, (string)element.Attribute("layer") ?? "0").Name);
                entity.ColorIndex = (int?)element.Attribute("color") ?? 256;
                var xData = new List<TypedValue>();
                foreach (var app in element.Elements("xdata"))
                {
                    var name = (string)app.Attribute("app");
                    RegisterApplication(database, name);
                    xData.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, name));
                    if (app.Attribute("text") != null)
                        xData.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, (string)app.Attribute("text")));
                }
                if (xData.Count > 0)
                    entity.XData = new ResultBuffer(xData.ToArray());
            }
        }
    }
}
