/*
 * Checks and builds the links between exported structures. CheckVerknupfungen is a static check on
 * the source structures. Create walks the relations passed to the constructor and, for each
 * predecessor/successor link, creates a KOSIM transport stretch that flows into the owning
 * structure, then points the linked structure's IDZiel at that stretch. Linked structures are
 * found by matching their helper's Bezeichnung to the link name within the same relation list, so
 * each linked structure has to be in that list or the link throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    class VerknuepfungsHelper
    {
        private List<KosimHeRelation> m_kosimHeRelations = null;
        private InventoryManager m_inventoryManager;
        
        public VerknuepfungsHelper(InventoryManager inventoryManager, List<KosimHeRelation> kosimHeRelations)
        {
            m_kosimHeRelations = kosimHeRelations;
            m_inventoryManager = inventoryManager;
        }

        /// <summary>
        /// Prüft ob Verknüpfungen fehlerhaft sind,
        /// z.B. wenn ein Bauwerk mehrfachen nachfolber hat
        /// </summary>
        public static bool CheckVerknupfungen(List<BauwerkDO> lstBw, ref string strMsg)
        {
            // Counts, across all structures together, how often each name is given as a successor.
            // Self-references and empty names are ignored, so A→C plus B→C gives C a count of 2
            // and a message.
            bool bRetValue = true;
            System.Collections.Generic.Dictionary<string, int> dicNachfolger = new Dictionary<string, int>();
            foreach (BauwerkDO bw in lstBw)
            {                
                var lstVorgaengerNachfolgerAktuellesBauwerk = from r in bw.ListRefs
                         where r is BauwerkVorgaengerNachfolgerDO && ((r as BauwerkVorgaengerNachfolgerDO).BauwerkVorgaengerNachfolger != bw.Name)
                         select r as BauwerkVorgaengerNachfolgerDO;
                foreach (BauwerkVorgaengerNachfolgerDO verknBw in lstVorgaengerNachfolgerAktuellesBauwerk.ToList())
                {
                    if (!string.IsNullOrEmpty(verknBw.BauwerkVorgaengerNachfolger))
                    {
                        if (verknBw.Typ == EBauwerkVorgaengerNachfolger.Nachfolger)
                        {
                            if (dicNachfolger.ContainsKey(verknBw.BauwerkVorgaengerNachfolger))
                            {
                                dicNachfolger[verknBw.BauwerkVorgaengerNachfolger]++;

                            }
                            else
                            {
                                dicNachfolger.Add(verknBw.BauwerkVorgaengerNachfolger, 1);
                            }
                        }
                    }
                }
            }
            // Each name counted more than once appends one formatted line to strMsg and makes the
            // result false; strMsg is only added to here.
            foreach (string key in dicNachfolger.Keys)
            {
                //nachfolger mehrfach?
                if (dicNachfolger[key] > 1)
                {
                    strMsg = strMsg + string.Format(Properties.Resources.BwZuvieleNachfolger, key, dicNachfolger[key]) + Environment.NewLine;
                    bRetValue = false;
                }
            }
            return bRetValue;
        }

        public void Create()
        {
            foreach (KosimHeRelation kosimHeRel in m_kosimHeRelations)
            {
                CreateForSingleBw(kosimHeRel);
            }
        }

        /// <summary>
        /// Each link is created on its own; a failing link is logged and counted, and the next one
        /// still runs.
        /// </summary>
        private void CreateForSingleBw(KosimHeRelation khr)
        {
            foreach (BauwerkVorgaengerNachfolgerDO bauwVor in khr.VorgaengerNachfolger)
            {
                try
                {
                    CreateSingleRel(bauwVor, khr.KosimID, khr.KosimTyp, khr.BwH);                  
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    Export.ErrorCount++;
                }
            }
        }

        private void CreateSingleRel(BauwerkVorgaengerNachfolgerDO BwVN, int iKosimId, KosimTypBw KosimTyp, BauwerkHelper bauwerkHelper)
        {
            //erstelle Transportstrecke
            int newID = Transport.Create(ref m_inventoryManager, DatenKind.PLAN, TransporttypKind.Strecke);
            // A zero id means no stretch was created, and the link is abandoned with an exception.
            if (newID == 0)
            {
                throw new Exception($"Transportstrecke für Bauwerk {BwVN.Bauwerk} und {BwVN.BauwerkVorgaengerNachfolger}  konnte nicht angelegt werden.");
            }
            KosimInventory.TransportRow newRow = Transport.Get(ref m_inventoryManager, newID);
            //idziel setzen auf vonnbauwerk(wörgaenger):Kosiviewsysteman
            newRow.IDZiel                      = iKosimId;              
            newRow.FliesszeitBerechnen         = false;
            newRow.TypTranslation              = 0;
            //übersteuern
            newRow.transporttyp                = 1;
            // The link's flow time is used as given, or 0 when it is null, because automatic
            // calculation is switched off above.
            newRow.Fliesszeit                  = BwVN.Fliesszeit.GetValueOrDefault();
            //Bauwerksverknüpfungsname (aktuelles Bauwerk) suchen

            BauwerkHelper BwH = null;
            // The whole list is scanned without stopping, so with duplicate names the last match
            // wins.
            foreach (KosimHeRelation kosimHeRel in m_kosimHeRelations)
            {
                if (kosimHeRel.BwH.Bezeichnung == BwVN.BauwerkVorgaengerNachfolger)
                {
                    BwH = kosimHeRel.BwH;
                }
            }
            // Without a match the target is unknown; the resource message names the link and the
            // current structure.
            if (BwH == null)
            {
                throw new Exception(string.Format(Properties.Resources.VorgaengerNichtGefunden,
                                    BwVN.BauwerkVorgaengerNachfolger, bauwerkHelper.Bezeichnung));
            }
            //Bauwerkverknüfungsname (nachfolger/vorgänger) soll sein   TP_vonKosimid_nach_Besagt_bauwerk

            //im Bauwerk verknüpfen
            string strBegin = "TP";                                          
            // Example: an owning structure with KOSIM id 12 and a linked one with id 7 give
            // TP_12_7.
            string strBezeichnung = string.Format("{0}_{1}_{2}", strBegin, iKosimId, BwH.KosimId);
            // The link type is not consulted here: the linked structure drains into the new
            // stretch, which drains into iKosimId. Each structure row holds one IDZiel, so a later
            // link naming the same structure replaces the earlier target.
            switch (BwH.kosimTypBw)
            {
                case KosimTypBw.MWB:
                    {
                        KosimInventory.MischwasserbauwerkRow row = Mischwasserbauwerk.Get(ref m_inventoryManager, BwH.KosimId);
                        newRow.Bezeichnung = strBezeichnung;
                        row.IDZiel = newRow.id;
                        break;
                    }
                case KosimTypBw.RRB:
                    {
                        KosimInventory.RegenrueckhaltebeckenRow row = Regenrueckhaltebecken.Get(ref m_inventoryManager, BwH.KosimId);
                        newRow.Bezeichnung = strBezeichnung;
                        row.IDZiel = newRow.id;
                        break;
                    }
                case KosimTypBw.RWB:
                    {
                        KosimInventory.RegenwasserbehandlungRow row = Regenwasserbehandlung.Get(ref m_inventoryManager, BwH.KosimId);
                        newRow.Bezeichnung = strBezeichnung;
                        row.IDZiel = newRow.id;
                        break;
                    }
                case KosimTypBw.KA:
                    {
                        KosimInventory.KlaeranlageRow row = Klaeranlage.Get(ref m_inventoryManager, BwH.KosimId);
                        newRow.Bezeichnung = strBezeichnung;
                        row.IDZiel = newRow.id;
                        break;
                    }
            }
        }
    }
}
