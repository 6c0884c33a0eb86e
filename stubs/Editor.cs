// Plain stand-in for AutoCAD's command line (Autodesk.AutoCAD.EditorInput): it writes each prompt and
// reads the answer as a line of standard input, x,y or x,y,z for a point, a number for a distance; what
// it cannot read gives Cancel.
using Autodesk.AutoCAD.Geometry;

using System;
using System.Globalization;
using System.Linq;

namespace Autodesk.AutoCAD.EditorInput {
    public enum PromptStatus {
        OK,
        Cancel
    }

    public class PromptPointResult {
        public PromptStatus Status { get; internal set; }

        public Point3d Value { get; internal set; }
    }

    public class PromptDoubleResult {
        public PromptStatus Status { get; internal set; }

        public double Value { get; internal set; }
    }

    public class Editor {
        public PromptPointResult GetPoint(string message) {
            var parts = Ask(message).Split(',');
            var values = new double[3];
            var read = parts.Length is 2 or 3 && parts.Select((part, i) => Read(part, out values[i])).All(ok => ok);
            return new PromptPointResult { Status = Status(read), Value = new Point3d(values[0], values[1], values[2]) };
        }

        public PromptDoubleResult GetDistance(string message) {
            var read = Read(Ask(message), out var value);
            return new PromptDoubleResult { Status = Status(read), Value = value };
        }

        public void WriteMessage(string message) {
            Console.Write(message);
        }

        static string Ask(string message) {
            Console.Write(message);
            return Console.ReadLine() ?? "";
        }

        static PromptStatus Status(bool read) => read ? PromptStatus.OK : PromptStatus.Cancel;

        static bool Read(string text, out double value) => double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }
}
