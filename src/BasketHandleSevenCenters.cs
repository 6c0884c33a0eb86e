/*
 * Builds a seven-arc basket-handle curve in a local frame where the span runs from (width/2, 0) to
 * (-width/2, 0) and the apex sits at (0, height). The base constructor sets width and height,
 * calls GetArcs, then shifts and rotates the arcs, so GetArcs works only in this frame. Right-half
 * junctions come from intersecting lines, the left half mirrors them, and each arc is given by its
 * two ends and a bulge.
 */
using Autodesk.AutoCAD.Geometry;

using System;

using exception = Autodesk.AutoCAD.Runtime.Exception;

namespace CustomCurves {

    class BasketHandleSevenCenters : BasketHandle {

        // Вычисляет дуги корзины-дуги и линии, по которым проходят дуги
        protected override CircularArc2d[] GetArcs() {

            double originRadius = width / 2;                // Радиус большой дуги
            var originPoint = new Point2d(originRadius, 0);     // Нижняя правая точка корзины-дуги

            // Точки, рассчитанные для чертежа
            var middleCenterPoint =
                new Point2d(originRadius * Math.Cos(Math.PI / 4), height * Math.Sin(Math.PI / 4));      // Правая точка фигуры-дуги
            var topPoint = new Point2d(0, height);              // Верхняя точка корзины-дуги
            var middleCenterPointMirror = new Point2d(-originRadius * Math.Cos(Math.PI / 4), height * Math.Sin(Math.PI / 4));  // Левая точка фигуры-дуги
            var originPointMirror = new Point2d(-originRadius, 0);          // Нижняя левая точка корзины-дуги

            // Считаем направление от нижней правой точки до правой точки фигуры
            var bottomLineDirection = (middleCenterPoint - originPoint).GetNormal();

            // Считаем направление от нижней правой точки до верхней точки 
            var rightLineDirection = (topPoint - originPoint).GetNormal();

            // Считаем направление от правой точки фигуры до верхней точки 
            var middleLineDirection = (topPoint - middleCenterPoint).GetNormal();

            // Adding two unit vectors gives the direction halfway between them; line1 and line2
            // meet at the first junction, and line3 and line4 meet at the second.
            var line1 = new Line2d(originPoint, Vector2d.YAxis + bottomLineDirection);
            var line2 = new Line2d(middleCenterPoint, bottomLineDirection + rightLineDirection);
            var line3 = new Line2d(middleCenterPoint, rightLineDirection + middleLineDirection);
            var line4 = new Line2d(topPoint, Vector2d.XAxis + middleLineDirection.Negate());

            // Разбиваем корзину-дугу на сегменты
            var rightCenterPoint1 = line1.IntersectWith(line2)[0];
            var middleCenterPoint1 = line3.IntersectWith(line4)[0];

            // Mirroring across the Y axis gives the left-half junctions, so the figure stays
            // symmetric.
            var middleCenterPoint1Mirror = new Point2d(-middleCenterPoint1.X, middleCenterPoint1.Y);
            var rightCenterPoint1Mirror = new Point2d(-rightCenterPoint1.X, rightCenterPoint1.Y);

            // Считаем углы
            var middleCenterPointAngle = Math.Tan(Vector2d.YAxis.GetAngleTo(rightCenterPoint1 - originPoint) / 2);
            // Each bulge is the tangent of half the angle between a chord and a neighbouring
            // direction; for the first arc that direction is the Y axis, so the arc leaves the
            // base straight up.
            var rightCenterPointAngle = Math.Tan((middleCenterPoint - rightCenterPoint1).GetAngleTo(rightLineDirection) / 2);
            var leftCenterPointAngle = Math.Tan(rightLineDirection.GetAngleTo(middleCenterPoint1 - middleCenterPoint) / 2);
            var endPointAngle = Math.Tan((topPoint - middleCenterPoint1).GetAngleTo(Vector2d.XAxis));

            // Arcs run end to start from the right base to the left base, which ToPolyline needs
            // because it adds one vertex per arc start; the left arcs reuse the right bulges in
            // reverse order.
            return new[] {
                new CircularArc2d( originPoint, rightCenterPoint1, middleCenterPointAngle, false),
                new CircularArc2d( rightCenterPoint1, middleCenterPoint, rightCenterPointAngle, false),
                new CircularArc2d( middleCenterPoint, middleCenterPoint1, leftCenterPointAngle, false),
                new CircularArc2d( middleCenterPoint1, middleCenterPoint1Mirror, endPointAngle, false),
                new CircularArc2d( middleCenterPoint1Mirror, middleCenterPointMirror, leftCenterPointAngle, false),
                new CircularArc2d( middleCenterPointMirror, rightCenterPoint1Mirror, rightCenterPointAngle, false),
                new CircularArc2d( rightCenterPoint1Mirror, originPointMirror, middleCenterPointAngle, false),
            };
        }
        /// <summary>
        /// Forwards to the base, which rejects a zero span or a non-positive height before GetArcs
        /// runs.
        /// </summary>
        public BasketHandleSevenCenters(Point2d startPoint, Point2d endPoint, double height) : base(startPoint, endPoint, height) { }
    }
}
