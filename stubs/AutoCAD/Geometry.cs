// Stand-in for AutoCAD's .NET API, namespaces Autodesk.AutoCAD.Geometry and Autodesk.AutoCAD.Colors:
// points, scale factors and colours of the in-memory drawing.
using System;
using System.Globalization;

namespace Autodesk.AutoCAD.Geometry
{
    public struct Point3d
    {
        public Point3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public double DistanceTo(Point3d point)
        {
            return Math.Sqrt((X - point.X) * (X - point.X) + (Y - point.Y) * (Y - point.Y) + (Z - point.Z) * (Z - point.Z));
        }

        /// <summary>
        /// Reads "x,y,z" in invariant culture; a missing z is 0. Returns false on anything else.
        /// </summary>
        internal static bool TryParse(string text, out Point3d point)
        {
            point = new Point3d();
            var parts = (text ?? "").Split(',');
            var values = new double[3];
            if (parts.Length < 2 || parts.Length > 3)
                return false;
            for (int i = 0; i < parts.Length; i++)
                if (!double.TryParse(parts[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]))
                    return false;
            point = new Point3d(values[0], values[1], values[2]);
            return true;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0},{1},{2})", X, Y, Z);
        }
    }

    public struct Scale3d
    {
        public Scale3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }
    }
}

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>
    /// Either a colour index (1 to 255, 256 ByLayer) or a true colour.
    /// </summary>
    public sealed class Color
    {
        private readonly short _colorIndex;
        private readonly byte _red, _green, _blue;

        private Color(short colorIndex, byte red, byte green, byte blue)
        {
            _colorIndex = colorIndex;
            _red = red;
            _green = green;
            _blue = blue;
        }

        public static Color FromRgb(byte red, byte green, byte blue)
        {
            return new Color(-1, red, green, blue);
        }

        internal static Color FromIndex(short colorIndex)
        {
            return new Color(colorIndex, 0, 0, 0);
        }

        /// <summary>
        /// A colour index prints as its number, a true colour as "r,g,b".
        /// </summary>
        public override string ToString()
        {
            return _colorIndex >= 0 ? _colorIndex.ToString(CultureInfo.InvariantCulture) : string.Format("{0},{1},{2}", _red, _green, _blue);
        }
    }
}
