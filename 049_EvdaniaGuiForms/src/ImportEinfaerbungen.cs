/*
 * Copies every colouring from a source EinfaerbungAbfrage to a target one and counts the outcomes.
 * Execute reads the source list, then fills a DataTable with each entry's conditions and passes it
 * to the target's UpdateEinfaerbung. The EinfaerbungenVerarbeitung callback is raised once after
 * the read and once after the write, or only once when the read fails. DataTables are cached per
 * SpecifiedParameter and reused. Result is set only by a run whose source list could be read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
    internal class ImportEinfaerbungen
    {
        #region Member

        /// <summary>
        /// Handed to CreateTable when a condition table is first built for a SpecifiedParameter.
        /// </summary>
        private bool _IsAcad;

        /// <summary>
        /// Stays null until Execute has read the source list. The form reads it only after a true
        /// return.
        /// </summary>
        private ImportResult result;

        private EinfaerbungAbfrage sourceAbfrage;

        private EinfaerbungAbfrage targetAbfrage;

        private EinfaerbungenVerarbeitet einfaerbungenVerarbeitet;
        #endregion
        #region Konstruktoren

        public ImportEinfaerbungen(EinfaerbungAbfrage sourceAbfrage, EinfaerbungAbfrage targetAbfrage, bool isAcad)
        {
            this.sourceAbfrage = sourceAbfrage;
            this.targetAbfrage = targetAbfrage;
            _IsAcad = isAcad;
        }

        #endregion
        #region Import

        public bool Execute(ref string errormessage)
        {
            // Becomes true as soon as the source list is read, even if every entry then fails.
            // Failures of single entries show up only in the counters and callbacks.
            bool result = false;
            int writeerrors, readerrors, successes;
            writeerrors = readerrors = successes = 0;
            List<Einfaerbung> lstEinfaerbungen = new List<Einfaerbung>();
            if (sourceAbfrage.ReadEinfaerbungen(lstEinfaerbungen))
            {
                result = true;

                // Holds one table per SpecifiedParameter, created on first use. For example, three
                // entries of the same kind share a single table.
                Dictionary<SpecifiedParameter, DataTable> dictTable = new Dictionary<SpecifiedParameter, DataTable>();
                DateTime begin = DateTime.Now;
                foreach (Einfaerbung einfaerbung in lstEinfaerbungen)
                {
                    DataTable dtEinfaerbung = null;
                    SpecifiedParameter specParams = einfaerbung.SpecParams;
                    if (dictTable.ContainsKey(specParams))
                    {
                        dtEinfaerbung = dictTable[specParams];
                        // Tabelle leeren, da sie nur gecached ist
                        dtEinfaerbung.Clear();
                    }
                    else
                    {
                        dtEinfaerbung = EinfaerbungAbfrage.CreateTable(_IsAcad, specParams, null);
                        dictTable.Add(specParams, dtEinfaerbung);
                    }
                    if (sourceAbfrage.ReadEinfaerbeBedingungen(einfaerbung.Modus, einfaerbung.Typ, einfaerbung.Internername, specParams, dtEinfaerbung))
                    {
                        // The row count after reading is passed on to both callbacks for this
                        // entry.
                        int number = dtEinfaerbung.Rows.Count;
                        OnEinfaerbungenVerarbeitet(einfaerbung, number, true, true);
                        if (targetAbfrage.UpdateEinfaerbung(einfaerbung.Modus, einfaerbung.Typ, einfaerbung.Internername, specParams, dtEinfaerbung))
                        {
                            successes++;
                            OnEinfaerbungenVerarbeitet(einfaerbung, number, false, true);
                        }
                        else
                        {
                            writeerrors++;
                            OnEinfaerbungenVerarbeitet(einfaerbung, number, false, false);
                        }
                    }
                    else
                    {
                        readerrors++;
                        // A failed read reports 0 conditions and skips the write entirely.
                        OnEinfaerbungenVerarbeitet(einfaerbung, 0, true, false);
                    }

                }
                // The duration covers only the loop, not the initial read of the list.
                this.result = new ImportResult(writeerrors, readerrors, successes, DateTime.Now - begin);
            }
            else
            {
                errormessage = Properties.Resources.ImportEinfaerbungenLeseFehler;
            }
            return result;
        }

        public ImportResult Result { get { return result; } }

        private void OnEinfaerbungenVerarbeitet(Einfaerbung einfaerbung, int number, bool read, bool successfull)
        {
            // Without a subscriber the notification is skipped.
            if (einfaerbungenVerarbeitet != null)
            {
                einfaerbungenVerarbeitet(einfaerbung, number, read, successfull);
            }
        }

        /// <summary>
        /// Being a get/set property, += and -= combine and remove delegates through it.
        /// </summary>
        public EinfaerbungenVerarbeitet EinfaerbungenVerarbeitung
        {
            get { return einfaerbungenVerarbeitet; }
            set { einfaerbungenVerarbeitet = value; }
        }
        #endregion
        #region Class ImportResult
        public class ImportResult
        {
            public ImportResult(int writeerrors, int readerrors, int successes, TimeSpan duration)
            {
                WriteErrors = writeerrors;
                ReadErrors = readerrors;
                Successes = successes;
                Duration = duration;
            }

            public int WriteErrors { get; private set; }
            public int ReadErrors { get; private set; }
            public int Successes { get; private set; }
            public int Errors { get { return WriteErrors + ReadErrors; } }
            /// <summary>
            /// For example, 5 successes with 1 write error and 2 read errors give Errors 3 and
            /// Number 8.
            /// </summary>
            public int Number { get { return Successes + Errors; } }
            public TimeSpan Duration { get; private set;  }
        }
        #endregion

        /// <summary>
        /// read tells whether this call reports the read or the write step, successfull gives that
        /// step's outcome, and number is the count of conditions read.
        /// </summary>
        public delegate void EinfaerbungenVerarbeitet(Einfaerbung einfaerbung, int number, bool read, bool successfull);
    }
}
