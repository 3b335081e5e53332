/*
 * Copies colourings and their conditions from a source query to a target query in one pass.
 * Execute reads the list of colourings from the source. For each colouring it reads the conditions
 * into a table and writes them to the target with UpdateEinfaerbung, counting successes, read
 * errors and write errors. It reports after each read and each write through the
 * EinfaerbungenVerarbeitung delegate, and at the end it stores the counts and the elapsed time as
 * an ImportResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using Evdania.IO.Logger;

namespace Evdania.Coloring
{
    class ImportEinfaerbungen
    {
        #region Nested Types

        /// <summary>
        /// Errors and Number are derived values: with 1 write error, 1 read error and 3 successes,
        /// Errors is 2 and Number is 5.
        /// </summary>
        public class ImportResult
        {
            public ImportResult(int writeerrors, int readerrors, int successes, TimeSpan duration)
            {
                WriteErrors = writeerrors;
                ReadErrors = readerrors;
                Successes = successes;
                Duration = duration;
            }

            /// <summary>
            /// Fehler beim Schreiben der Einfärbungen in die Datenbank.
            /// </summary>
            public int WriteErrors { get; private set; }

            /// <summary>
            /// Fehler beim Lesen der Einfärbungen aus der Datenbank.
            /// </summary>
            public int ReadErrors { get; private set; }

            /// <summary>
            /// erfolgreich importiere Einfärbungen.
            /// </summary>
            public int Successes { get; private set; }

            /// <summary>
            /// Anzahl der Fehler bzw. nicht importierter Einfärbungen beim Import.
            /// </summary>
            public int Errors
            {
                get
                {
                    return WriteErrors + ReadErrors;
                }
            }

            /// <summary>
            /// Anzahl der aus der zu importierenden Datenbank gelesenen Einfärbungen.
            /// </summary>
            public int Number
            {
                get
                {
                    return Successes + Errors;
                }
            }

            /// <summary>
            /// Ausführungsdauer beim Importieren der Einfärbungen.
            /// </summary>
            public TimeSpan Duration { get; private set; }
        }

        /// <summary>
        /// Callback signature: read is true for the report after reading a colouring and false
        /// after writing it; successfull gives the outcome of that step.
        /// </summary>
        public delegate void EinfaerbungenVerarbeitet(Einfaerbung einfaerbung, int number, bool read, bool successfull);
        
        #endregion

        #region Fields

        private bool _IsAcad;

        /// <summary>
        /// Null until Execute has read the colouring list successfully.
        /// </summary>
        ImportResult result;

        EinfaerbungAbfrage sourceAbfrage;
        EinfaerbungAbfrage targetAbfrage;

        /// <summary>
        /// A single delegate rather than an event. Assigning the property replaces any earlier
        /// handler, while += and -= combine through the getter and setter.
        /// </summary>
        EinfaerbungenVerarbeitet einfaerbungenVerarbeitet;

        #endregion
        
        #region Constructor
        
        public ImportEinfaerbungen(EinfaerbungAbfrage sourceAbfrage, EinfaerbungAbfrage targetAbfrage, bool isAcad)
        {
            this.sourceAbfrage = sourceAbfrage;
            this.targetAbfrage = targetAbfrage;
            _IsAcad = isAcad;
        }
        
        #endregion

        #region Properties

        public ImportResult Result
        {
            get { return result; }
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Returns false and sets errormessage only when the list itself cannot be read; failures
        /// of single colourings are counted and Execute still returns true.
        /// </summary>
        public bool Execute(ref string errormessage)
        {
            bool ret = false;
            int errorsOnWrite = 0;
            int errorsOnRead = 0;
            int successes = 0;
            List<Einfaerbung> lstEinfaerbungen = new List<Einfaerbung>();
            if (sourceAbfrage.ReadEinfaerbungen(lstEinfaerbungen))
            {
                ret = true;
                // Condition tables are cached by SpecifiedParameter, so colourings with an equal
                // parameter reuse one table, which is cleared before each read.
                Dictionary<SpecifiedParameter, DataTable> tableEinfaerbung = new Dictionary<SpecifiedParameter, DataTable>();
                // Timing starts after the colouring list has been read, so Duration covers only
                // the loop over the colourings.
                DateTime beginExec = DateTime.Now;
                foreach (Einfaerbung einfaerbung in lstEinfaerbungen)
                {
                    DataTable tableBedingung = null;
                    SpecifiedParameter specParam = einfaerbung.SpecParams;
                    if (tableEinfaerbung.ContainsKey(specParam))
                    {
                        tableBedingung = tableEinfaerbung[specParam];
                        tableBedingung.Clear();
                    }
                    else
                    {
                        // The table layout is chosen from the Acad flag and the parameter.
                        tableBedingung = EinfaerbungAbfrage.CreateTable(_IsAcad, specParam, null);
                        tableEinfaerbung.Add(specParam, tableBedingung);
                    }
                    if (sourceAbfrage.ReadEinfaerbeBedingungen(einfaerbung.Modus, einfaerbung.Typ, einfaerbung.Internername, specParam, tableBedingung))
                    {
                        int readBedingungen = tableBedingung.Rows.Count;
                        OnEinfaerbungenVerarbeitet(einfaerbung, readBedingungen, true, true);
                        if (targetAbfrage.UpdateEinfaerbung(einfaerbung.Modus, einfaerbung.Typ, einfaerbung.Internername, specParam, tableBedingung))
                        {
                            successes++;
                            OnEinfaerbungenVerarbeitet(einfaerbung, readBedingungen, false, true);
                        }
                        else
                        {
                            errorsOnWrite++;
                            OnEinfaerbungenVerarbeitet(einfaerbung, readBedingungen, false, false);
                        }
                    }
                    else
                    {
                        errorsOnRead++;
                        // A read failure reports zero conditions and skips the write, so it is
                        // reported once rather than twice.
                        OnEinfaerbungenVerarbeitet(einfaerbung, 0, true, false);
                    }
                }

                // Replaces any result from an earlier Execute call.
                result = new ImportResult(errorsOnWrite, errorsOnRead, successes, DateTime.Now - beginExec);
            }
            else
            {
                errormessage = Properties.Resources.ImportEinfaerbungenLeseFehler;
            }
            return ret;
        }

        private void OnEinfaerbungenVerarbeitet(Einfaerbung einfaerbung, int number, bool read, bool successfull)
        {
            if (einfaerbungenVerarbeitet != null)
            {
                einfaerbungenVerarbeitet(einfaerbung, number, read, successfull);
            }
        }

        public EinfaerbungenVerarbeitet EinfaerbungenVerarbeitung
        {
            get { return einfaerbungenVerarbeitet; }
            set { einfaerbungenVerarbeitet = value; }
        }
        #endregion
    }


}
