/*
 * Resets a stored part list to the Kategorien defaults when the two lists differ.
 */
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    public class GipsColoringPartsDO_Ext
    {
        public static void CheckOldVersion(ExtranSystem extranSystem, GipsColoringPartsDO parts)
        {
            // Building the defaults goes through NewPartsDo, so each call registers a new data
            // object with extranSystem.
            var kategorien = new ColoringParts(extranSystem, EGipsColoringPartsEinstellung.Kategorien);
            var readerify = new ColoringParts(parts);
            GipsColoringPart? part4 = null;
            // Parts match on BeschriftungObject, Gips7Classes and ColoringPart only. The first
            // loop finds defaults missing from the stored list, the second finds stored parts
            // missing from the defaults. part4 ends null as soon as either side lacks an entry,
            // for example with an empty stored list.
            foreach (var part in kategorien.Parts)
            {
                part4 = readerify.Parts.Find(ent => 
                                 ent.BeschriftungObject == part.BeschriftungObject &&
                                 ent.Gips7Classes == part.Gips7Classes && 
                                 ent.ColoringPart == part.ColoringPart);
                if (part4 == null)
                    break;
            }
            if (part4 != null)
            {
                foreach (var part in readerify.Parts)
                {
                    part4 = kategorien.Parts.Find(ent => 
                                 ent.BeschriftungObject == part.BeschriftungObject &&
                                 ent.Gips7Classes == part.Gips7Classes && 
                                 ent.ColoringPart == part.ColoringPart);
                    if (part4 == null)
                        break;
                }
            }
            if (part4 == null)
                parts.SetColoringParts(kategorien.Parts);
        }
    }
}
