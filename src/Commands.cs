/*
 * Defines the BASKETHANDLE3 and BASKETHANDLE7 commands, which differ only in the BasketHandle they
 * build and both go through Draw. Draw asks for the start point, the end point and the height in
 * that order, and stops without drawing at the first answer that is not OK. It then builds the
 * arch through the factory it was given and appends the arch's polyline to the current space in a
 * committed transaction. A Runtime exception from building is shown as its ErrorStatus, and
 * nothing is drawn.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

using System;

using exception = Autodesk.AutoCAD.Runtime.Exception;

namespace CustomCurves {
    /// <summary>
    /// AutoCAD's commands: each asks for the end points and the height and draws the arch.
    /// </summary>
    public class Commands {

        [CommandMethod("BASKETHANDLE3")]
        public void BasketHandle3() {
            Draw((startPoint, endPoint, height) => new BasketHandleThreeCenters(startPoint, endPoint, height));
        }

        [CommandMethod("BASKETHANDLE7")]
        public void BasketHandle7() {
            Draw((startPoint, endPoint, height) => new BasketHandleSevenCenters(startPoint, endPoint, height));
        }

        void Draw(Func<Point2d, Point2d, double, BasketHandle> create) {
            var document = Application.DocumentManager.MdiActiveDocument;
            var editor = document.Editor;

            var startPoint = editor.GetPoint("\nStart point: ");
            if (startPoint.Status != PromptStatus.OK) {
                return;
            }
            var endPoint = editor.GetPoint("\nEnd point: ");
            if (endPoint.Status != PromptStatus.OK) {
                return;
            }
            var height = editor.GetDistance("\nHeight: ");
            if (height.Status != PromptStatus.OK) {
                return;
            }

            BasketHandle basketHandle;
            try {
                // Only X and Y of the picked points are kept, so a point answered as 10,0,5
                // becomes (10, 0).
                basketHandle = create(new Point2d(startPoint.Value.X, startPoint.Value.Y), new Point2d(endPoint.Value.X, endPoint.Value.Y), height.Value);
            } catch (exception e) {
                // Coincident points, or a height of 0 or less
                editor.WriteMessage("\n" + e.ErrorStatus);
                // Leaves before any transaction is started, so the current space is untouched.
                return;
            }

            var db = document.Database;
            using (var transaction = db.TransactionManager.StartTransaction()) {
                var space = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                var polyline = basketHandle.ToPolyline();
                space.AppendEntity(polyline);
                // Hands the new polyline to the transaction so it is closed and committed along
                // with it.
                transaction.AddNewlyCreatedDBObject(polyline, true);
                transaction.Commit();
            }
        }
    }
}
