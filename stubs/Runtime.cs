// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime: only the members that CustomCurves calls.
using System;

namespace Autodesk.AutoCAD.Runtime {
    public enum ErrorStatus {
        OutOfRange
    }

    public class Exception : System.Exception {
        public Exception(ErrorStatus errorStatus) : base(errorStatus.ToString()) {
            ErrorStatus = errorStatus;
        }

        public ErrorStatus ErrorStatus { get; }
    }

    // The host finds a command's method by this name
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandMethodAttribute : Attribute {
        public CommandMethodAttribute(string globalName) {
            GlobalName = globalName;
        }

        public string GlobalName { get; }
    }
}
