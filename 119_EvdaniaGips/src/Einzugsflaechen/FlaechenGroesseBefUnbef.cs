/*
 * Immutable pair of area results, with Bef stored in Item1 and Unbef in Item2; Empty builds a new
 * (0, 0) pair on every access.
 */
using Evdania.Extran.Data.DataObjects;
using System;

namespace Evdania.Gips.Einzugsflaechen;

#nullable enable

internal class FlaechenGroesseBefUnbef : Tuple<double, double>
{
    public FlaechenGroesseBefUnbef(double bef, double unbef) : base(bef, unbef)
    {
    }



    public static FlaechenGroesseBefUnbef Empty => new(0, 0);

    public double Bef => Item1;

    public double Unbef => Item2;
}
