/*
 * Checks that a measurement-data file exists, runs the import through ImportMessdaten with a new
 * MessdatenFactory and the stored EvdaniaSystem, and reports the outcome in message boxes. Counts
 * and the error-line flag reach the caller through out parameters, which the lower-level import
 * fills by ref. A missing file, or an IOException during the import, shows an error box and clears
 * DialogBeenden. Any other exception is not caught here.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Evdania.Basestructures.ExtranDataObjectInterfaces;
using Evdania.HE_Editor.Core.MessdatenImport;
using Evdania.HE_Editor.Core.Properties;
using Evdania.ImportExport.MessdatenImport;
using Evdania.ImportMessdaten;

namespace Evdania.HE_Editor.Core
{
    public class ImportMessdatenEditor
    {
        /// <summary>
        /// Set in the constructor and passed unchanged to every import call.
        /// </summary>
        private Evdania.Business.Framework.EvdaniaSystem _EvdaniaSystem;
        /// <summary>
        /// Starts as true and is only set to false here, when the file is missing or an IOException
        /// occurs; nothing in this class sets it back to true.
        /// </summary>
        public bool DialogBeenden { get; set; } = true;


        /// <summary>
        /// Konstruktor der Klasse
        /// </summary>
        /// <param name="evdaniaSystem">EvdaniaSystem der Manager</param>
        public ImportMessdatenEditor(Evdania.Business.Framework.EvdaniaSystem evdaniaSystem)
        {
            _EvdaniaSystem = evdaniaSystem;
        }


        /// <summary>
        /// Übernahme von Messdaten in die Datenquellen
        /// </summary>
        /// <param name="formatBeschreibung">Formatbeschreibung für den Import</param>
        /// <param name="dateipfadOriginal">Dateipfad der Quelldatei</param>
        /// <param name="multiFileImport">Soll eine andere Datei als die bestätigte Vorstufe zum Import verwendet werden.</param>
        /// <param name="selectedExcelSheet">Der ausgewählte Index des Excel Sheets; optional</param>
        /// <returns>Gibt bei erfolgreichem Import true wieder</returns>
        public bool Import(MessdatenFormatbeschreibung formatBeschreibung, string dateipfadOriginal, bool multiFileImport, out int anzahlErzeugterDatensaetze, out int anzahlModifizierterDatensaetze, out bool dateienMitFehlerhaftenZeilen, int selectedExcelSheet = -1)
        {
            // Out parameters must be assigned before the early return below, and these zeros are
            // also the starting values handed by ref to the import.
            anzahlErzeugterDatensaetze = 0;
            anzahlModifizierterDatensaetze = 0;
            dateienMitFehlerhaftenZeilen = false;

            // A null, empty, whitespace-only or nonexistent path ends the call here with false,
            // the only way this method returns false.
            if (string.IsNullOrWhiteSpace(dateipfadOriginal) || !File.Exists(dateipfadOriginal))
            {
                string filename = "";
                // Only the name part is shown, e.g. mess.csv for daten\mess.csv; for a null or
                // empty path no name is built.
                if (!string.IsNullOrEmpty(dateipfadOriginal))
                {
                    filename = new System.IO.FileInfo(dateipfadOriginal).Name;
                }
                MessageBox.Show(string.Format(Resources.MessdatenDateiNichtMehrVorhanden, filename), "",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                DialogBeenden = false;
                return false;
            }

            MessdatenFactory messdatenFactory;
            ImportMessdatenRueckmeldung importResult = null;
            try
            {
                messdatenFactory = new MessdatenFactory();
                ImportMessdaten.ImportMessdaten import = new ImportMessdaten.ImportMessdaten();
                import.Import(formatBeschreibung, dateipfadOriginal, multiFileImport,
                              ref anzahlErzeugterDatensaetze, ref anzahlModifizierterDatensaetze,
                              ref dateienMitFehlerhaftenZeilen, ref importResult,
                              (IMessdatenFactory)messdatenFactory, _EvdaniaSystem, selectedExcelSheet);
                // The import may leave importResult null, and then no summary is shown.
                if (importResult != null)
                {
                    var headline = importResult.MessageTitle;
                    var message = importResult.GetMessageText();

                    // When rows failed, the user is asked whether to copy them, and only Yes puts
                    // the text from GetFehlerzeilen on the clipboard.
                    if (importResult.FehlerZeilen.Count > 0)
                    {
                        message += Environment.NewLine + Environment.NewLine + Resources.CopyErrorLine2Clipboard;
                        if (MessageBox.Show(message,
                                            headline, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) ==
                            DialogResult.Yes)
                        {
                            Clipboard.SetText(importResult.GetFehlerzeilen());
                        }
                    }
                    else
                    {
                        MessageBox.Show(message, headline, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
            }
            catch (IOException exception)
            {
                string exceptionMessage = exception.Message;
                // Only the text after the last backslash of the exception message is shown, e.g. a
                // message ending in daten\mess.csv' yields mess.csv'.
                MessageBox.Show(string.Format(Resources.MessdatenDateiWirdVerwendet, exceptionMessage.Split(new char[] { '\\' }).Last()), "",
                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                DialogBeenden = false;
            }

            // Reached both after the import and after a handled IOException, so true alone does
            // not mean the import finished.
            return true;
        }
    }
}
