/*
 * Carries a warning or error from a started process together with its geometry. It turns the
 * point, line and polyline types of the process message into plain mutable classes. ProcessStarter
 * converts each item with the explicit operators below and passes the resulting lists to the
 * constructor.
 */
#nullable enable

using evdania.he2d;

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling GIS data events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void GisEventHandler(GisEventArgs args);
}

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// A warning or error of a started process that carries geometry (points, lines, polylines).
    /// </summary>
    public class GisEventArgs : MessageEventArgs
    {
        /// <summary>
        /// Show flags are fixed to State and Log here, so a geometry message never asks for a box;
        /// the lists are kept by reference, so later changes by the caller show through.
        /// </summary>
        public GisEventArgs(int processId_, string message_, MessageType type_,
            System.Collections.Generic.List<Point> points_,
            System.Collections.Generic.List<Line> lines_,
            System.Collections.Generic.List<Polyline> polylines_)
            : base(processId_, message_, type_, ShowFlags.State | ShowFlags.Log)
        {
            Points = points_;
            Lines = lines_;
            Polylines = polylines_;
        }

        public System.Collections.Generic.List<Point> Points { get; }

        public System.Collections.Generic.List<Line> Lines { get; }

        public System.Collections.Generic.List<Polyline> Polylines { get; }

        public class Point
        {
            public double X { get; set; }
            public double Y { get; set; }
            public double Z { get; set; }
            /// <summary>
            /// Starts empty rather than null, so handlers can use a label without a null check.
            /// </summary>
            public string Label { get; set; } = "";

            public static explicit operator Point(ProcessMessage.Types.Point p_)
                => new Point { X = p_.X, Y = p_.Y, Z = p_.Z, Label = p_.Label };
        }

        public class Line
        {
            public Point? Start { get; set; }
            public Point? End { get; set; }
            public string Label { get; set; } = "";

            /// <summary>
            /// A start or end absent from the process message stays null, so readers must check
            /// both ends before use.
            /// </summary>
            public static explicit operator Line(ProcessMessage.Types.Line l_)
                => new Line
                {
                    Start = l_.Start == null ? null : (Point)l_.Start,
                    End = l_.End == null ? null : (Point)l_.End,
                    Label = l_.Label
                };
        }

        public class Polyline
        {
            public System.Collections.Generic.List<Point> Points { get; } = new();
            public string Label { get; set; } = "";

            public static explicit operator Polyline(ProcessMessage.Types.Polyline pl_)
            {
                Polyline result = new Polyline { Label = pl_.Label };
                // Vertices keep the order of the message's repeated field; an empty field yields a
                // polyline holding only its label.
                foreach (ProcessMessage.Types.Point p in pl_.Point)
                {
                    result.Points.Add((Point)p);
                }
                return result;
            }
        }
    }
}
