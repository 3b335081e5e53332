/*
 * Creates, for one structure that has a catchment reference, a design-kind transport route and an
 * individual discharger in the KOSIM inventory. It then links them so the discharger feeds the
 * route and the route feeds the structure's KOSIM object. The discharger takes its periodic flag,
 * water consumption, population value, coordinates and diagram position from the structure. A
 * Create call that returns key 0 is treated as a failure and raises an exception.
 */
using Evdania.IO.Logger;
using System;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    internal class EelHelper
    {
        static string strSuffix = "TxEE";
        public static void Create(InventoryManager inventoryManager, BauwerkHelper bwh)
        {
            // Structures without a catchment reference get neither route nor discharger, and no
            // exception is raised.
            if (bwh.Bauwerk.EinzugsgebietRef == null)
                return;

            // Erstellung Transportstrecke auf Bauwerk
            int iKey = Transport.Create(ref inventoryManager, DatenKind.Entwurf);
            if (iKey == 0)
            {
                throw new Exception("Transportstrecke für Bauwerk " + bwh.Bauwerk.Name + " und neuen Einzeleinleiter konnte nicht erstellt werden.");
            }

            // Trassenname
            KosimInventory.TransportRow krT = Transport.Get(ref inventoryManager, iKey);
            krT.TypTranslation = (int) TransporttypKind.tKontrollschacht;

            // The route name joins the prefix with the catchment Id, e.g. Id 7 gives "TxEE_7".
            krT.Bezeichnung = strSuffix + "_" + bwh.Bauwerk.EinzugsgebietRef?.Id;
            krT.IDZiel = bwh.KosimId;

            // Einzeleinleitung Erstellung
            int keyEEL = Einzeleinleiter.Create(ref inventoryManager, DatenKind.Entwurf);
            if (keyEEL == 0)
            {
                throw new Exception("Einzeinleiter für Bauwerk " + bwh.Bauwerk.Name + " konnte nicht erstellt werden.");
            }

            // Eigenschaften setzen
            KosimInventory.EinzeleinleiterRow krEEL = Einzeleinleiter.Get(ref inventoryManager, keyEEL);
            krEEL.Bezeichnung = "EEL_" + bwh.Bauwerk.EinzugsgebietRef?.Name;
            // The discharger targets the new route rather than the structure, giving the chain
            // discharger -> route -> structure.
            krEEL.IDZiel = iKey; // Transportstrecke

            // Zusatzeigenschaften setzen
            krEEL.PeriodischeEinleitung = true;
            krEEL.TypWasserverbrauch = (0);
            krEEL.Wasserverbrauch = bwh.Bauwerk.QtGesamt;
            krEEL.Einwohnerwerte = bwh.Bauwerk.EinwohnerEinzugsgebiet;

            // Koordinaten setzen
            if (bwh.Bauwerk.XKoordinate != null && bwh.Bauwerk.YKoordinate != null)
            {
                // XKoordinate is written to GKKHoch and YKoordinate to GKKRechts.
                krEEL.GKKHoch = (double)bwh.Bauwerk.XKoordinate;
                krEEL.GKKRechts = (double)bwh.Bauwerk.YKoordinate;
            }
            else if(bwh.Bauwerk.GetGeometry2Coords() != null)
            {
                krEEL.GKKHoch = bwh.Bauwerk.GetGeometry2Coords().Value.X;
                krEEL.GKKRechts = bwh.Bauwerk.GetGeometry2Coords().Value.Y;
            }

            // y/x Position im Diagramm setzen
            KoordinatenHelper.SetXYPosition(inventoryManager, krEEL, KoordinatenHelper.EObjectOffset.Einzeleinleiter);
        }
    }
}
