using Autodesk.AutoCAD.Geometry;

using System;

using exception = Autodesk.AutoCAD.Runtime.Exception;

namespace CustomCurves {

    /// <summary>
    /// The right arc starts on the X axis at half the width, the middle arc crosses the Y axis at
    /// the given height, and the left arc mirrors the right one.
    /// </summary>
    class BasketHandleThreeCenters : BasketHandle {

        // Вычисляет дуги корзины-дуги и линии, по которым проходят дуги
        protected override CircularArc2d[] GetArcs() {
            double originRadius = width / 2;        // Радиус больших дуг
            var startPoint = new Point2d(originRadius, 0);      // Точка, где правая дуга пересекает ось X

            // Считаем перпендикуляр, соединяющий точку startPoint с второй дугой
            var endPoint = new Point2d(0, height);      // Точка, где средняя дуга пересекает ось Y
            // The segment runs from the right start point toward the top point, shortened by the
            // difference between the large radius and the height.
            var midLine = new LineSegment2d(startPoint, (endPoint - startPoint).GetNormal() * (startPoint.GetDistanceTo(endPoint) - (originRadius - height)));
            var perpendicular = midLine.GetBisector();

            // Считаем пересечения перпендикуляра и осей XY. В эти точки будут "вставлены" правая и левая дуги
            var radiusPoint1 = perpendicular.IntersectWith(new Line2d(Point2d.Origin, Vector2d.XAxis))[0];
            // Both centres lie on the perpendicular bisector, which keeps each centre equidistant
            // from the ends of that segment so the arcs meet there.
            var radiusPoint2 = perpendicular.IntersectWith(new Line2d(Point2d.Origin, Vector2d.YAxis))[0];

            // Зеркалим точку, чтобы вычислить начало левой дуги
            var radiusPoint3 = new Point2d(-radiusPoint1.X, radiusPoint1.Y);

            // Считаем направление для средней дуги
            var middleDirection = height > originRadius ? radiusPoint2 - radiusPoint1 : radiusPoint1 - radiusPoint2;

            // Считаем начальный угол для правой и левой дуг
            var startAngle = Vector2d.XAxis.GetAngleTo(middleDirection);

            // Считаем угол для средней дуги
            var deltaAngle = middleDirection.GetAngleTo(Vector2d.YAxis) * 2;

            // Возвращаем все три дуги
            return new[] {
                new CircularArc2d(                      // Правая дуга
                    radiusPoint1,
                    radiusPoint1.GetDistanceTo(startPoint),
                    0,
                    startAngle,
                    Vector2d.XAxis,
                    false),

                new CircularArc2d(                      // Средняя дуга
                    radiusPoint2,
                    radiusPoint2.GetDistanceTo(endPoint),
                    startAngle,
                    startAngle + deltaAngle,
                    Vector2d.XAxis,
                    false),

                new CircularArc2d(                      // Левая дуга
                    radiusPoint3,
                    radiusPoint1.GetDistanceTo(startPoint),
                    startAngle + deltaAngle,
                    Math.PI,
                    Vector2d.XAxis,
                    false),
            };
        }

        // Конструктор корзины с вычислением arcs из трязи точек
        public BasketHandleThreeCenters(Point2d startPoint, Point2d endPoint, double height) : base(startPoint, endPoint, height) { }
    }
}
