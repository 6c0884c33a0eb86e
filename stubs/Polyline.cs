// Stand-in for AutoCAD's Autodesk.AutoCAD.DatabaseServices.Polyline: vertices and bulges, no widths.
using Autodesk.AutoCAD.Geometry;

using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices {
    public class Polyline : Entity {
        readonly List<(Point2d Point, double Bulge)> vertices = new List<(Point2d Point, double Bulge)>();

        public int NumberOfVertices => vertices.Count;

        /// <summary>
        /// Widths are dropped here; AutoCAD keeps them per vertex.
        /// </summary>
        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth) {
            vertices.Insert(index, (point, bulge));
        }

        public Point2d GetPoint2dAt(int index) => vertices[index].Point;

        public double GetBulgeAt(int index) => vertices[index].Bulge;
    }
}
