/*
 * Declares an importer's station and raingauge names and its directory settings. Its methods check
 * whether a series can be imported, read it into a series and a recorder, and close the importer.
 */
using Evdania.Basestructures;
using Evdania.ImportExport.Adapters;
using System;
using System.Collections.Generic;

namespace Evdania.ImportExport
{
    public interface IRegenImporter
    {
        #region Properties

        string RaingaugeName { get; }

        string StationName { get; }

        string DirectoryHinweis { get; set; }

        string MDBExportVerzeichnis { get; set; }

        #endregion Properties

        #region Methods

        bool CanImportFile(RegenreiheAdapter regen, out string strMessage);

        /// <summary>
        /// This overload also reports the time span found through dtBegin and dtEnd.
        /// </summary>
        bool CanImportFile(
            RegenreiheAdapter regen,
            out string strMessage,
            out DateTime dtBegin,
            out DateTime dtEnd);

        /// <summary>
        /// Warnings come back as pairs of a text and a long number.
        /// </summary>
        void ReadFile(
            RegenreiheAdapter regen,
            RegenschreiberAdapter schreiber,
            out List<EvdaniaKeyValuePair<string, long>> warnings);

        void Close();

        #endregion Methods
    }
}
