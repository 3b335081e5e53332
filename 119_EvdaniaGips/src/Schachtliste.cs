/*
 * Shows a manhole list table for one data set. It registers a help callback, builds the list data
 * and opens the object table, then removes the list data again when that table's form closes.
 */
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.HE_Editor.Core;
using Evdania.Gui.Controls;

namespace Evdania.Gips {
    public class Schachtliste {
        ExtranSystem daten;
        public Schachtliste(ExtranSystem daten) {
            this.daten = daten;
        }
        public void Show() {
            // Set on the type, so this callback serves every such table until another instance
            // replaces it.
            SchachtMitHaltungenGonDO.ShowObjectTableHelpFunction = Schachtliste_ShowObjectTableHelpFunction;

            SchachtMitHaltungenGonDO.CreateSchachtliste(daten, null);
            EditorManager.Manager.ShowObjectTable(typeof(SchachtMitHaltungenGonDO).Name, null, false).FormClosed += Schachtliste_FormClosed;
        }

        object Schachtliste_ShowObjectTableHelpFunction(BusinessEntity entity) {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsSchachtliste);
            return null;
        }
        
        void Schachtliste_FormClosed(object sender, FormClosedEventArgs e) {
            // Uses the same data set that Show built the list for.
            SchachtMitHaltungenGonDO.RemoveSchachtliste(daten);
        }
        
    }
}
