/*
 * Holds one straight edge as two endpoint vectors, plus optional line data and ids for the sites
 * on its right and left. SetLine copies a line's endpoints into new vectors, and Length and
 * IsEmpty both measure the distance between those endpoints.
 */
using System.Diagnostics;
using Thiessen.CommonCore;

namespace Thiessen.Core.Linear.AddAlgorithm;

[DebuggerDisplay("edge {VVertexA.X}, {VVertexA.Y} -- {VVertexB.X}, {VVertexB.Y}")]
public class SimpleLineEdge
{

    public const int MISSING_ID = -1;

    public SimpleLineEdge()
    {
        // Both sides start at the MISSING_ID value until a site is assigned.
        this.RightId = -1;
        this.LeftId = -1;
    }

    public Line2D RightData { get; set; }
    public int RightId { get; set; }
    public Line2D LeftData { get; set; }
    public int LeftId { get; set; }

    public SimpleVector VVertexA { get; set; }
    public SimpleVector VVertexB { get; set; }

    public bool Ignore { get; set; }

    public void SetLine(Line2D line)
    {

        this.VVertexA = new SimpleVector(line.Start.X, line.Start.Y);
        this.VVertexB = new SimpleVector(line.End.X, line.End.Y);

    }

    public double Length
    {
        get { return Vector.Dist(this.VVertexA, this.VVertexB); }
    }

    public bool IsEmpty
    {
        // Counts as empty whenever the endpoints lie closer than ThiessenUtils.Epsilon, not only
        // when they coincide.
        get { return Vector.Dist(this.VVertexA, this.VVertexB) < ThiessenUtils.Epsilon; }
    }

}
