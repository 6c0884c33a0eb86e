// Plays AutoCAD's part: runs the command named on each line of standard input, which reads its answers
// from the lines that follow, then lists each polyline in the current space.
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

using System;
using System.Linq;
using System.Reflection;

namespace CustomCurves.Example {
    static class Program {
        static void Main() {
            // Gathers the public methods of every type in the CustomCurves assembly once, to be
            // matched by their CommandMethod global name.
            var methods = Assembly.Load("CustomCurves").GetTypes().SelectMany(type => type.GetMethods());
            string name;
            // Each line names a command, and the command reads its own answers from the lines
            // after it through the stub Editor, so the next name read here is the line after its
            // last answer.
            while ((name = Console.ReadLine()) != null) {
                var method = methods.FirstOrDefault(item => item.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName == name);
                if (method == null) {
                    Console.Write($"\nUnknown command: {name}");
                } else {
                    // Runs the command on a new instance of its class, which needs a parameterless
                    // constructor; an exception inside it arrives wrapped in a
                    // TargetInvocationException and ends the program.
                    method.Invoke(Activator.CreateInstance(method.DeclaringType), null);
                }
            }

            // Once input ends, prints every polyline in the current space, vertex by vertex.
            var db = Application.DocumentManager.MdiActiveDocument.Database;
            using (var transaction = db.TransactionManager.StartTransaction()) {
                foreach (var id in (BlockTableRecord)transaction.GetObject(db.CurrentSpaceId, OpenMode.ForRead)) {
                    if (transaction.GetObject(id, OpenMode.ForRead) is Polyline polyline) {
                        Console.Write("\nPolyline:");
                        for (int i = 0; i < polyline.NumberOfVertices; i++) {
                            var point = polyline.GetPoint2dAt(i);
                            // Invariant culture keeps the decimal point; 0.#### rounds to four
                            // places and drops trailing zeros, so 0.50000 prints as 0.5.
                            Console.Write(FormattableString.Invariant($"\n{point.X:0.####},{point.Y:0.####} bulge {polyline.GetBulgeAt(i):0.####}"));
                        }
                    }
                }
            }
            Console.WriteLine();
        }
    }
}
