// Stand-in for AutoCAD's Autodesk.AutoCAD.Geometry lines and arcs: only the members that CustomCurves
// calls, computing for real.
using System;

namespace Autodesk.AutoCAD.Geometry {
    // The infinite line
    public class Line2d(Point2d point, Vector2d direction) {
        readonly Point2d point = point;
        readonly Vector2d direction = direction;

        // null when the lines are parallel
        public Point2d[] IntersectWith(Line2d line) {
            var cross = direction.X * line.direction.Y - direction.Y * line.direction.X;
            if (Math.Abs(cross) <= 1e-12 * direction.Length * line.direction.Length) {
                return null;
            }
            var offset = line.point - point;
            return new[] { point.Add(direction * ((offset.X * line.direction.Y - offset.Y * line.direction.X) / cross)) };
        }
    }

    // Runs from point to point + vector
    public class LineSegment2d(Point2d point, Vector2d vector) {
        // Through the midpoint, perpendicular to the segment
        public Line2d GetBisector() => new Line2d(point.Add(vector * 0.5), new Vector2d(-vector.Y, vector.X));
    }

    // Angles run from the reference vector in the arc's own direction
    public class CircularArc2d {
        Point2d center;
        Vector2d reference;
        readonly double radius;
        readonly bool isClockWise;

        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle, Vector2d referenceVector, bool isClockWise) {
            this.center = center;
            this.radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
            reference = referenceVector.GetNormal();
            this.isClockWise = isClockWise;
        }

        // bulge = tan(included angle / 4): positive runs counter-clockwise, negative clockwise
        public CircularArc2d(Point2d startPoint, Point2d endPoint, double bulge, bool bulgeFlag) {
            var chord = endPoint - startPoint;
            var offset = (1 - bulge * bulge) / (4 * bulge);
            center = startPoint.Add(chord * 0.5).Add(new Vector2d(-chord.Y, chord.X) * offset);
            radius = startPoint.GetDistanceTo(center);
            reference = (startPoint - center).GetNormal();
            EndAngle = 4 * Math.Atan(Math.Abs(bulge));
            isClockWise = bulge < 0;
        }

        public double StartAngle { get; }

        public double EndAngle { get; }

        public Point2d StartPoint => PointAt(StartAngle);

        public Point2d EndPoint => PointAt(EndAngle);

        public void TransformBy(Matrix2d transformation) {
            center = transformation.Apply(center);
            reference = transformation.Apply(reference);
        }

        Point2d PointAt(double angle) => Matrix2d.Rotation(isClockWise ? -angle : angle, center).Apply(center.Add(reference * radius));
    }
}
