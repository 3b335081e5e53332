using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.HE_Editor.Core.MessdatenImport.AssistentPages;
using Evdania.HE_Editor.Core.Properties;
using Evdania.ImportExport.MessdatenImport;
using Evdania.ImportMessdaten;
using MessdatenEnums = Evdania.ImportExport.MessdatenImport.MessdatenEnums;
using NodaTime;
using Evdania.IO.Logger;

namespace Evdania.HE_Editor.Core.MessdatenImport
{
    /// <summary>
    /// Imports one file and shows its feedback messages. DialogBeenden turns false when the file is
    /// missing or in use.
    /// </summary>
    public class ImportMessdatenEditor
    {
        #region Felder
        /// <summary>
        /// Steuerung das Dialog Beenden
        /// </summary>
        public bool DialogBeenden { get; set; } = true;
        #endregion
        private EvdaniaSystem _EvdaniaSystem;

        #region Konstruktor
        /// <summary>
        /// Konstuctor used to Call EvdaniaSystem features
        /// </summary>
        /// <param name="evdaniaSystem"></param>
        public ImportMessdatenEditor(EvdaniaSystem evdaniaSystem)
        {
            _EvdaniaSystem = evdaniaSystem;
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Eintragen der Messdatei in die Datenbank
        /// </summary>
        /// <param name="formatBeschreibung"></param>
        /// <param name="dateipfadOriginal"></param>
        /// <returns>returns true als Wert des Erfolges der eingabe</returns>
        public bool Import(MessdatenFormatbeschreibung formatBeschreibung,
            string dateipfadOriginal, bool multiFileImport, DateTimeZone zielZeitbezugssystem, out int anzahlErzeugterDatensaetze, out int anzahlModifizierterDatensaetze, out bool dateienMitFehlerhaftenZeilen, int selectedExcelSheet = -1)
        {
            // The out values are set before the early return, so a missing file reports 0 created,
            // 0 changed and no faulty rows. The method returns false only for a blank or missing
            // path; every other outcome returns true.
            anzahlErzeugterDatensaetze = 0;
            anzahlModifizierterDatensaetze = 0;
            dateienMitFehlerhaftenZeilen = false;
            // Prüfung, ob die Datei existiert und nicht zwischen Auswahl und Import gelöscht wurde bzw. unerreichbar ist
            if (string.IsNullOrWhiteSpace(dateipfadOriginal) || !File.Exists(dateipfadOriginal))
            {
                var datei = "";
                // Only the file name goes into the message; a null or empty path leaves it blank.
                if (!string.IsNullOrEmpty(dateipfadOriginal))
                    datei = new FileInfo(dateipfadOriginal).Name;
                MessageBox.Show(string.Format(Resources.MessdatenDateiNichtMehrVorhanden, datei), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                DialogBeenden = false;
                return false;
            }

            ImportMessdatenRueckmeldung rueckmeldung = null;
            try
            {
                var factory = new MessdatenFactory();
                var importMessdaten = new Evdania.ImportMessdaten.ImportMessdaten();
                // The counters, the faulty-rows flag and the feedback are filled through out. The
                // factory supplies the new data objects.
                importMessdaten.Import(formatBeschreibung, dateipfadOriginal, multiFileImport, zielZeitbezugssystem, out anzahlErzeugterDatensaetze, out anzahlModifizierterDatensaetze, out dateienMitFehlerhaftenZeilen, out rueckmeldung, factory, _EvdaniaSystem, selectedExcelSheet);

                if (rueckmeldung != null)
                {
                    //BER K); Es sind keine Messungen vorhanden oder gültig 
                    var messageTitle = rueckmeldung.MessageTitle;
                    var strMessageText = rueckmeldung.GetMessageText();
                    if (rueckmeldung.FehlerZeilen.Count > 0)
                    {
                        // Abfragen, ob die Fehlerzeilen in die Zwischenablage kopiert werden sollen...
                        strMessageText = $"{strMessageText}{Environment.NewLine}{Environment.NewLine}{Resources.CopyErrorLine2Clipboard}";
                        if (MessageBox.Show(strMessageText, messageTitle, MessageBoxButtons.YesNo,
                                MessageBoxIcon.Information) == DialogResult.Yes)
                        {
                            Clipboard.SetText(rueckmeldung.GetFehlerzeilen());
                        }
                    }
                    else
                    {
                        MessageBox.Show(strMessageText, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (IOException ioException)
            {
                // Only the part of the exception message after its last backslash is shown.
                // Exceptions other than IOException pass to the caller.
                var strError = ioException.Message;
                MessageBox.Show(string.Format(Resources.MessdatenDateiWirdVerwendet, strError.Split('\\').Last()), "", MessageBoxButtons.OK, MessageBoxIcon.Error);

                DialogBeenden = false;
            }
            // Funktion Beenden
            return true;
        }
        #endregion
    }
}
