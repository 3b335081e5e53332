/*
 * Provides a wizard page where the user describes the layout of a tabular measurement-data file:
 * header row, first data row, column and decimal separators, how column names are cut from
 * headers, time zone and a comment. Each control's change handler writes one setting into the
 * shared MessdatenFormatbeschreibung, has the embedded designer re-render the preview lines with
 * it, re-marks the date column and then writes the whole description back into the controls. While
 * that write-back runs, the controlsLocked flag makes the handlers that check it do nothing. Row
 * numbers on screen are 1-based; StartOfData is kept as the screen value minus one,
 * HeaderRowLineNumber as shown. Descriptions are saved to and loaded from XML files through
 * XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Evdania.IO;
using Evdania.ImportExport.MessdatenImport;
using NodaTime;
using static Evdania.ImportExport.MessdatenImport.MessdatenEnums;
using static Evdania.ImportExport.MessdatenImport.MessdatenFormatbeschreibung;
using static Evdania.ImportExport.MessdatenImport.NamenAusSpaltenueberschriften;

namespace Evdania.HE_Editor.Core.MessdatenImport.AssistentPages
{
    public class UcImportTableFormatbeschreibung : MessdatenPageBasis
    {
        /// <summary>
        /// Set only while SetControlsAccordingToFormatbeschreibung pushes values into the controls,
        /// so the handlers that test it skip their write-back and re-render during that pass.
        /// </summary>
        private bool controlsLocked = false;
        /// <summary>
        /// Lines of the file shown in the preview; the designer re-parses these on every settings
        /// change.
        /// </summary>
        private string[] _VorschauDatei;

        /// <summary>
        /// Set while the designer's column-type change is copied into the description, so
        /// nudDateTimeCol_ValueChanged returns at once during that write.
        /// </summary>
        private bool nudDateTimeCol_ValueChanged_LOCK = false;

        /// <summary>
        /// Path of the last successfully saved or loaded description; both file dialogs are
        /// pre-filled with it.
        /// </summary>
        private string fileFormatBeschreibung;
        private E_ImportMode m_ImportMode;

        private IContainer components;
        private Button btnSpeichern;
        private NumericUpDown nudKopfzeile;
        private Label label7;
        private GroupBox gpbFelderbeschreibung;
        private NumericUpDown nudStartDerDatenAbZeile;
        private Label label4;
        private ComboBox cbDezTrennzeichen;
        private Label label3;
        private ComboBox cbFeldTrennzeichen;
        private Label label2;
        private GroupBox groupBox1;
        private Label label6;
        private TextBox txtKommentar;
        private GroupBox groupBox2;
        private RadioButton rdbBisZuEinemBestimmtenZeichenLoeschen;
        private RadioButton rdbFesteAnzahlZeichenLoeschen;
        private RadioButton rdbKeineAenderung;
        private NumericUpDown nudFesteAnzahlZeichenLoeschen_Hinten;
        private NumericUpDown nudFesteAnzahlZeichenLoeschen_Vorne;
        private Label lblFesteAnzahlZeichenLoeschen_Vorne;
        private Label lblFesteAnzahlZeichenLoeschen_Hinten;
        private TextBox txtBisZeichenLoeschen_Hinten;
        private TextBox txtBisZeichenLoeschen_Vorne;
        private Label lblBisZeichenLoeschen_Hinten;
        private Label lblBisZeichenLoeschen_Vorne;
        private Label label12;
        private Label label13;
        private Button btnLaden;
        internal UcTableFormatbeschreibungsdesigner ucFormatbeschreibungsDesigner;
        private GroupBox gpbCsvOptionen;
        private Label label1;
        private ComboBox cbZeitzone;
        private Label lblZeitzone;

        public string[] VorschauDatei
        {
            get => _VorschauDatei;
            set
            {
                _VorschauDatei = value;

                ucFormatbeschreibungsDesigner.Contents = value;

                nudKopfzeile_ValueChanged(this, new EventArgs());
                nudStartDerDatenAbZeile_ValueChanged(this, new EventArgs());

                if (Parent is not null && Parent.GetType().Equals(typeof(FrmImportMessdatenAssistent)))
                {
                    ((FrmImportMessdatenAssistent)Parent).BtnNextEnabled = true;
                }
            }
        }

        private MessdatenFormatbeschreibung _Formatbeschreibung = new();

        public MessdatenFormatbeschreibung Formatbeschreibung
        {
            get => _Formatbeschreibung;
            // A null assignment is replaced by a fresh default description, so reading the
            // property after any assignment yields an instance.
            set
            {
                if (value != null)
                {
                    _Formatbeschreibung = value;
                    return;
                }
                _Formatbeschreibung = new();
            }
        }

        /// <summary>
        /// Maps a column separator character to its localized display text; the combo box holds the
        /// texts and GetSelectedColSeperator maps back by value.
        /// </summary>
        private Dictionary<char, string> CsvTrennzeichenLookup = new()
        {
            { ',', Properties.Resources.CsvFormatSeperatorKomma },
            { ';', Properties.Resources.CsvFormatSeperatorSemikolon },
            { '\t', Properties.Resources.CsvFormatSeperatorTabulator },
        };
        /// <summary>
        /// Same mapping for the decimal separator; only comma and point are offered.
        /// </summary>
        private Dictionary<char, string> DezimalTrennzeichenLookup = new()
        {
            { ',', Properties.Resources.DezimalFormatSeperatorKomma },
            { '.', Properties.Resources.DezimalFormatSeperatorPunkt },
        };

        public UcImportTableFormatbeschreibung()
        {
            InitializeComponent();

            InitializeTimezones();
        }

        /// <summary>
        /// Order matters: the preview is set first so the handlers raised by the separator
        /// selection below have lines to render. The designer event is subscribed only in this
        /// constructor, not in the parameterless one.
        /// </summary>
        public UcImportTableFormatbeschreibung(string[] vorschauDatei)
        {
            InitializeComponent();

            InitializeTimezones();

            VorschauDatei = vorschauDatei;
            ucFormatbeschreibungsDesigner.OnColTypeChanged += UcFormatbeschreibungsDesigner_OnColChanged_Methode;

            // The default separator is the first character of the current culture's list
            // separator, e.g. ';' under a German culture selects the semicolon entry; if its text
            // is not in the list, the first entry is taken.
            LoadSeperators(CsvTrennzeichenLookup, GetCsvSeperators(), ref cbFeldTrennzeichen, System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0]);
            LoadSeperators(DezimalTrennzeichenLookup, [',', '.'], ref cbDezTrennzeichen, System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);

            // Copies the spinner defaults in last, so with the designer values 1 and 2 the
            // description gets HeaderRowLineNumber 1 and StartOfData 1.
            _Formatbeschreibung.HeaderRowLineNumber = Convert.ToInt32(nudKopfzeile.Value);
            _Formatbeschreibung.StartOfData = Convert.ToInt32(nudStartDerDatenAbZeile.Value) - 1;
        }

        /// <summary>
        /// Copies a column type picked in the designer into the description at the same column
        /// index.
        /// </summary>
        private void UcFormatbeschreibungsDesigner_OnColChanged_Methode(object sender, RowOrColModifiedEventArgs e)
        {
            nudDateTimeCol_ValueChanged_LOCK = true;
            Formatbeschreibung[e.Col] = e.E_MessdatenSpaltenTyp;
            nudDateTimeCol_ValueChanged_LOCK = false;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            SaveFormatbeschreibungen(Formatbeschreibung);
        }

        private void tbKommentar_TextChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung is not null)
            {
                Formatbeschreibung.Comment = txtKommentar.Text;
            }
        }

        /// <summary>
        /// Every settings handler follows the same cycle: update one field, re-render the preview,
        /// mark the date column, then refresh all controls from the description.
        /// </summary>
        private void cbFeldTrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung is not null)
            {
                Formatbeschreibung.ColSeperator = GetSelectedColSeperator();
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        private void cbDezTrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung is not null)
            {
                Formatbeschreibung.DecSeperator = GetSelectedDecimalSeperator();
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);

            }
        }

        /// <summary>
        /// The column count before re-rendering is kept because a new header row can yield fewer
        /// columns. Example: 5 columns before, 3 after, so the date column is reset to index 0,
        /// since the old index may no longer exist; otherwise the description's own date column
        /// index is kept.
        /// </summary>
        private void nudKopfzeile_ValueChanged(object sender, EventArgs e)
        {
            if (!controlsLocked && Formatbeschreibung is not null)
            {
                var colCount = ucFormatbeschreibungsDesigner.ColCount;
                Formatbeschreibung.HeaderRowLineNumber = Convert.ToInt32(nudKopfzeile.Value);
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                if (colCount > ucFormatbeschreibungsDesigner.ColCount)
                {
                    ucFormatbeschreibungsDesigner.SetDatumSpalte(0);
                }

                else if (colCount <= ucFormatbeschreibungsDesigner.ColCount)
                {
                    ucFormatbeschreibungsDesigner.SetDatumSpalte(Formatbeschreibung.GetDatumSpaltenIndex(true));
                }

                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        private void nudStartDerDatenAbZeile_ValueChanged(object sender, EventArgs e)
        {
            if (!controlsLocked && Formatbeschreibung is not null)
            {
                // The 1-based row on screen is stored 0-based, e.g. row 2 becomes StartOfData 1.
                Formatbeschreibung.StartOfData = Convert.ToInt32(nudStartDerDatenAbZeile.Value - 1);
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Enables only the parameter fields of the checked rule and stores that rule. It is wired
        /// to all three radio buttons, so one switch can run it more than once; each run reads all
        /// three buttons, and the last run sees the final state.
        /// </summary>
        private void RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged(object sender, EventArgs e)
        {
            nudFesteAnzahlZeichenLoeschen_Vorne.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            nudFesteAnzahlZeichenLoeschen_Hinten.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            lblFesteAnzahlZeichenLoeschen_Vorne.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            lblFesteAnzahlZeichenLoeschen_Hinten.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;

            txtBisZeichenLoeschen_Vorne.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;
            txtBisZeichenLoeschen_Hinten.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;
            lblBisZeichenLoeschen_Vorne.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;
            lblBisZeichenLoeschen_Hinten.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;

            if (Formatbeschreibung is not null)
            {
                if (rdbKeineAenderung.Checked)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.Regel = ERegeln.KeineAenderung;
                }

                else if (rdbFesteAnzahlZeichenLoeschen.Checked)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.Regel = ERegeln.FesteAnzahlZeichenLoeschen;
                }

                else if (rdbBisZuEinemBestimmtenZeichenLoeschen.Checked)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.Regel = ERegeln.BisZuEinemBestimmtenZeichenLoeschen;
                }

                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Turns every column typed Datum into Ignorieren, then types as Datum the column
        /// GetDatumSpaltenIndex(true) reports, leaving a single date column, and updates the
        /// designer and controls to match.
        /// </summary>
        private void nudDateTimeCol_ValueChanged(object sender, EventArgs e)
        {
            if (nudDateTimeCol_ValueChanged_LOCK)
            {
                return;
            }

            if (Formatbeschreibung is not null)
            {
                for (int i = 0; i < Formatbeschreibung.ColCount; i++)
                {
                    if (Formatbeschreibung[i] == EMessdatenSpaltenTyp.Datum)
                    {
                        Formatbeschreibung[i] = EMessdatenSpaltenTyp.Ignorieren;
                    }
                }

                Formatbeschreibung[_Formatbeschreibung.GetDatumSpaltenIndex(true)] = EMessdatenSpaltenTyp.Datum;
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        private void nudFesteAnzahlZeichenLoeschen_Vorne_ValueChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung is not null)
            {
                // The spinner's minimum is 0 and its maximum is 999999, so the value always fits
                // the unsigned conversion.
                Formatbeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Vorne = Convert.ToUInt32(nudFesteAnzahlZeichenLoeschen_Vorne.Value);
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        private void nudFesteAnzahlZeichenLoeschen_Hinten_ValueChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung is not null)
            {
                Formatbeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Hinten = Convert.ToUInt32(nudFesteAnzahlZeichenLoeschen_Hinten.Value);
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        private void txtBisZeichenLoeschen_Vorne_TextChanged(object sender, EventArgs e)
        {
            if (!controlsLocked && Formatbeschreibung is not null)
            {
                Formatbeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Vorne = txtBisZeichenLoeschen_Vorne.Text;
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
            }
        }

        private void txtBisZeichenLoeschen_Hinten_TextChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung is not null)
            {
                Formatbeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Hinten = txtBisZeichenLoeschen_Hinten.Text;
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Stores the selected tz database ID string, e.g. "UTC", as the description's time zone.
        /// </summary>
        private void cbZeitzone_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbZeitzone.SelectedItem is not null && Formatbeschreibung is not null)
            {
                Formatbeschreibung.TimeZone = cbZeitzone.SelectedItem.ToString();
            }
        }

        /// <summary>
        /// Writes every field of the given description back into the controls. The lock is held for
        /// the whole pass and released at the end.
        /// </summary>
        private void SetControlsAccordingToFormatbeschreibung(MessdatenFormatbeschreibung formatBeschreibung)
        {
            controlsLocked = true;
            txtKommentar.Text = formatBeschreibung.Comment;
            // The header spinner's minimum is 1, so a stored value below it is raised by one, e.g.
            // 0 shows as row 1.
            nudKopfzeile.Value = formatBeschreibung.HeaderRowLineNumber >= nudKopfzeile.Minimum ? formatBeschreibung.HeaderRowLineNumber : formatBeschreibung.HeaderRowLineNumber + 1;

            // A StartOfData of 0 leaves the spinner unchanged; otherwise it shows the 1-based row,
            // e.g. 3 shows as 4.
            if (Formatbeschreibung.StartOfData > 0)
            {
                nudStartDerDatenAbZeile.Value = Formatbeschreibung.StartOfData + 1;
            }

            // Both separators must be keys of their lookup tables, since the dictionary indexer
            // throws KeyNotFoundException for an unknown character.
            cbFeldTrennzeichen.SelectedItem = CsvTrennzeichenLookup[formatBeschreibung.ColSeperator];
            cbDezTrennzeichen.SelectedItem = DezimalTrennzeichenLookup[formatBeschreibung.DecSeperator];

            switch (formatBeschreibung.SpaltenUeberschriftDefinition.Regel)
            {
                case ERegeln.KeineAenderung: rdbKeineAenderung.Checked = true; break;
                case ERegeln.FesteAnzahlZeichenLoeschen: rdbFesteAnzahlZeichenLoeschen.Checked = true; break;
                case ERegeln.BisZuEinemBestimmtenZeichenLoeschen: rdbBisZuEinemBestimmtenZeichenLoeschen.Checked = true; break;
            }

            nudFesteAnzahlZeichenLoeschen_Vorne.Value = formatBeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Vorne;
            nudFesteAnzahlZeichenLoeschen_Hinten.Value = formatBeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Hinten;
            txtBisZeichenLoeschen_Vorne.Text = formatBeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Vorne;
            txtBisZeichenLoeschen_Hinten.Text = formatBeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Hinten;
            // With the time zone combo enabled, the stored zone is selected when it is a known ID,
            // otherwise "UTC"; with it disabled, the selection and text are cleared.
            if (cbZeitzone.Enabled)
            {
                if (!string.IsNullOrWhiteSpace(formatBeschreibung.TimeZone) && cbZeitzone.Items.Contains(formatBeschreibung.TimeZone))
                {
                    cbZeitzone.SelectedItem = formatBeschreibung.TimeZone;
                }

                else
                {
                    cbZeitzone.SelectedItem = "UTC";
                }
            }

            else
            {
                cbZeitzone.SelectedItem = null;
                cbZeitzone.Text = string.Empty;
            }

            controlsLocked = false;
        }

        /// <summary>
        /// Builds the display texts in the order of seperatorSource, binds them as the combo's data
        /// source and selects the default's text, or the first entry when that text is absent.
        /// Every source character must be a key of lookupDict. Example: decimal default '.' under
        /// an English culture selects the point entry.
        /// </summary>
        private void LoadSeperators(Dictionary<char, string> lookupDict, char[] seperatorSource, ref ComboBox cb, char selectedDefault)
        {
            List<string> values = [];
            foreach (var charValue in seperatorSource)
            {
                values.Add(lookupDict[charValue]);
            }

            cb.DataSource = values;

            if (cb.Items.Count > 0)
            {
                if (cb.Items.Contains(lookupDict[selectedDefault]))
                {
                    cb.SelectedItem = lookupDict[selectedDefault];
                    return;
                }
                cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Each value of the reader's SeparatorType enum is read as a Unicode code point and turned
        /// into its character, so the offered column separators follow that enum.
        /// </summary>
        private static char[] GetCsvSeperators()
        {
            List<char> seperators = [];
            foreach (BaseCSVReader.SeparatorType item in Enum.GetValues(typeof(BaseCSVReader.SeparatorType)))
            {
                char c = char.ConvertFromUtf32((int)item)[0];
                seperators.Add(c);
            }
            return [.. seperators];
        }

        private char GetSelectedColSeperator()
        {
            // Reverse lookup by display text; if no entry matches, FirstOrDefault yields a default
            // pair whose key is '\0'.
            return CsvTrennzeichenLookup.FirstOrDefault(x => x.Value == cbFeldTrennzeichen.SelectedItem.ToString()).Key;
        }
        
        private char GetSelectedDecimalSeperator()
        {
            return DezimalTrennzeichenLookup.FirstOrDefault(x => x.Value == cbDezTrennzeichen.SelectedItem.ToString()).Key;
        }

        /// <summary>
        /// Fills the combo with all tz database IDs known to NodaTime and starts with the selection
        /// disabled, so the description's time zone begins empty.
        /// </summary>
        private void InitializeTimezones()
        {
            var values = DateTimeZoneProviders.Tzdb.Ids.ToList();
            cbZeitzone.DataSource = values;

            SetTimeZoneSelectionEnabled(false);
        }

        /// <summary>
        /// Enabling always resets the choice to "UTC" and stores it; disabling clears the combo and
        /// stores an empty string. The null-conditional guards a selection that did not take.
        /// </summary>
        public void SetTimeZoneSelectionEnabled(bool enabled)
        {
            cbZeitzone.Enabled = enabled;
            if (enabled)
            {
                cbZeitzone.SelectedItem = "UTC";
                if (Formatbeschreibung is not null)
                {
                    Formatbeschreibung.TimeZone = cbZeitzone.SelectedItem?.ToString();
                }
            }

            else
            {
                cbZeitzone.SelectedItem = null;
                cbZeitzone.Text = string.Empty;
                if (Formatbeschreibung is not null)
                {
                    Formatbeschreibung.TimeZone = string.Empty;
                }
            }
        }

        /// <summary>
        /// Saves a copy of the description, so the live one is left untouched. Cancelling returns
        /// false; on success the chosen path is remembered for the next dialog.
        /// </summary>
        private bool SaveFormatbeschreibungen(MessdatenFormatbeschreibung messdatenBeschreibungOriginal)
        {
            using SaveFileDialog saveFileDialog = new();

            var messdatenBeschreibung = messdatenBeschreibungOriginal.Clone();
            // A positive StartOfData is re-read from the spinner, e.g. row 5 on screen is saved as
            // 4.
            if (messdatenBeschreibung.StartOfData > 0)
            {
                messdatenBeschreibung.StartOfData = Convert.ToInt32(nudStartDerDatenAbZeile.Value - 1);
            }

            saveFileDialog.Filter = "*.xml|*.xml|*.*|*.*";

            // Startverzeichnis setzen
            if (!string.IsNullOrEmpty(fileFormatBeschreibung))
            {
                saveFileDialog.FileName = fileFormatBeschreibung;
            }

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // The object is serialized into memory, loaded into an XmlDocument and written from
            // there to the chosen file. Any failure is shown in a message box, logged and reported
            // as false, and the remembered path is left as it was.
            try
            {
                XmlDocument xmlDoc = new();
                XmlSerializer serializer = new(messdatenBeschreibung.GetType());
                using (MemoryStream stream = new())
                {
                    serializer.Serialize(stream, messdatenBeschreibung);
                    stream.Position = 0;
                    xmlDoc.Load(stream);
                    xmlDoc.Save(saveFileDialog.FileName);
                }
                fileFormatBeschreibung = saveFileDialog.FileName;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.Log.Message(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Loads a description chosen by the user and applies it to the designer and controls. On
        /// any failure the previous description is restored and shown again, the error message is
        /// shown and logged, and false is returned; cancelling also returns false.
        /// </summary>
        private bool LoadFormatbeschreibungen()
        {
            using (OpenFileDialog openFileDialog = new())
            {
                openFileDialog.Filter = "*.xml|*.xml|*.*|*.*";

                //Startverzeichnis setzen
                if (!string.IsNullOrEmpty(fileFormatBeschreibung))
                {
                    openFileDialog.FileName = fileFormatBeschreibung;
                }
                

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                var previousFormatbeschreibung = Formatbeschreibung;
                try
                {
                    Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    XmlDocument xmlDoc = new();
                    // No resolver is set, so external resources named in the file are not fetched
                    // while loading.
                    xmlDoc.XmlResolver = null;

                    xmlDoc.Load(openFileDialog.FileName);

                    using (StringReader stringReader = new(xmlDoc.OuterXml))
                    {
                        XmlSerializer serializer = new(typeof(MessdatenFormatbeschreibung));
                        // The re-read text goes through a reader with DTD processing prohibited,
                        // so a file containing a DOCTYPE throws here and ends in the catch block.
                        using (XmlReader reader = new XmlTextReader(stringReader) { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null })
                        {
                            Formatbeschreibung = (MessdatenFormatbeschreibung)serializer.Deserialize(reader);
                        }
                    }

                    // The designer and the controls are fed deep copies of the loaded description,
                    // and the path is remembered only after a successful load.
                    if (Formatbeschreibung is not null)
                    {
                        ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung.DeepCopy(), VorschauDatei);

                        SetControlsAccordingToFormatbeschreibung(Formatbeschreibung.DeepCopy());
                        fileFormatBeschreibung = openFileDialog.FileName;
                    }
                    return true;
                }
                catch (Exception)
                {
                    Formatbeschreibung = previousFormatbeschreibung;
                    ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung.DeepCopy(), VorschauDatei);
                    SetControlsAccordingToFormatbeschreibung(Formatbeschreibung.DeepCopy());
                    MessageBox.Show(Properties.Resources.MessdatenFormatbeschreibungUngueltig, Properties.Resources.MessdatenFormatbeschreibungUngueltigTitel, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Logger.Log.Message(Properties.Resources.MessdatenFormatbeschreibungUngueltig);
                    return false;
                }
                finally { Cursor = System.Windows.Forms.Cursors.Arrow; }
            }
        }

        private void btnLaden_Click(object sender, EventArgs e)
        {
            LoadFormatbeschreibungen();
        }
        public enum E_ImportMode
        {
            CSV,
            Excel
        }
        /// <summary>
        /// Excel mode disables both separator combos; CSV mode enables them again.
        /// </summary>
        public E_ImportMode ImportMode
        {
            get => m_ImportMode;
            set
            {
                m_ImportMode = value;
                cbFeldTrennzeichen.Enabled = value != E_ImportMode.Excel;
                cbDezTrennzeichen.Enabled = value != E_ImportMode.Excel;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls from the resource file and wires all event handlers.
        /// The header spinner starts at 1 and the data-start spinner at 2, both with a minimum of
        /// 1, and the "no change" rule starts checked. Because handlers are attached here, later
        /// value changes in the constructors already run them.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new(typeof(UcImportTableFormatbeschreibung));
            btnSpeichern = new Button();
            nudKopfzeile = new NumericUpDown();
            label7 = new Label();
            gpbFelderbeschreibung = new GroupBox();
            ucFormatbeschreibungsDesigner = new UcTableFormatbeschreibungsdesigner();
            btnLaden = new Button();
            nudStartDerDatenAbZeile = new NumericUpDown();
            label4 = new Label();
            cbZeitzone = new ComboBox();
            lblZeitzone = new Label();
            cbDezTrennzeichen = new ComboBox();
            label3 = new Label();
            cbFeldTrennzeichen = new ComboBox();
            label2 = new Label();
            groupBox1 = new GroupBox();
            label13 = new Label();
            groupBox2 = new GroupBox();
            label12 = new Label();
            txtBisZeichenLoeschen_Hinten = new TextBox();
            txtBisZeichenLoeschen_Vorne = new TextBox();
            lblBisZeichenLoeschen_Hinten = new Label();
            lblBisZeichenLoeschen_Vorne = new Label();
            lblFesteAnzahlZeichenLoeschen_Hinten = new Label();
            rdbBisZuEinemBestimmtenZeichenLoeschen = new RadioButton();
            rdbFesteAnzahlZeichenLoeschen = new RadioButton();
            rdbKeineAenderung = new RadioButton();
            nudFesteAnzahlZeichenLoeschen_Hinten = new NumericUpDown();
            nudFesteAnzahlZeichenLoeschen_Vorne = new NumericUpDown();
            lblFesteAnzahlZeichenLoeschen_Vorne = new Label();
            label6 = new Label();
            txtKommentar = new TextBox();
            gpbCsvOptionen = new GroupBox();
            label1 = new Label();
            ((ISupportInitialize)nudKopfzeile).BeginInit();
            gpbFelderbeschreibung.SuspendLayout();
            ((ISupportInitialize)nudStartDerDatenAbZeile).BeginInit();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            ((ISupportInitialize)nudFesteAnzahlZeichenLoeschen_Hinten).BeginInit();
            ((ISupportInitialize)nudFesteAnzahlZeichenLoeschen_Vorne).BeginInit();
            gpbCsvOptionen.SuspendLayout();
            SuspendLayout();
            // 
            // btnSpeichern
            // 
            resources.ApplyResources(btnSpeichern, "btnSpeichern");
            btnSpeichern.Name = "btnSpeichern";
            btnSpeichern.UseVisualStyleBackColor = true;
            btnSpeichern.Click += btnSpeichern_Click;
            // 
            // nudKopfzeile
            // 
            resources.ApplyResources(nudKopfzeile, "nudKopfzeile");
            nudKopfzeile.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudKopfzeile.Name = "nudKopfzeile";
            nudKopfzeile.Value = new decimal(new int[] { 1, 0, 0, 0 });
            nudKopfzeile.ValueChanged += nudKopfzeile_ValueChanged;
            // 
            // label7
            // 
            label7.AutoEllipsis = true;
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // gpbFelderbeschreibung
            // 
            resources.ApplyResources(gpbFelderbeschreibung, "gpbFelderbeschreibung");
            gpbFelderbeschreibung.Controls.Add(ucFormatbeschreibungsDesigner);
            gpbFelderbeschreibung.Name = "gpbFelderbeschreibung";
            gpbFelderbeschreibung.TabStop = false;
            // 
            // ucFormatbeschreibungsDesigner
            // 
            resources.ApplyResources(ucFormatbeschreibungsDesigner, "ucFormatbeschreibungsDesigner");
            ucFormatbeschreibungsDesigner.Contents = null;
            ucFormatbeschreibungsDesigner.MessdatenFormatbeschreibung = (MessdatenFormatbeschreibung)resources.GetObject("ucFormatbeschreibungsDesigner.MessdatenFormatbeschreibung");
            ucFormatbeschreibungsDesigner.Name = "ucFormatbeschreibungsDesigner";
            // 
            // btnLaden
            // 
            resources.ApplyResources(btnLaden, "btnLaden");
            btnLaden.Name = "btnLaden";
            btnLaden.UseVisualStyleBackColor = true;
            btnLaden.Click += btnLaden_Click;
            // 
            // nudStartDerDatenAbZeile
            // 
            resources.ApplyResources(nudStartDerDatenAbZeile, "nudStartDerDatenAbZeile");
            nudStartDerDatenAbZeile.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            nudStartDerDatenAbZeile.Name = "nudStartDerDatenAbZeile";
            nudStartDerDatenAbZeile.Value = new decimal(new int[] { 2, 0, 0, 0 });
            nudStartDerDatenAbZeile.ValueChanged += nudStartDerDatenAbZeile_ValueChanged;
            // 
            // label4
            // 
            label4.AutoEllipsis = true;
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // cbZeitzone
            // 
            cbZeitzone.DropDownStyle = ComboBoxStyle.DropDownList;
            cbZeitzone.FormattingEnabled = true;
            resources.ApplyResources(cbZeitzone, "cbZeitzone");
            cbZeitzone.Name = "cbZeitzone";
            cbZeitzone.SelectedIndexChanged += cbZeitzone_SelectedIndexChanged;
            // 
            // lblZeitzone
            // 
            resources.ApplyResources(lblZeitzone, "lblZeitzone");
            lblZeitzone.Name = "lblZeitzone";
            // 
            // cbDezTrennzeichen
            // 
            cbDezTrennzeichen.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDezTrennzeichen.FormattingEnabled = true;
            resources.ApplyResources(cbDezTrennzeichen, "cbDezTrennzeichen");
            cbDezTrennzeichen.Name = "cbDezTrennzeichen";
            cbDezTrennzeichen.SelectedIndexChanged += cbDezTrennzeichen_SelectedIndexChanged;
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.ForeColor = Color.Black;
            label3.Name = "label3";
            // 
            // cbFeldTrennzeichen
            // 
            cbFeldTrennzeichen.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFeldTrennzeichen.FormattingEnabled = true;
            resources.ApplyResources(cbFeldTrennzeichen, "cbFeldTrennzeichen");
            cbFeldTrennzeichen.Name = "cbFeldTrennzeichen";
            cbFeldTrennzeichen.SelectedIndexChanged += cbFeldTrennzeichen_SelectedIndexChanged;
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(nudKopfzeile);
            groupBox1.Controls.Add(label7);
            groupBox1.Controls.Add(nudStartDerDatenAbZeile);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(cbZeitzone);
            groupBox1.Controls.Add(lblZeitzone);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(label13, "label13");
            label13.Name = "label13";
            // 
            // groupBox2
            // 
            resources.ApplyResources(groupBox2, "groupBox2");
            groupBox2.Controls.Add(label12);
            groupBox2.Controls.Add(txtBisZeichenLoeschen_Hinten);
            groupBox2.Controls.Add(txtBisZeichenLoeschen_Vorne);
            groupBox2.Controls.Add(lblBisZeichenLoeschen_Hinten);
            groupBox2.Controls.Add(lblBisZeichenLoeschen_Vorne);
            groupBox2.Controls.Add(lblFesteAnzahlZeichenLoeschen_Hinten);
            groupBox2.Controls.Add(rdbBisZuEinemBestimmtenZeichenLoeschen);
            groupBox2.Controls.Add(rdbFesteAnzahlZeichenLoeschen);
            groupBox2.Controls.Add(rdbKeineAenderung);
            groupBox2.Controls.Add(nudFesteAnzahlZeichenLoeschen_Hinten);
            groupBox2.Controls.Add(nudFesteAnzahlZeichenLoeschen_Vorne);
            groupBox2.Controls.Add(lblFesteAnzahlZeichenLoeschen_Vorne);
            groupBox2.Name = "groupBox2";
            groupBox2.TabStop = false;
            // 
            // label12
            // 
            resources.ApplyResources(label12, "label12");
            label12.Name = "label12";
            // 
            // txtBisZeichenLoeschen_Hinten
            // 
            resources.ApplyResources(txtBisZeichenLoeschen_Hinten, "txtBisZeichenLoeschen_Hinten");
            txtBisZeichenLoeschen_Hinten.Name = "txtBisZeichenLoeschen_Hinten";
            txtBisZeichenLoeschen_Hinten.TextChanged += txtBisZeichenLoeschen_Hinten_TextChanged;
            // 
            // txtBisZeichenLoeschen_Vorne
            // 
            resources.ApplyResources(txtBisZeichenLoeschen_Vorne, "txtBisZeichenLoeschen_Vorne");
            txtBisZeichenLoeschen_Vorne.Name = "txtBisZeichenLoeschen_Vorne";
            txtBisZeichenLoeschen_Vorne.TextChanged += txtBisZeichenLoeschen_Vorne_TextChanged;
            // 
            // lblBisZeichenLoeschen_Hinten
            // 
            lblBisZeichenLoeschen_Hinten.AutoEllipsis = true;
            resources.ApplyResources(lblBisZeichenLoeschen_Hinten, "lblBisZeichenLoeschen_Hinten");
            lblBisZeichenLoeschen_Hinten.Name = "lblBisZeichenLoeschen_Hinten";
            // 
            // lblBisZeichenLoeschen_Vorne
            // 
            lblBisZeichenLoeschen_Vorne.AutoEllipsis = true;
            resources.ApplyResources(lblBisZeichenLoeschen_Vorne, "lblBisZeichenLoeschen_Vorne");
            lblBisZeichenLoeschen_Vorne.Name = "lblBisZeichenLoeschen_Vorne";
            // 
            // lblFesteAnzahlZeichenLoeschen_Hinten
            // 
            lblFesteAnzahlZeichenLoeschen_Hinten.AutoEllipsis = true;
            resources.ApplyResources(lblFesteAnzahlZeichenLoeschen_Hinten, "lblFesteAnzahlZeichenLoeschen_Hinten");
            lblFesteAnzahlZeichenLoeschen_Hinten.Name = "lblFesteAnzahlZeichenLoeschen_Hinten";
            // 
            // rdbBisZuEinemBestimmtenZeichenLoeschen
            // 
            resources.ApplyResources(rdbBisZuEinemBestimmtenZeichenLoeschen, "rdbBisZuEinemBestimmtenZeichenLoeschen");
            rdbBisZuEinemBestimmtenZeichenLoeschen.Name = "rdbBisZuEinemBestimmtenZeichenLoeschen";
            rdbBisZuEinemBestimmtenZeichenLoeschen.UseVisualStyleBackColor = true;
            rdbBisZuEinemBestimmtenZeichenLoeschen.CheckedChanged += RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged;
            // 
            // rdbFesteAnzahlZeichenLoeschen
            // 
            resources.ApplyResources(rdbFesteAnzahlZeichenLoeschen, "rdbFesteAnzahlZeichenLoeschen");
            rdbFesteAnzahlZeichenLoeschen.Name = "rdbFesteAnzahlZeichenLoeschen";
            rdbFesteAnzahlZeichenLoeschen.UseVisualStyleBackColor = true;
            rdbFesteAnzahlZeichenLoeschen.CheckedChanged += RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged;
            // 
            // rdbKeineAenderung
            // 
            resources.ApplyResources(rdbKeineAenderung, "rdbKeineAenderung");
            rdbKeineAenderung.Checked = true;
            rdbKeineAenderung.Name = "rdbKeineAenderung";
            rdbKeineAenderung.TabStop = true;
            rdbKeineAenderung.UseVisualStyleBackColor = true;
            rdbKeineAenderung.CheckedChanged += RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged;
            // 
            // nudFesteAnzahlZeichenLoeschen_Hinten
            // 
            resources.ApplyResources(nudFesteAnzahlZeichenLoeschen_Hinten, "nudFesteAnzahlZeichenLoeschen_Hinten");
            nudFesteAnzahlZeichenLoeschen_Hinten.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            nudFesteAnzahlZeichenLoeschen_Hinten.Name = "nudFesteAnzahlZeichenLoeschen_Hinten";
            nudFesteAnzahlZeichenLoeschen_Hinten.ValueChanged += nudFesteAnzahlZeichenLoeschen_Hinten_ValueChanged;
            // 
            // nudFesteAnzahlZeichenLoeschen_Vorne
            // 
            resources.ApplyResources(nudFesteAnzahlZeichenLoeschen_Vorne, "nudFesteAnzahlZeichenLoeschen_Vorne");
            nudFesteAnzahlZeichenLoeschen_Vorne.Maximum = new decimal(new int[] { 999999, 0, 0, 0 });
            nudFesteAnzahlZeichenLoeschen_Vorne.Name = "nudFesteAnzahlZeichenLoeschen_Vorne";
            nudFesteAnzahlZeichenLoeschen_Vorne.ValueChanged += nudFesteAnzahlZeichenLoeschen_Vorne_ValueChanged;
            // 
            // lblFesteAnzahlZeichenLoeschen_Vorne
            // 
            lblFesteAnzahlZeichenLoeschen_Vorne.AutoEllipsis = true;
            resources.ApplyResources(lblFesteAnzahlZeichenLoeschen_Vorne, "lblFesteAnzahlZeichenLoeschen_Vorne");
            lblFesteAnzahlZeichenLoeschen_Vorne.Name = "lblFesteAnzahlZeichenLoeschen_Vorne";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // txtKommentar
            // 
            resources.ApplyResources(txtKommentar, "txtKommentar");
            txtKommentar.Name = "txtKommentar";
            txtKommentar.TextChanged += tbKommentar_TextChanged;
            // 
            // gpbCsvOptionen
            // 
            resources.ApplyResources(gpbCsvOptionen, "gpbCsvOptionen");
            gpbCsvOptionen.Controls.Add(label1);
            gpbCsvOptionen.Controls.Add(cbFeldTrennzeichen);
            gpbCsvOptionen.Controls.Add(cbDezTrennzeichen);
            gpbCsvOptionen.Controls.Add(label3);
            gpbCsvOptionen.Controls.Add(label2);
            gpbCsvOptionen.Name = "gpbCsvOptionen";
            gpbCsvOptionen.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // UcImportTableFormatbeschreibung
            // 
            resources.ApplyResources(this, "$this");
            Controls.Add(gpbCsvOptionen);
            Controls.Add(groupBox2);
            Controls.Add(btnLaden);
            Controls.Add(groupBox1);
            Controls.Add(btnSpeichern);
            Controls.Add(gpbFelderbeschreibung);
            Controls.Add(txtKommentar);
            Controls.Add(label6);
            Name = "UcImportTableFormatbeschreibung";
            ((ISupportInitialize)nudKopfzeile).EndInit();
            gpbFelderbeschreibung.ResumeLayout(false);
            ((ISupportInitialize)nudStartDerDatenAbZeile).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox2.PerformLayout();
            ((ISupportInitialize)nudFesteAnzahlZeichenLoeschen_Hinten).EndInit();
            ((ISupportInitialize)nudFesteAnzahlZeichenLoeschen_Vorne).EndInit();
            gpbCsvOptionen.ResumeLayout(false);
            gpbCsvOptionen.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
