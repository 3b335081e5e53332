using System;

namespace Evdania.Gips
{
    /// <summary>
    /// A polyline picked or drawn for an area cannot be taken: it crosses itself or overlaps what it must not
    /// (thrown by the drawing core after the polyline checks; its message is shown to the user). Written from its
    /// callers (GipsMap, GipsProject); the library it came with is not in the tree.
    /// </summary>
    public class PolylineCheckerException : Exception
    {
        public PolylineCheckerException()
            : base("Die Polylinie ist als Flächengrenze ungültig: sie überschneidet sich selbst oder andere Flächen.")
        {
        }

        public PolylineCheckerException(string message)
            : base(message)
        {
        }
    }

    /// <summary>A polyline picked for an area is not closed.</summary>
    public class PolylineNotClosedException : Exception
    {
        public PolylineNotClosedException()
            : base("Die Polylinie ist nicht geschlossen.")
        {
        }
    }

    /// <summary>The user ended the drawing of a polyline (the polyline jig) without a polyline.</summary>
    public class PolylineJigCancelException : Exception
    {
        public PolylineJigCancelException()
            : base("Das Zeichnen der Polylinie wurde abgebrochen.")
        {
        }
    }
}
