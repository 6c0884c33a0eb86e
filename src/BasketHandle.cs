using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using System;

using exception = Autodesk.AutoCAD.Runtime.Exception;

namespace CustomCurves {
    /// <summary>
    /// Subclasses build the arcs in a local frame centred on the origin with the chord along the X
    /// axis; the base constructor then moves them onto the real end points.
    /// </summary>
    abstract class BasketHandle {

        // Вычисляет дуги корзины-дуги и линии, по которым проходят дуги
        protected abstract CircularArc2d[] GetArcs();

        // Конструкотор корзины-дуги
        public BasketHandle(Point2d startPoint, Point2d endPoint, double height) {

            // Проверяем, не слишком ли маленькие ширина и высота. Иначе не хватит точности
            if (startPoint.GetDistanceTo(endPoint) <= 0) {
                // Coincident end points give zero width, so the local frame and its rotation angle
                // would be undefined.
                throw new exception(ErrorStatus.OutOfRange);
            }

            if (height <= 0) {
                throw new exception(ErrorStatus.OutOfRange);
            }

            // Сохраняем ширину и высоту
            width = startPoint.GetDistanceTo(endPoint);
            // Width and height must be set before GetArcs runs, because the overrides read them
            // during construction.
            this.height = height;

            // Рассчитываем дуги корзины, не трансформируя их
            Arcs = GetArcs();

            // Трансформируем дуги по середине между начальной и конечной точками и по осям, проходящим через начало и конец
            var transformation =
                Matrix2d.Displacement(
                new Vector2d((startPoint.X + endPoint.X) / 2, (startPoint.Y + endPoint.Y) / 2))
                *
                Matrix2d.Rotation((startPoint - endPoint).Angle, Point2d.Origin);

            // Each arc is transformed in place, so Arcs holds the placed geometry only after this
            // loop.
            foreach (var item in Arcs) {
                item.TransformBy(transformation);
            }
        }

        // Высота корзины
        protected double height;

        // Ширина корзины
        protected double width;

        // Набор расчитанных дуг, которые описывают фигуру
        public CircularArc2d[] Arcs { get; }

        /// <summary>
        /// Преобразует корзину-дугу в полилинию
        /// </summary>
        /// <returns>Полилиния, проходящая по дугам корзины-дуги</returns>
        public Polyline ToPolyline() {
            var polyline = new Polyline();
            // The polyline gets one vertex per arc start plus a closing vertex, so a three-arc
            // basket yields four vertices.
            int last = Arcs.Length;

            for (int i = 0; i < Arcs.Length; i++) {
                var item = Arcs[i];
                // Polyline bulge is the tangent of a quarter of the included angle; a 90-degree
                // arc gives tan(pi/8), about 0.414.
                polyline.AddVertexAt(i, item.StartPoint, Math.Tan((item.EndAngle - item.StartAngle) / 4), 0, 0);
            }

            // The bulge on the final vertex only matters if the polyline is closed, which is never
            // done here.
            polyline.AddVertexAt(last, Arcs[last - 1].EndPoint, 1, 0, 0);

            return polyline;
        }
    }
}
