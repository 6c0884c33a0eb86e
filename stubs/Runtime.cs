// Stand-in for AutoCAD's Autodesk.AutoCAD.Runtime: only the members that CustomCurves calls.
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
}
