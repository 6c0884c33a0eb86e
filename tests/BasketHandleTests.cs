/*
 * Checks both basket handles on the same span, from (10, 0) to (0, 0) with height 3. The arcs must
 * chain from start to end, and the polyline must have a vertex at each arc start plus the end. The
 * middle segment's bulge must put the arch's top at (5, 3), above the chord's midpoint at the
 * given height. The seven-centers arch must also pass, at its third vertex, through the point at
 * π/4 on the ellipse with semi-axes 5 and 3 about (5, 0). Coincident points or a zero height must
 * throw with OutOfRange.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using System;

using Xunit;

using exception = Autodesk.AutoCAD.Runtime.Exception;

namespace CustomCurves {
    public class BasketHandleTests {

        [Fact]
        public void ThreeCentersChainsArcsOverTheHeight() {
            var polyline = AssertChained(new BasketHandleThreeCenters(new Point2d(10, 0), new Point2d(0, 0), 3));
            AssertPoint(new Point2d(5, 3), MiddleSegmentMidpoint(polyline));
        }

        [Fact]
        public void SevenCentersPassesThroughTheEllipsePoint() {
            var polyline = AssertChained(new BasketHandleSevenCenters(new Point2d(10, 0), new Point2d(0, 0), 3));
            AssertPoint(new Point2d(5 + 5 * Math.Cos(Math.PI / 4), 3 * Math.Sin(Math.PI / 4)), polyline.GetPoint2dAt(2));
            AssertPoint(new Point2d(5, 3), MiddleSegmentMidpoint(polyline));
        }

        [Theory]
        [InlineData(10, 0, 3)]
        [InlineData(0, 0, 0)]
        public void CoincidentPointsOrNoHeightAreOutOfRange(double endX, double endY, double height) {
            // The first case makes the end equal the start (10, 0); the second gives a height of
            // 0.
            var error = Assert.Throws<exception>(() => new BasketHandleThreeCenters(new Point2d(10, 0), new Point2d(endX, endY), height));
            Assert.Equal(ErrorStatus.OutOfRange, error.ErrorStatus);
        }

        // Each arc starts where the one before ended; the polyline has a vertex at each arc start and at the end
        static Polyline AssertChained(BasketHandle basketHandle) {
            var arcs = basketHandle.Arcs;
            var polyline = basketHandle.ToPolyline();
            Assert.Equal(arcs.Length + 1, polyline.NumberOfVertices);
            for (int i = 0; i < arcs.Length; i++) {
                // The first arc must begin at the start point the constructor was given, and each
                // later arc where the one before it ended.
                AssertPoint(i == 0 ? new Point2d(10, 0) : arcs[i - 1].EndPoint, arcs[i].StartPoint);
                AssertPoint(arcs[i].StartPoint, polyline.GetPoint2dAt(i));
            }
            AssertPoint(new Point2d(0, 0), arcs[arcs.Length - 1].EndPoint);
            AssertPoint(new Point2d(0, 0), polyline.GetPoint2dAt(arcs.Length));
            return polyline;
        }

        // The arc's midpoint lies bulge * chord / 2 to the right of the chord
        static Point2d MiddleSegmentMidpoint(Polyline polyline) {
            // With n vertices there are n−1 arcs, and (n−1)/2 picks the middle one when that count
            // is odd; for example, 4 vertices give segment 1 of segments 0 to 2.
            var i = (polyline.NumberOfVertices - 1) / 2;
            var start = polyline.GetPoint2dAt(i);
            var chord = polyline.GetPoint2dAt(i + 1) - start;
            var bulge = polyline.GetBulgeAt(i);
            return new Point2d(start.X + chord.X / 2 + chord.Y * bulge / 2, start.Y + chord.Y / 2 - chord.X * bulge / 2);
        }

        internal static void AssertPoint(Point2d expected, Point2d actual) {
            // Both values are rounded to 9 decimal places before comparing, which absorbs
            // floating-point error from the arc geometry.
            Assert.Equal(expected.X, actual.X, 9);
            Assert.Equal(expected.Y, actual.Y, 9);
        }
    }
}
