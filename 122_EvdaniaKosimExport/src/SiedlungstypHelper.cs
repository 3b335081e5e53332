/*
 * Builds a ParametersatzTWAbflussspende row for one structure from its catchment. Create sums flow
 * and substance loads over the catchment's pipes and their single inflows, and turns the loads
 * into mean concentrations. It then creates and fills the parameter row, and StoffHelper first
 * zeroes and then sets its substance values. The helper keeps the inventory manager, system and
 * structure passed to the constructor. Create expects the structure to have a catchment reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Export
{
    /// <summary>
    /// Class that represents all system functions for the Siedlungstyp
    /// </summary>
    class SiedlungsTypHelper
    {
        InventoryManager m_inventoryManager;
        private ExtranSystem m_system;
        BauwerkDO Bauwerk { get; set; }

        /// <summary>
        /// init
        /// </summary>
        /// <param name="bw">bauwerk</param>
        public SiedlungsTypHelper(InventoryManager inventoryManager, BauwerkDO bw, ExtranSystem system)
        {
            Bauwerk              = bw;
            m_inventoryManager   = inventoryManager;
            m_system             = system;
        }

        /// <summary>
        /// Fügt dem Parameterzsatz (TW Gebietsabflußspende) den Siedlungstyp hinzu.
        /// </summary>
        private const string PREFIX = "ParTwAs";
        public int Create(int idGebiet, string strNameGebiet)
        {
            // The dictionary holds one entry per system substance, all at zero. A duplicate name
            // makes Add throw, and a pipe or inflow substance missing from this list makes the +=
            // lookups below throw KeyNotFoundException, because keys match case-sensitively.
            Dictionary<string, double> dicStoffFracht = new Dictionary<string, double>();
            //Liste aller Stoffgrößen holen und Werte auf 0 setzen
            List<StoffgroesseDO> lstStoffgroesse = m_system.GetList<StoffgroesseDO>();
            foreach (StoffgroesseDO sg in lstStoffgroesse)
            {
                dicStoffFracht.Add(sg.Name, 0.0);
            }

            double dVolumen = 0.0;
            //Frachten addieren
            foreach (ElementDO el in Bauwerk.EinzugsgebietRef.GetElementListe())
            {               
                // Only pipes contribute; other catchment elements are skipped.
                if (el is RohrDO)
                {
                    RohrDO rohr = el as RohrDO;
                    //Rohrgebietsanteil mit Stoffsiedlungstyp berechnen ist nicht vorhanden?
                    if (rohr.TeileinzugsgebietRef != null)
                    {
                        // Flow is the catchment share times the sub-area's wastewater runoff, e.g.
                        // 2.0 × 0.5 = 1.0. Each substance then gets flow × concentration, e.g. 1.0
                        // × 30 = 30.
                        double dVol = rohr.Einzugsgebiet * rohr.TeileinzugsgebietRef.Schmutzwasserabfluss;
                        dVolumen += dVol;
                        //Stoffkonzentration berücksichtigen
                        foreach (StoffSiedlungstypDO stSied in rohr.TeileinzugsgebietRef.Stoffzuordnung)
                        {
                            dicStoffFracht[stSied.Stoff] += (dVol * stSied.Konzentration);
                        }
                    }
                    //rohr->Einzeleinleiter sammeln?
                    var lstEinzeleinleiter = from r in rohr.ListRefs
                                             where r is EinzeleinleiterDO
                                             select r as EinzeleinleiterDO;
                    foreach (EinzeleinleiterDO einZ in lstEinzeleinleiter)
                    {
                        System.Collections.Generic.List<StoffEinzeleinleiterDO> lsteinzeiner = einZ.Stoffzuordnung;
                        // The inflow model is computed first so that SchmutzwasserZufluss is
                        // current before it is read.
                        einZ.BerechneZuflussModell();
                        double dVol = einZ.SchmutzwasserZufluss;
                        dVolumen                                         += dVol;
                        foreach (StoffEinzeleinleiterDO stoffEinz in lsteinzeiner)
                        {
                            dicStoffFracht[stoffEinz.Stoff]              +=  (dVol * stoffEinz.Konzentration);
                        }
                    }
                }
            }

            //Stoffkonzentrationen berechnen
            foreach (StoffgroesseDO sgr in lstStoffgroesse)
            {
                // Load divided by total flow gives the mean concentration, e.g. 30 / 1.5 = 20.0;
                // with zero total flow the concentration stays zero.
                dicStoffFracht[sgr.Name] = dVolumen == 0.0 ? 0.0 : System.Math.Round(dicStoffFracht[sgr.Name] / dVolumen, 1);
            }

            int id = ParametersatzTWAbflussspende.Create(ref m_inventoryManager, DatenKind.PLAN);
            KosimInventory.ParametersatzTWAbflussspendeRow paTWGebAbflNewRow = ParametersatzTWAbflussspende.Get(ref m_inventoryManager, id);
            // A zero id means the row could not be created, and Create throws with the area name.
            if (id == 0)
            {
                throw (new System.Exception("Erstellen der " + "TW-Gebietsapbflussspende" + " für Gebiet " + strNameGebiet + " fehlgeschlagen."));
            }
            // The label is the prefix plus the new id, e.g. ParTwAs_17, which makes it unique per
            // id.
            paTWGebAbflNewRow.Bezeichnung                  = PREFIX + "_" + id;
            paTWGebAbflNewRow.TypSpezifischerWasserverbrauch = 0;
            // The total summed flow, rounded to 2 decimals, becomes the specific water
            // consumption.
            paTWGebAbflNewRow.SpezifischerWasserverbrauch  = System.Math.Round(dVolumen, 2);
            // Through the chained assignment, both period ids get the id of the period named by
            // the Konstant resource.
            paTWGebAbflNewRow.IDPeriodeFremdwasserganglinie=
            paTWGebAbflNewRow.IDPeriodeWasserverbrauch     = Periode.GetID(ref m_inventoryManager, Properties.Resources.Konstant);
            paTWGebAbflNewRow.TypSpezFremdwasseranfall     = 1;
            // Foreign water comes straight from the structure's AbflussFW, rounded to 2 decimals.
            paTWGebAbflNewRow.SpezifischerFremdwasseranfall= System.Math.Round(Bauwerk.AbflussFW, 2);

            StoffHelper stoffH = new StoffHelper(m_inventoryManager, m_system);
            // Zeroing every inventory substance first means that substances absent from
            // dicStoffFracht still end up at 0 before the computed concentrations are written.
            stoffH.SetStoffeTwGebAbflSpende2null(id);
            stoffH.SetStoffKonzTwGebAbflSpende(id, dicStoffFracht, paTWGebAbflNewRow.IDPeriodeFremdwasserganglinie);

            return id;
        }
    }
}
