/*
 * Maps a rain gauge name to its rain series through the first matching gauge assignment. It
 * returns the series value at the queried time plus the offset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Extran.Data.Control.Properties;

namespace Extran.Data.Control;

public class NiederschlagMesselement : ModelobjektMesselementWithOffset<RegenreiheDO>
{
    public NiederschlagMesselement(string name, TimeSpan offset)
        : base(name, offset)
    {
    }

    public override double GetValue(DateTime zeit)
    {
        double wert;
        element.TryGetValueByTime(zeit + base.Offset, out wert);
        return wert;
    }

    /// <summary>
    /// Replaces the base lookup because the name refers to a gauge in the assignments. Unlike the
    /// base, it requires the static system to be set and throws when no assignment or series is
    /// found.
    /// </summary>
    protected override RegenreiheDO GetByName(string name)
    {
        // Regenreihe eines Regenschreibers finden
        List<RegenschreiberZuordnungDO> listeZuordnungen = ModelobjektMesselement.extran.GetList<RegenschreiberZuordnungDO>((RegenschreiberZuordnungDO z) => z.Regenschreiber == name);
        if (listeZuordnungen.Count > 0)
        {
            // When several assignments exist for one gauge, only the first one is used.
            RegenschreiberZuordnungDO zuordnung = listeZuordnungen.First();
            RegenreiheDO regreihe = zuordnung?.RegenreiheRef;
            return regreihe == null 
                ? throw new InvalidDataException(string.Format(Resources.ControlRegenreiheFehlt, name)) 
                : regreihe;
        }
        throw new InvalidDataException(string.Format(Resources.ControlRegenschreiberZuordnungFehlt, name));
    }
}
