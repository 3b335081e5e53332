/*
 * Provides the shared base for file imports and the types they report through. ImportBasis keeps
 * the import options and relays progress to any ImportEvent subscriber, who can also ask to
 * cancel. Read fixes the sequence: the subclass's ReadFile, then marking all system objects
 * accepted and the model as changed, with Close always run last. EvdaniaImportException carries
 * import failures, with an optional inner exception.
 */
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net.Properties;
using Evdania.IO;
using System;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Passed to ImportEvent subscribers. aktuell and max give the progress, and a subscriber sets
    /// abbruch to true to ask the import to stop.
    /// </summary>
    public class ImportEventArgs
    {
        public long aktuell, max;
        public bool abbruch = false;
    }

    public class EvdaniaImportException : Exception
    {

        public EvdaniaImportException(string msg)
            : base(msg)
        {
        }
        public EvdaniaImportException(string msg, Exception innerException)
            : base(msg, innerException)
        {
        }
    }

    public abstract class ImportBasis : FormatBasis
    {
        /// <summary>
        /// Set only by the three-argument constructor; the other constructors leave it at its
        /// default value.
        /// </summary>
        protected EMergeOption mergeOption;
        protected bool abbruch;
        protected bool gelaendeobjekteAnlegen;
        protected bool nurNetzdaten;

        #region Konstruktion

        protected ImportBasis()
        {
        }

        protected ImportBasis(string datei, EvdaniaSystem system, EMergeOption merge)
            : base(datei, system)
        {
            mergeOption = merge;
        }

        protected ImportBasis(string datei, EvdaniaSystem system)
            : base(datei, system)
        { }
        #endregion

        public delegate void ImportEventHandler(ImportEventArgs args);
        public event ImportEventHandler ImportEvent;
        /// <summary>
        /// Builds new args for each call with abbruch false. If a handler sets abbruch, the field
        /// becomes true and is never cleared here, so one cancel request stays in effect. With no
        /// subscriber nothing happens.
        /// </summary>
        protected void FireImportEvent(long aktuell, long max)
        {
            if (ImportEvent != null)
            {
                ImportEventArgs args = new ImportEventArgs();
                args.abbruch = false;
                args.aktuell = aktuell;
                args.max = max;
                ImportEvent.Invoke(args);
                if (args.abbruch)
                {
                    abbruch = true;
                }
            }
        }

        public bool GelaendeobjekteAnlegen
        {
            get { return gelaendeobjekteAnlegen; }
            set { gelaendeobjekteAnlegen = value; }
        }

        public bool NurNetzdaten
        {
            get { return nurNetzdaten; }
            set { nurNetzdaten = value; }
        }

        /// <summary>
        /// If ReadFile throws, post-processing is skipped, but Close still runs, so the file is
        /// released either way.
        /// </summary>
        public virtual void Read()
        {
            try
            {
                ReadFile();
                PostProcessingReadFile();
            }
            finally
            {
                Close();
            }
        }

        protected virtual void ReadFile()
        {
        }

        /// <summary>
        /// Runs only after ReadFile returned normally. It marks every object in the system as
        /// accepted and flags the model database as changed.
        /// </summary>
        private void PostProcessingReadFile()
        {
            extranSystem.SetAllAccepted();
            extranSystem.ModelDatabase.HasChanged = true;
        }

    }
}
