/*
 * Reads and writes the saved import parameters for measurement data, kept as a list of strings in
 * the variable record named "MessdatenImport" of the given system. Reading ListeParameter refills
 * the variables from the report database and deserializes each entry. Assigning it serializes each
 * parameter back into the variable's content list.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    public class MessdatenParameter
    {
        #region Private Datenfelder
        static String Name = "MessdatenImport";
        ExtranSystem system = null;
        #endregion

        #region Konstruktoren
        public MessdatenParameter(ExtranSystem theSystem)
        {
            system = theSystem;
        }
        #endregion

        #region Variable einlesen
        private List<MessdatenImportParameter> GetVariable()
        {
            List<MessdatenImportParameter> werte = null;
            // Abschnitte lesen
            system.FillFromReportDatabase<VariablenDO>();
            // aktuelle Variable holen
            VariablenDO wert = system.GetByName<VariablenDO>(Name);
            // Returns null when no such variable exists, which callers can tell apart from an
            // empty list.
            if (wert != null)
            {
                werte = new List<MessdatenImportParameter>();
                foreach (string s in wert.InhaltListe)
                {
                    Exception ex = null;
                    MessdatenImportParameter para = null;
                    // Entries that fail to deserialize are dropped silently, and their exception
                    // is discarded.
                    if (MessdatenImportParameter.Deserialize(s, out para, out ex))
                        werte.Add(para);
                }
            }
            return werte;
        }
        #endregion

        private void SetVariable(List<MessdatenImportParameter> werte)
        {
            // Unlike GetVariable, this does not refill from the report database first.
            VariablenDO wert = system.GetByName<VariablenDO>(Name, true);
            // Inhalt löschen
            wert.Inhalt = string.Empty;
            List<string> liste = new List<string>();
            foreach (MessdatenImportParameter m in werte)
            {
                liste.Add(m.Serialize());
            }
            wert.InhaltListe = liste;
        }

        /// <summary>
        /// Liste der gespeicherten Abschnitte für den Import
        /// </summary>
        public List<MessdatenImportParameter> ListeParameter
        {
            // Each read builds a new list from storage, so changing the returned list has no
            // effect until it is assigned back.
            get { return GetVariable(); }
            set { SetVariable(value); }
        }
    }
}
