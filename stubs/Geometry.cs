// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry points, vectors and matrices: only the members that
// CustomCurves calls, computing for real.
using System;

namespace Autodesk.AutoCAD.Geometry {
    /// <summary>
    /// Equality here is exact, field by field; AutoCAD's Point2d compares within a tolerance.
    /// </summary>
    public readonly record struct Point2d(double X, double Y) {
        public static Point2d Origin => new Point2d(0, 0);

        public double GetDistanceTo(Point2d point) => (this - point).Length;

        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);

        internal Point2d Add(Vector2d vector) => new Point2d(X + vector.X, Y + vector.Y);
    }

    public readonly record struct Point3d(double X, double Y, double Z);

    public readonly record struct Vector2d(double X, double Y) {
        public static Vector2d XAxis => new Vector2d(1, 0);

        public static Vector2d YAxis => new Vector2d(0, 1);

        // From the X axis, 0 to 2π
        public double Angle => (Math.Atan2(Y, X) + 2 * Math.PI) % (2 * Math.PI);

        internal double Length => Math.Sqrt(X * X + Y * Y);

        public Vector2d GetNormal() => this * (1 / Length);

        public Vector2d Negate() => this * -1;

        // Unsigned, 0 to π
        public double GetAngleTo(Vector2d vector) => Math.Abs(Math.Atan2(X * vector.Y - Y * vector.X, X * vector.X + Y * vector.Y));

        public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a.X + b.X, a.Y + b.Y);

        public static Vector2d operator *(Vector2d vector, double factor) => new Vector2d(vector.X * factor, vector.Y * factor);
    }

    // x' = xx·x + xy·y + dx, y' = yx·x + yy·y + dy
    public struct Matrix2d {
        readonly double xx, xy, yx, yy, dx, dy;

        Matrix2d(double xx, double xy, double yx, double yy, double dx, double dy) {
            this.xx = xx;
            this.xy = xy;
            this.yx = yx;
            this.yy = yy;
            this.dx = dx;
            this.dy = dy;
        }

        public static Matrix2d Displacement(Vector2d vector) => new Matrix2d(1, 0, 0, 1, vector.X, vector.Y);

        // Counter-clockwise about the point
        public static Matrix2d Rotation(double angle, Point2d center) {
            var cos = Math.Cos(angle);
            var sin = Math.Sin(angle);
            return new Matrix2d(cos, -sin, sin, cos, center.X - cos * center.X + sin * center.Y, center.Y - sin * center.X - cos * center.Y);
        }

        // Applies b first, then a
        public static Matrix2d operator *(Matrix2d a, Matrix2d b) {
            var x = a.Apply(new Vector2d(b.xx, b.yx));
            var y = a.Apply(new Vector2d(b.xy, b.yy));
            var d = a.Apply(new Point2d(b.dx, b.dy));
            return new Matrix2d(x.X, y.X, x.Y, y.Y, d.X, d.Y);
        }

        internal Vector2d Apply(Vector2d vector) => new Vector2d(xx * vector.X + xy * vector.Y, yx * vector.X + yy * vector.Y);

        internal Point2d Apply(Point2d point) => new Point2d(dx, dy).Add(Apply(new Vector2d(point.X, point.Y)));
    }
}
