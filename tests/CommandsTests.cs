/*
 * Runs BASKETHANDLE3 against the stubs, feeding its prompts from a string through Console and
 * capturing what it writes. Valid answers must add one four-vertex polyline running from the start
 * to the end. A height of 0 must add nothing and print OutOfRange.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

using System;
using System.IO;
using System.Linq;

using Xunit;

namespace CustomCurves {
    public class CommandsTests {

        [Fact]
        public void BasketHandle3DrawsAPolylineFromStartToEnd() {
            // One line per prompt: start point, end point, height.
            var drawn = Run("10,0\n0,0\n3\n", out _);
            var polyline = Assert.IsType<Polyline>(Assert.Single(drawn));
            Assert.Equal(4, polyline.NumberOfVertices);
            BasketHandleTests.AssertPoint(new Point2d(10, 0), polyline.GetPoint2dAt(0));
            BasketHandleTests.AssertPoint(new Point2d(0, 0), polyline.GetPoint2dAt(3));
        }

        [Fact]
        public void BasketHandle3WithNoHeightDrawsNothing() {
            Assert.Empty(Run("10,0\n0,0\n0\n", out var output));
            Assert.Contains("OutOfRange", output);
        }

        // Answers the command's prompts as the example does and returns what it added to the current space
        static DBObject[] Run(string input, out string output) {
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = db.TransactionManager.StartTransaction()) {
                var space = (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                // The stub database is one static instance shared by every test, so entries from
                // earlier runs are counted here and skipped.
                var before = space.Count();
                var writer = new StringWriter();
                Console.SetIn(new StringReader(input));
                Console.SetOut(writer);
                new Commands().BasketHandle3();
                output = writer.ToString();
                // Keeps only the entries the command appended during this run.
                return space.Skip(before).Select(id => transaction.GetObject(id, OpenMode.ForRead)).ToArray();
            }
        }
    }
}
