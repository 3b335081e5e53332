/*
 * Writes substance data into the KOSIM inventory. CreateGlobal creates one inventory substance per
 * system substance and records the id-name pairs. The other methods look substances up by name and
 * either reset or set the per-substance element rows of a given RW or TW parameter set, using the
 * names CreateGlobal stored.
 */
using System;
using System.Collections.Generic;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Kosim.Export
{
    class StoffHelper
    {
        private InventoryManager m_inventoryManager;
        private Evdania.Extran.Data.DataObjects.ExtranSystem m_system;
        /// <summary>
        /// Id-name pairs of the substances created by CreateGlobal.
        /// </summary>
        List<KeyValuePair<int, string>> ListSgIdRelation = new List<KeyValuePair<int, string>>();

        public StoffHelper(InventoryManager inventoryManager, Evdania.Extran.Data.DataObjects.ExtranSystem system)
        {
            m_inventoryManager = inventoryManager;
            m_system           = system;
        }

        /// <summary>
        /// Resets each inventory substance's RW element to mode 2 with all numeric parameters at 0.
        /// There is no catch, so a failed lookup aborts the loop and propagates.
        /// </summary>
        public static void SetStoffeAp2null(InventoryManager inventoryManager, int idAP)
        {
            foreach (KosimInventory.StoffgroessenRow row in inventoryManager.dsKosimInventory.Stoffgroessen.Rows)
            {
                //StoffID holen um alle Stoffe von einer Voreinstellung auf 0 zu setzen
                int iStoffId= Stoffgroessen.GetIDCaseSens(ref inventoryManager, row.Bezeichnung);
                KosimInventory.StoffRWRow rwRow     = StoffRW.GetByRWID(ref inventoryManager, idAP);
                KosimInventory.StoffRWElementRow rwElementRow = StoffRWElement.Get(ref inventoryManager, rwRow.id, iStoffId);
                rwElementRow.modus    = 2;                
                rwElementRow.CrConst  = 0.0;
                rwElementRow.Pab      = 0.0;
                rwElementRow.AbtragK2 = 0.0;
                rwElementRow.Pmax     = 0.0;
                rwElementRow.AkkuK1   = 0.0;
                rwElementRow.PvtNull  = 0.0;              
            }
        }

        /// <summary>
        /// Writes each dictionary value as the substance's pollution, with the given period. A
        /// failure is logged per substance and the rest continue; unlike the reset, it does not
        /// raise Export.ErrorCount.
        /// </summary>
        public void SetStoffKonzTwGebAbflSpende(int idTwGAsp,Dictionary<string,double> dicStoffFracht, int idPeriode)
        {            
            foreach (string strStoff in dicStoffFracht.Keys)
            {
                try
                {
                    //StoffID holen
                    int iStoffId = Stoffgroessen.GetIDCaseSens(ref m_inventoryManager, strStoff);
                    KosimInventory.StoffTWRow stoffRow = StoffTW.GetByTWID(ref m_inventoryManager, idTwGAsp);
                    KosimInventory.StoffTWElementRow stoffEleRow = StoffTWElement.Get(ref m_inventoryManager, stoffRow.id, iStoffId);
                    stoffEleRow.TypVerschmutzung = 0;
                    stoffEleRow.Verschmutzung    = dicStoffFracht[strStoff];
                    stoffEleRow.IDPeriode        = idPeriode;
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                }         
            }
        }

        /// <summary>
        /// Sets Verschmutzung to 0 for each inventory substance of the TW set. Each failure is
        /// logged and counted, and the loop continues.
        /// </summary>
        public void SetStoffeTwGebAbflSpende2null(int idTwGAsp)
        {
            foreach (KosimInventory.StoffgroessenRow row in m_inventoryManager.dsKosimInventory.Stoffgroessen.Rows)
            {
                try
                {
                    //StoffID holen um alle Stoffe von einer Voreinstellung auf 0 zu setzen
                    int iStoffId = Stoffgroessen.GetID(ref m_inventoryManager, row.Bezeichnung);
                    //Stoffzuordnung löschen                    
                    KosimInventory.StoffTWRow stoffRow = StoffTW.GetByTWID(ref m_inventoryManager, idTwGAsp);
                    KosimInventory.StoffTWElementRow stoffEleRow = StoffTWElement.Get(ref m_inventoryManager, stoffRow.id, iStoffId);
                    stoffEleRow.Verschmutzung     = 0.0;
                }
                catch (Exception ex)
                {
                    Evdania.IO.Logger.Log.Message(ex);
                    Export.ErrorCount++;
                }
            }
        }

        public void CreateGlobal()
        {
            try
            {
                // The list is cleared first so that a repeated call does not keep old pairs. An
                // exception stops the loop, leaving later substances uncreated, and is logged and
                // counted.
                ListSgIdRelation.Clear();
                foreach (Extran.Data.DataObjects.StoffgroesseDO stoffgroesse in m_system.GetList<Extran.Data.DataObjects.StoffgroesseDO>())
                {
                    //Stoffgrößen
                    int stoffId = Stoffgroessen.Create(ref m_inventoryManager);
                    // The new row is named after the system substance, which is how the other
                    // methods find it again by name.
                    Stoffgroessen.Get(ref m_inventoryManager, stoffId).Bezeichnung = stoffgroesse.Name;
                    //Stoffgröße IDMerken
                    ListSgIdRelation.Add(new KeyValuePair<int, string>(stoffId, stoffgroesse.Name));
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                Export.ErrorCount++;
            }
        }
    }   
}
