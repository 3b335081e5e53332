/*
 * Vector<Line2D> that can be built empty, from x and y, or from another SimpleVector through the
 * base constructor.
 */
using Thiessen.CommonCore;

namespace Thiessen.Core.Linear.AddAlgorithm;

public class SimpleVector : Vector<Line2D>
{
    public SimpleVector()
    {
    }

    public SimpleVector(double x, double y)
        : base(x, y)
    {
    }

    public SimpleVector(SimpleVector vector)
        : base((Vector)vector)
    {
    }
}
