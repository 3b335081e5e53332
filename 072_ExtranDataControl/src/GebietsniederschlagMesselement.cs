/*
 * Returns the mean rainfall over the rain gauges of a group at the queried time plus the offset.
 * It throws when no group with that name was found at construction.
 */
using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;

namespace Extran.Data.Control;

public class GebietsniederschlagMesselement : ModelobjektMesselementWithOffset<GruppeDO>
{
    public GebietsniederschlagMesselement(string name, TimeSpan offset)
        : base(name, offset)
    {
    }

    public override double GetValue(DateTime zeit)
    {
        if(element == null)
            throw new InvalidDataException(string.Format("Gebiet nicht gefunden."));

        return RegenschreiberDO.GetGebietMittelwert(element.GetRegenschreiberListe(), zeit + Offset);
    }
}
