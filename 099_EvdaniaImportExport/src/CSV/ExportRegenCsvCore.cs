/*
 * Exports a list of timestamped precipitation values as semicolon-separated text lines. Which
 * constructor was used decides the target: a file path or a caller-supplied memory stream.
 * WriteFile rejects an empty list, then writes to the stream when one was given and to the file
 * otherwise. Both paths format the data through ConvertNiederschlag2Text, so their line content is
 * the same.
 */
using Evdania.Basestructures;
using Evdania.ImportExport.Properties;
using Evdania.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Evdania.ImportExport.CSV
{
    public class ExportRegenCsvCore : IRegenExporter
        {
            #region Constructors

            public ExportRegenCsvCore(
                List<EvdaniaKeyValuePair<DateTime, double?>> niederschlag,
                string dateiname
                )
            {
                m_niederschlag = niederschlag;
                m_dateiname = dateiname;
            }

            public ExportRegenCsvCore(
                List<EvdaniaKeyValuePair<DateTime, double?>> niederschlag,
                MemoryStream memoryStream
                )
            {
                m_niederschlag = niederschlag;
                m_memorystream = memoryStream;
            }

            public MemoryStream GetExportMemoryStream()
            {
                // Returns the stream passed to the stream constructor, or null when the file
                // constructor was used.
                return m_memorystream;
            }
            #endregion

            #region Public Methods

            #region IRegenExporter Members


            public void WriteFile()
            {
                // An empty series raises an exception with a resource message instead of producing
                // empty output.
                if (m_niederschlag.Count < 1)
                {

                    throw new EvdaniaImportExportCoreException(Resources.ExportRegenZeitraumKeineDaten);
                }

                // Only the stream constructor sets this field, so null here means the file path is
                // the target.
                if (m_memorystream != null)
                {
                    this.WriteIntoMemoryStream();
                }
                else
                {
                    this.WriteIntoFile();
                }
            }

            private void WriteIntoMemoryStream()
            {
                var ms = new MemoryStream();
                // Lines go first into a temporary stream through FortranWriter and are then copied
                // into the export stream.
                using var regenschreiber = new FortranWriter(ms, false);
                foreach (var strZeile in ConvertNiederschlag2Text().ToArray())
                {
                    regenschreiber.WriteLine(strZeile);
                }

                regenschreiber.Flush();

                // copy to the export memory stream
                ms.Position = 0;
                // The rewind just above is needed because after writing, the position sits at the
                // end and CopyTo would copy nothing.
                ms.CopyTo(m_memorystream);

            }

            private void WriteIntoFile()
            {
                List<string> sText = ConvertNiederschlag2Text();
                // Creates the file, or overwrites an existing one, with one line per value.
                File.WriteAllLines(m_dateiname, sText);
            }
            #endregion

            #region Help methods

            private List<string> ConvertNiederschlag2Text()
            {
                // A value of 3.14159 becomes "<timestamp>;3.14", and a null value becomes
                // "<timestamp>;0".
                return m_niederschlag.ConvertAll(x => string.Join(";", x.Key, x.Value.HasValue ? Math.Round(x.Value.Value, 2) : 0));
            }
            #endregion

            #endregion

            #region Private Fields

            private List<EvdaniaKeyValuePair<DateTime, double?>> m_niederschlag;
            private readonly string m_dateiname;
            private readonly MemoryStream m_memorystream;
            #endregion
        }
}
