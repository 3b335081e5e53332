/*
 * Exports the Aussengebiete of a structure's catchment into the Kosim inventory. Create walks the
 * catchment's list and builds each one in CreateSingleAg. That method adds the area row and a pipe
 * transport leading to the structure's KosimId, then one natural parameter set and partial area
 * per table entry. Failures are logged and counted in Export.ErrorCount, both per catchment and
 * per table entry, so one bad entry does not stop the rest.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Data.DataObjects;
using System.Linq;
using Evdania.Basestructures;
using Evdania.IO;

namespace Evdania.Kosim.Export
{
    class AgHelper
    {
        private InventoryManager m_inventoryManager;
        
        public BauwerkHelper BauwerkHelp { get; private set; }
        public AgHelper(InventoryManager inventoryManager, BauwerkHelper bwh)
        {
            BauwerkHelp = bwh;
            m_inventoryManager = inventoryManager;
        }

        public void Create()
        {
            if (BauwerkHelp.Bauwerk.EinzugsgebietRef == null) { return; }

            foreach (AussengebietDO ag in BauwerkHelp.Bauwerk.EinzugsgebietRef.GetList<AussengebietDO>().ToList())
            {
                try
                {
                    CreateSingleAg(ag);
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Export.ErrorCount++;
                    continue;
                }
            }
        }

        private void CreateSingleAg(AussengebietDO ag)
        {
            int id = Evdania.Kosim.Data.Inventory.Aussengebiet.Create(ref m_inventoryManager, DatenKind.Eingabe);
            if (id == 0) { throw new Exception("Aussengebiet " + ag.Name + " konnte nicht erstellt werden"); }

            Evdania.Kosim.Data.Inventory.KosimInventory.AussengebietRow a = Evdania.Kosim.Data.Inventory.Aussengebiet.Get(ref m_inventoryManager, id);
            a.Bezeichnung = ag.Name;
            
            a.GKKHoch = ag.XKoordinate.GetValueOrDefault();
            a.GKKRechts = ag.YKoordinate.GetValueOrDefault();

            a.Laenge = ag.FliessLaenge;
            a.HoeheOben = ag.HoeheOben;
            a.HoeheUnten = ag.HoeheUnten;
            // Slope in percent from the height difference over the flow length. Example: HoeheOben
            // 110, HoeheUnten 100 and FliessLaenge 500 give 10 / 500 * 100 = 2.
            a.Gefaelle = ((ag.HoeheOben - ag.HoeheUnten) / ag.FliessLaenge) * 100;
            KoordinatenHelper.SetXYPosition(m_inventoryManager, a, KoordinatenHelper.EObjectOffset.Aussengebiet);

            int idTransport = Evdania.Kosim.Data.Inventory.Transport.Create(ref m_inventoryManager, DatenKind.Eingabe, TransporttypKind.Rohrleitung);
            if (idTransport == 0) { throw new Exception("Transportstrecke für Aussengebiet " + ag.Name + " konnte nicht erstellt werden"); }

            Evdania.Kosim.Data.Inventory.KosimInventory.TransportRow tp = Evdania.Kosim.Data.Inventory.Transport.Get(ref m_inventoryManager, idTransport);
            tp.Bezeichnung = "TP_" + ag.Name;
            // The pipe ends at BauwerkHelp.KosimId as it stands, which CreateBauwerk sets. The
            // area drains into the pipe, not straight into the structure.
            tp.IDZiel = BauwerkHelp.KosimId;
            a.IDZiel = idTransport;

            // Built with a null parameter object, so only CreatAbflussparameterNat may be called
            // on it.
            AbflussparameterHelper apHelper = new AbflussparameterHelper(m_inventoryManager, null);
            int iCount = 1;
            foreach (EvdaniaKeyValuePair<double, double> kvp in ag.Tabelle)
            {
                try
                {
                    // The table key serves as the curve number and BasisZufluss is scaled by 100
                    // for the base rate; equal pairs reuse one parameter set.
                    int idApNat = apHelper.CreatAbflussparameterNat(kvp.Key, ag.BasisZufluss * 100);
                    FlaecheHelper.CreateTeilFlaecheAG(m_inventoryManager, kvp, ag.Name, a.id, iCount, idApNat);
                }
                catch (Exception ex)
                {
                    Logger.Log.Message(ex);
                    Export.ErrorCount++;
                    continue;
                }
                // Counts only successful entries, so a failed entry leaves no gap in the numbers
                // passed to CreateTeilFlaecheAG.
                iCount++;
            }

            return;
        }
    }
}
