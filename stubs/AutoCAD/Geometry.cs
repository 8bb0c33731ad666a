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

        public Point3d TransformBy(Matrix3d matrix)
        {
            return matrix.Apply(this);
        }

        public static Vector3d operator -(Point3d a, Point3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public static Point3d operator +(Point3d p, Vector3d v)
        {
            return new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }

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

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Vector3d XAxis { get { return new Vector3d(1, 0, 0); } }
        public static Vector3d YAxis { get { return new Vector3d(0, 1, 0); } }
        public static Vector3d ZAxis { get { return new Vector3d(0, 0, 1); } }

        public double X { get; }
        public double Y { get; }
        public double Z { get; }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        public Vector3d GetNormal()
        {
            return new Vector3d(X / Length, Y / Length, Z / Length);
        }

        public Vector3d CrossProduct(Vector3d v)
        {
            return new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        }

        public double DotProduct(Vector3d v)
        {
            return X * v.X + Y * v.Y + Z * v.Z;
        }

        public static Vector3d operator *(double factor, Vector3d v)
        {
            return new Vector3d(factor * v.X, factor * v.Y, factor * v.Z);
        }

        public static Vector3d operator +(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Vector3d operator -(Vector3d a, Vector3d b)
        {
            return new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        public Vector3d TransformBy(Matrix3d matrix)
        {
            return matrix.Apply(new Point3d(X, Y, Z)) - matrix.Apply(new Point3d());
        }

        /// <summary>
        /// Turned by angle (radians) counter-clockwise about axis.
        /// </summary>
        public Vector3d RotateBy(double angle, Vector3d axis)
        {
            var k = axis.GetNormal();
            return Math.Cos(angle) * this + Math.Sin(angle) * k.CrossProduct(this) + (k.DotProduct(this) * (1 - Math.Cos(angle))) * k;
        }

        /// <summary>
        /// The angle of the vector projected onto the plane, from the plane's X axis, counter-
        /// clockwise about its normal, 0 to 2 pi.
        /// </summary>
        public double AngleOnPlane(Plane plane)
        {
            var angle = Math.Atan2(DotProduct(plane.YAxis), DotProduct(plane.XAxis));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
    }

    /// <summary>
    /// A plane through a point with a normal. Its X axis follows AutoCAD's arbitrary axis rule,
    /// as the object coordinate systems of planar entities do.
    /// </summary>
    public sealed class Plane
    {
        public Plane(Point3d origin, Vector3d normal)
        {
            Normal = normal.GetNormal();
            var near = Math.Abs(Normal.X) < 1.0 / 64 && Math.Abs(Normal.Y) < 1.0 / 64;
            XAxis = (near ? Vector3d.YAxis : Vector3d.ZAxis).CrossProduct(Normal).GetNormal();
            YAxis = Normal.CrossProduct(XAxis);
        }

        public Vector3d Normal { get; }
        internal Vector3d XAxis { get; }
        internal Vector3d YAxis { get; }
    }

    /// <summary>
    /// Points in the order they were added.
    /// </summary>
    public sealed class Point3dCollection : System.Collections.Generic.List<Point3d>
    {
    }

    /// <summary>
    /// A rigid transformation, as coordinate systems give it: a rotation and a translation.
    /// </summary>
    public struct Matrix3d
    {
        // Where the world's axes and origin go.
        private readonly Vector3d _x, _y, _z;
        private readonly Point3d _origin;
        private readonly bool _set;

        private Matrix3d(Point3d origin, Vector3d xAxis, Vector3d yAxis, Vector3d zAxis)
        {
            _origin = origin;
            _x = xAxis;
            _y = yAxis;
            _z = zAxis;
            _set = true;
        }

        /// <summary>
        /// From the plane's own coordinates (its X axis by the arbitrary axis rule) to the world.
        /// </summary>
        public static Matrix3d PlaneToWorld(Vector3d normal)
        {
            var plane = new Plane(new Point3d(), normal);
            return new Matrix3d(new Point3d(), plane.XAxis, plane.YAxis, plane.Normal);
        }

        public static Matrix3d Identity
        {
            get { return new Matrix3d(new Point3d(), Vector3d.XAxis, Vector3d.YAxis, Vector3d.ZAxis); }
        }

        private Vector3d XAxis { get { return _set ? _x : Vector3d.XAxis; } }
        private Vector3d YAxis { get { return _set ? _y : Vector3d.YAxis; } }
        private Vector3d ZAxis { get { return _set ? _z : Vector3d.ZAxis; } }

        /// <summary>
        /// Maps the first coordinate system onto the second; from the world's axes this is the
        /// matrix of a UCS. The axes must be unit vectors at right angles.
        /// </summary>
        public static Matrix3d AlignCoordinateSystem(Point3d fromOrigin, Vector3d fromXAxis, Vector3d fromYAxis, Vector3d fromZAxis,
                                                     Point3d toOrigin, Vector3d toXAxis, Vector3d toYAxis, Vector3d toZAxis)
        {
            var from = new Matrix3d(fromOrigin, fromXAxis, fromYAxis, fromZAxis);
            var to = new Matrix3d(toOrigin, toXAxis, toYAxis, toZAxis);
            return to.Compose(from.Inverse());
        }

        private Matrix3d Compose(Matrix3d inner)
        {
            var outer = this;
            var zero = Apply(new Point3d());
            Func<Vector3d, Vector3d> rotate = v => outer.Apply(new Point3d(v.X, v.Y, v.Z)) - zero;
            return new Matrix3d(Apply(inner.Apply(new Point3d())), rotate(inner.XAxis), rotate(inner.YAxis), rotate(inner.ZAxis));
        }

        /// <summary>
        /// Equal within a millionth in every origin and axis coordinate.
        /// </summary>
        public bool IsEqualTo(Matrix3d other)
        {
            Func<Vector3d, Vector3d, bool> same = (a, b) => (a - b).Length < 1e-6;
            return same(_origin - new Point3d(), other._origin - new Point3d()) && same(XAxis, other.XAxis) && same(YAxis, other.YAxis) && same(ZAxis, other.ZAxis);
        }

        public Matrix3d Inverse()
        {
            var x = new Vector3d(XAxis.X, YAxis.X, ZAxis.X);
            var y = new Vector3d(XAxis.Y, YAxis.Y, ZAxis.Y);
            var z = new Vector3d(XAxis.Z, YAxis.Z, ZAxis.Z);
            var o = new Point3d(-(x.X * _origin.X + y.X * _origin.Y + z.X * _origin.Z),
                                -(x.Y * _origin.X + y.Y * _origin.Y + z.Y * _origin.Z),
                                -(x.Z * _origin.X + y.Z * _origin.Y + z.Z * _origin.Z));
            return new Matrix3d(o, x, y, z);
        }

        internal Point3d Apply(Point3d p)
        {
            return new Point3d(_origin.X + p.X * XAxis.X + p.Y * YAxis.X + p.Z * ZAxis.X,
                               _origin.Y + p.X * XAxis.Y + p.Y * YAxis.Y + p.Z * ZAxis.Y,
                               _origin.Z + p.X * XAxis.Z + p.Y * YAxis.Z + p.Z * ZAxis.Z);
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
