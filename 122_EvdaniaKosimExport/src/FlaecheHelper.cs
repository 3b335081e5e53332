/*
 * Two static helpers that each create one design-kind area under a given region of the inventory
 * and fill in its fields. CreateTeilFlaecheAG builds a natural subarea of an outer area, with its
 * size and name taken from the arguments. CreateTeilFlaecheGebiet builds an area of the passed
 * type with name, size and surface flow time from gfh, plus a canal flow time from the structure.
 * Both throw when Create returns key 0.
 */
using System;
using System.Linq;
using Evdania.IO.Logger;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    internal class FlaecheHelper
    {
        public static void CreateTeilFlaecheAG(InventoryManager inventoryManager, Evdania.Basestructures.EvdaniaKeyValuePair<double, double> ikvp, string strAgName, int idGebiet, int iFlaecheNr, int idParam)
        {
            //Gebiet Fläche anlegen
            int iKeyFlaeche = Flaeche.Create(ref inventoryManager, DatenKind.Entwurf, idGebiet);

            if (iKeyFlaeche == 0)
            {
                throw new Exception("Teilfläche " + iFlaecheNr + " für Aussengebiet " + strAgName + " konnte nicht erstellt werden.");
            }

            KosimInventory.FlaecheRow krFl = Flaeche.Get(ref inventoryManager, iKeyFlaeche);
            // E.g. outer area "AG1" and number 2 give "AG1_FL_2".
            krFl.Bezeichnung = string.Format("{0}_FL_{1}", strAgName, iFlaecheNr);
            krFl.flaechentyp = (int)ETypFlaechenArt.Natuerlich;
            krFl.IDParametersatzAbfluss = idParam;
            // Only the pair's Value is used as the area size; Key is ignored.
            krFl.Flaeche = ikvp.Value;// FlaechenGroesse;
            krFl.TypFlaeche = 1;
        }

        public static void CreateTeilFlaecheGebiet(InventoryManager inventoryManager, int idGebiet, int idAP, ETypFlaechenArt Typ, GebietFlaecheHelper gfh, BauwerkDO bw)
        {
            //Gebiet Fläche anlegen
            int iKeyFlaeche = Flaeche.Create(ref inventoryManager, DatenKind.Entwurf, idGebiet);

            if (iKeyFlaeche == 0)
            {
                throw new Exception("Teilfläche " + gfh.NameFlaeche + " vom Typ " +Typ.ToString()+ " für Gebiet " + idGebiet.ToString() + " konnte nicht erstellt werden.");
            }

            KosimInventory.FlaecheRow krFl = Flaeche.Get(ref inventoryManager, iKeyFlaeche);
            krFl.flaechentyp = (int)Typ;
            krFl.Bezeichnung = gfh.NameFlaeche;
            krFl.TypFlaeche = 1;
            krFl.Flaeche = gfh.FlaechenGroesse;
            krFl.FliesszeitOberflaeche = gfh.Fliesszeit;
            krFl.TypFliesszeitOberflaeche = 0;
            // A negative catchment flow time is clamped to 0, e.g. -1 becomes 0.
            krFl.LaengsteFliesszeitKanal = Math.Max(bw.FliesszeitEinzugsgebiet,0);
            krFl.TypLaengsteFliesszeitKanal = 0;
            krFl.IDParametersatzAbfluss = idAP;
        }
    }
}
