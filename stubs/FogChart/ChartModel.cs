// Plain stand-in for the maker's chart framework (FogChart/DrawGp, not in the tree, served by no registry), compiled
// into 090 (Evdania.Gui.Controls) because it implements 090's internal chart interfaces: the small model types the
// cross-section chart (090 src/CrossSectionChart) and its callers (056) use: points, device intervals, the domain
// collection, the clip token, the shown object and its points, the labelled axis marks.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Evdania.Gui.Controls.CrossSectionChart
{
    /// <summary>Point in data coordinates.</summary>
    public class Point2D : IPoint2D
    {
        public Point2D()
        {
        }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public Point2D(IPoint2D point)
            : this(point.X, point.Y)
        {
        }

        public double X { get; set; }

        public double Y { get; set; }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0}; {1})", X, Y);
        }
    }

    /// <summary>Coordinate on one data axis.</summary>
    internal sealed class Point1D
    {
        public Point1D()
        {
        }

        public Point1D(double x)
        {
            X = x;
        }

        public double X { get; set; }
    }

    /// <summary>Pixel interval on one device axis: start and length.</summary>
    internal sealed class Interval1D
    {
        public Interval1D()
        {
        }

        public Interval1D(int location, int size)
        {
            Location = location;
            Size = size;
        }

        public int Location { get; set; }

        public int Size { get; set; }
    }

    /// <summary>The physical ports of a chart by view port name.</summary>
    internal interface IDomain2dCollection : IDictionary<string, IDomain2D>
    {
    }

    /// <summary>Held while a drawing setting (a clip) is in force; disposing it restores the one before.</summary>
    internal interface IOperationToken : IDisposable
    {
    }

    /// <summary>Computes the new physical port of the named view port.</summary>
    internal delegate IDomain2D UpdateDomainAction(IViewPort2D viewPort, string portName);

    /// <summary>The points a chart draws, in order; all of them form the shape.</summary>
    public class FogVisualizablePoints : List<IPoint2D>, IVisualizablePoints
    {
        public int ShapePointCount => Count;
    }

    /// <summary>Holds the object a chart shows; its points are the object's visual representation.</summary>
    public class FogVisualizableSpecialObject : IFogVisualizableSpecialObject
    {
        public FogVisualizableSpecialObject(IFogVisualSpecialObject visualizableObject)
        {
            VisualizableObject = visualizableObject;
        }

        public IFogVisualSpecialObject VisualizableObject { get; set; }

        public IVisualizablePoints VisualRepresentation => VisualizableObject?.VisualRepresentation;
    }

    /// <summary>Axis mark position (device units) with its label.</summary>
    internal sealed class SignedMark : ISignedMark
    {
        public SignedMark(int mark, string label)
        {
            Mark = mark;
            Label = label;
        }

        public int Mark { get; set; }

        public string Label { get; set; }
    }

    /// <summary>Labelled axis marks in the order added.</summary>
    internal sealed class SignedAxisMarkArray : ISignedAxisMarkArray
    {
        private readonly List<ISignedMark> m_marks = new List<ISignedMark>();

        public int Count => m_marks.Count;

        public void Add(int point, string label)
        {
            m_marks.Add(new SignedMark(point, label));
        }

        public void Add(ISignedAxisMarkArray signedMarks)
        {
            for (int i = 0; i < signedMarks.Count; i++)
            {
                m_marks.Add(new SignedMark(signedMarks[i].Mark, signedMarks[i].Label));
            }
        }

        public ISignedMark Get(int index) => m_marks[index];

        public void Clear() => m_marks.Clear();

        public ISignedMark this[int index]
        {
            get => m_marks[index];
            set => m_marks[index] = value;
        }
    }
}
