using Evdania.IO;
using Evdania.ImportExport.MessdatenImport;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Evdania.HE_Editor.Core.Properties;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Wizzard - Schritt 2 - Festlegung der Einlesekonfiguration
    /// </summary>
    public partial class UcImportTableFormatbeschreibung : MessdatenPageBasis
    {
        #region constructor
        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public UcImportTableFormatbeschreibung()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Konstruktor - befüllt mit Daten aus <paramref name="vorschauDatei"/>
        /// </summary>
        /// <param name="vorschauDatei">Daten aus der Datei.</param>
        public UcImportTableFormatbeschreibung(string[] vorschauDatei)
        {
            InitializeComponent();

            // Setting VorschauDatei runs both row handlers, so the separators loaded below are not
            // yet applied to this first preview; the combo box handlers apply them when
            // LoadSeperators sets the selection.
            VorschauDatei = vorschauDatei;

            // Subscribed before the separators are loaded, because loading them raises
            // SelectedIndexChanged and refreshes the designer table.
            ucFormatbeschreibungsDesigner.OnColTypeChanged += UcFormatbeschreibungsDesigner_OnColChanged_Methode;

            // The selected default is the first character of the current culture's list separator;
            // if that character is not in CsvTrennzeichenLookup or not offered by the reader,
            // LoadSeperators falls back to the first entry.
            LoadSeperators(CsvTrennzeichenLookup, GetCsvSeperators(), ref cbFeldTrennzeichen, Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator[0]);
            // Same for the decimal separator: only ',' and '.' are offered, so any other culture
            // decimal separator falls back to the first entry, which is ','.
            LoadSeperators(DezimalTrennzeichenLookup, new char[] { ',', '.' }, ref cbDezTrennzeichen, Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0]);

            // The header row is stored as the 1-based value shown in the control, for example 1
            // for the first line.
            _Formatbeschreibung.HeaderRowLineNumber = Convert.ToInt32(nudKopfzeile.Value);
            // StartOfData is stored 0-based while the control shows 1-based lines: the designer
            // default of 2 becomes 1.
            _Formatbeschreibung.StartOfData = Convert.ToInt32(nudStartDerDatenAbZeile.Value) - 1;
        }
        #endregion constructor

        #region public methods

        #endregion public methods

        #region properties

        /// <summary>
        /// Ruft die Datei ab, für die die Formatbeschreibung angegeben werden soll.
        /// Setzt die Dateizeilen für die Designfläche und löst ein validate aus.
        /// </summary>
        public string[] VorschauDatei
        {
            get { return _VorschauDatei; }
            set
            {
                _VorschauDatei = value;
                // The designer must hold the new lines before the row handlers below rebuild the
                // table from them.
                ucFormatbeschreibungsDesigner.Contents = value;
                // validate.
                this.nudKopfzeile_ValueChanged(this, new EventArgs());
                this.nudStartDerDatenAbZeile_ValueChanged(this, new EventArgs());
                // The next button is only enabled when this control sits directly in
                // FrmImportMessdatenAssistent; in any other parent the button state is left alone.
                if (this.Parent != null && this.Parent.GetType() == typeof(FrmImportMessdatenAssistent))
                {
                    (this.Parent as FrmImportMessdatenAssistent).BtnNextEnabled = true;
                }
            }
        }

        /// <summary>
        /// Formatbeschreibung [Typ] für die importierende Datei.
        /// </summary>
        public MessdatenFormatbeschreibung Formatbeschreibung
        {
            get { return _Formatbeschreibung; }
            set
            {
                // A null value is replaced by a fresh description, so handlers can rely on
                // Formatbeschreibung not being null after this setter.
                if (value != null)
                    _Formatbeschreibung = value;
                else
                    _Formatbeschreibung = new MessdatenFormatbeschreibung();
            }
        }

        /// <summary>
        /// Modus Typ  (Excel,CSV)
        /// </summary>
        public E_ImportMode ImportMode
        {
            get { return m_ImportMode; }
            set
            {
                m_ImportMode = value;
                // Excel files carry their own cell structure, so both separator choices are
                // disabled; their stored values stay unchanged.
                if (value == E_ImportMode.Excel)
                {
                    cbFeldTrennzeichen.Enabled = false;
                    cbDezTrennzeichen.Enabled = false;
                }
                else
                {
                    cbFeldTrennzeichen.Enabled = true;
                    cbDezTrennzeichen.Enabled = true;
                }
            }
        }
        #endregion properties

        #region private and protected methods

        #region methods

        /// <summary>
        /// Rückruf für das Ändern eines Spalten Typs aus dem Design Tabelle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UcFormatbeschreibungsDesigner_OnColChanged_Methode(object sender, RowOrColModifiedEventArgs e)
        {
            // The lock suppresses nudDateTimeCol_ValueChanged while the column type is written, so
            // that handler does not clear and reset the time column a second time.
            nudDateTimeCol_ValueChanged_LOCK = true;

            // Writes the type chosen in the designer table into the description by column index.
            Formatbeschreibung[e.Col] = e.E_MessdatenSpaltenTyp;

            nudDateTimeCol_ValueChanged_LOCK = false;
        }

        /// <summary>
        /// Speichern
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            SaveFormatbeschreibungen(Formatbeschreibung);
        }

        /// <summary>
        /// Erfasst den Text vom Kommentar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbKommentar_TextChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung != null)
                Formatbeschreibung.Comment = txtKommentar.Text;
        }

        /// <summary>
        /// Setzen vom Feld Trennzeichen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbFeldTrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung != null)
            {
                Formatbeschreibung.ColSeperator = GetSelectedColSeperator();
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Setzen vom Dezimaltrennzeichen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDezTrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung != null)
            {
                Formatbeschreibung.DecSeperator = GetSelectedDecimalSeperator();
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Bestimmt die Kopfzeilennummer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudKopfzeile_ValueChanged(object sender, EventArgs e)
        {
            // controlsLocked is set while SetControlsAccordingToFormatbeschreibung writes values
            // back; without this check, setting nudKopfzeile there would re-enter this handler.
            if (!controlsLocked)
            {
                if (Formatbeschreibung != null)
                {
                    // The column count is taken before the update so a shrinking table can be
                    // detected afterwards.
                    int BeforeCentCount = ucFormatbeschreibungsDesigner.ColCount;

                    Formatbeschreibung.HeaderRowLineNumber = Convert.ToInt32(nudKopfzeile.Value);
                    ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);

                    // When the new header row yields fewer columns, the old date column index may
                    // no longer exist, so the date column is reset to the first column.
                    if (BeforeCentCount > ucFormatbeschreibungsDesigner.ColCount)
                    {
                        this.ucFormatbeschreibungsDesigner.SetDatumSpalte(0);
                    }
                    else if (BeforeCentCount <= ucFormatbeschreibungsDesigner.ColCount)
                    {
                        this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                    }
                    SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
                }

            }
        }

        /// <summary>
        /// Setzen des Startes der Daten in der Zeile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudStartDerDatenAbZeile_ValueChanged(object sender, EventArgs e)
        {
            // Skipped while the controls are being filled from the description, to avoid a
            // write-back loop.
            if (!controlsLocked)
            {
                if (Formatbeschreibung != null)
                {
                    // The control is 1-based, StartOfData 0-based: entering line 5 stores 4.
                    Formatbeschreibung.StartOfData = Convert.ToInt32(nudStartDerDatenAbZeile.Value - 1);
                    ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                    this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                    SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
                }
            }
        }

        /// <summary>
        /// Setzen vom Namen aus den Spaltenüberschriften
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadiobuttonNamenAusSpaltenueberschriften_CheckedChanged(object sender, EventArgs e)
        {
            //Groupboxen aktivieren / deaktivieren
            nudFesteAnzahlZeichenLoeschen_Vorne.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            nudFesteAnzahlZeichenLoeschen_Hinten.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            lblFesteAnzahlZeichenLoeschen_Vorne.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            lblFesteAnzahlZeichenLoeschen_Hinten.Enabled = rdbFesteAnzahlZeichenLoeschen.Checked;
            txtBisZeichenLoeschen_Vorne.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;
            txtBisZeichenLoeschen_Hinten.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;
            lblBisZeichenLoeschen_Vorne.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;
            lblBisZeichenLoeschen_Hinten.Enabled = rdbBisZuEinemBestimmtenZeichenLoeschen.Checked;

            // All three radio buttons share this handler, so it also runs for the button being
            // unchecked; the rule is read from whichever one is checked now.
            if (Formatbeschreibung != null)
            {
                if (rdbKeineAenderung.Checked)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.KeineAenderungen;
                }
                else if (rdbFesteAnzahlZeichenLoeschen.Checked)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.FesteAnzahlZeichenLoeschen;
                }
                else if (rdbBisZuEinemBestimmtenZeichenLoeschen.Checked)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.Regel = NamenAusSpaltenueberschriften.ERegeln.BisZuEinemBestimmtenZeichenLoeschen;
                }

                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Setzen der Datums Spalte
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nudDateTimeCol_ValueChanged(object sender, EventArgs e)
        {
            // Set while a column type is changed from the designer table, which has already set
            // the type itself.
            if (nudDateTimeCol_ValueChanged_LOCK)
            {
                return;
            }

            if (Formatbeschreibung != null)
            {
                // Löschen des Zeitpunktfeldtypes
                for (int i = 0; i < Formatbeschreibung.ColCount; i++)
                {
                    if (Formatbeschreibung[i] == MessdatenEnums.EMessdatenSpaltenTyp.Zeitpunkt)
                    {
                        Formatbeschreibung[i] = MessdatenEnums.EMessdatenSpaltenTyp.NichtVergeben;
                    }
                }
                // Setzt den Zeitpunkt
                Formatbeschreibung[_Formatbeschreibung.GetDatumSpaltenIndex(true)] = MessdatenEnums.EMessdatenSpaltenTyp.Zeitpunkt;
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        ///     Steuert das Ereignis, das beim Ändern der Anzahl der vorne zu löschenden Zeichen 
        ///     für die Fälle, bei denen die Spaltenüberschriften nach vorgegebenen Regeln geändert werden sollen 
        ///     ausgelöst wird.
        /// </summary>
        /// <param name="sender">
        ///     Der Auslöser dieses Ereignis.
        /// </param>
        /// <param name="e">
        ///     Die Parameter, die für dieses Ereignis benötigt werden.
        /// </param>
        private void nudFesteAnzahlZeichenLoeschen_Vorne_ValueChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung != null)
            {
                // The control maximum of 999999 fits in uint, and its minimum of 0 keeps the
                // conversion from failing on negative values.
                Formatbeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Vorne = Convert.ToUInt32(nudFesteAnzahlZeichenLoeschen_Vorne.Value);
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        ///     Steuert das Ereignis, das beim Ändern der Anzahl der hinten zu löschenden Zeichen 
        ///     für die Fälle, bei denen die Spaltenüberschriften nach vorgegebenen Regeln geändert werden sollen 
        ///     ausgelöst wird.
        /// </summary>
        /// <param name="sender">
        ///     Der Auslöser dieses Ereignis.
        /// </param>
        /// <param name="e">
        ///     Die Parameter, die für dieses Ereignis benötigt werden.
        /// </param>
        private void nudFesteAnzahlZeichenLoeschen_Hinten_ValueChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung != null)
            {
                Formatbeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Hinten = Convert.ToUInt32(nudFesteAnzahlZeichenLoeschen_Hinten.Value);
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        ///     Steuert das Ereignis, das beim Ändern des zu löschenden Zeichens/Zeichenfolge (vorne) 
        ///     für die Fälle, bei denen die Spaltenüberschriften nach vorgegebenen Regeln geändert werden sollen 
        ///     ausgelöst wird.
        /// </summary>
        /// <param name="sender">
        ///     Der Auslöser dieses Ereignis.
        /// </param>
        /// <param name="e">
        ///     Die Parameter, die für dieses Ereignis benötigt werden.
        /// </param>
        private void txtBisZeichenLoeschen_Vorne_TextChanged(object sender, EventArgs e)
        {
            // Checked here because SetControlsAccordingToFormatbeschreibung writes this text box
            // while controls are locked.
            if (!controlsLocked)
            {
                if (Formatbeschreibung != null)
                {
                    Formatbeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Vorne = txtBisZeichenLoeschen_Vorne.Text;
                    ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                    this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                }
            }
        }

        /// <summary>
        ///     Steuert das Ereignis, das beim Ändern des zu löschenden Zeichens/Zeichenfolge (hinten) 
        ///     für die Fälle, bei denen die Spaltenüberschriften nach vorgegebenen Regeln geändert werden sollen 
        ///     ausgelöst wird.
        /// </summary>
        /// <param name="sender">
        ///     Der Auslöser dieses Ereignis.
        /// </param>
        /// <param name="e">
        ///     Die Parameter, die für dieses Ereignis benötigt werden.
        /// </param>
        private void txtBisZeichenLoeschen_Hinten_TextChanged(object sender, EventArgs e)
        {
            if (Formatbeschreibung != null)
            {
                Formatbeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Hinten = txtBisZeichenLoeschen_Hinten.Text;
                ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung, VorschauDatei);
                this.ucFormatbeschreibungsDesigner.SetDatumSpalte(_Formatbeschreibung.GetDatumSpaltenIndex(true));
                SetControlsAccordingToFormatbeschreibung(Formatbeschreibung);
            }
        }

        /// <summary>
        /// Aktualisiert die Steuerelemente mit den Werten des Formatbschreibungsobjekt
        /// </summary>
        /// <param name="formatBeschreibung"></param>
        private void SetControlsAccordingToFormatbeschreibung(MessdatenFormatbeschreibung formatBeschreibung)
        {
            // locks redundente Aufrufe. (Convert back and forth)
            controlsLocked = true;

            txtKommentar.Text = formatBeschreibung.Comment;
            // The header row control has a minimum of 1; a stored value below it, such as 0, is
            // shown one higher, since assigning a value under the minimum would throw.
            nudKopfzeile.Value = (formatBeschreibung.HeaderRowLineNumber >= nudKopfzeile.Minimum) ? formatBeschreibung.HeaderRowLineNumber : formatBeschreibung.HeaderRowLineNumber + 1;

            // A StartOfData of 0 is not written back, so the control keeps its current value in
            // that case. This reads the Formatbeschreibung property, not the formatBeschreibung
            // parameter.
            if (Formatbeschreibung.StartOfData > 0)
                nudStartDerDatenAbZeile.Value = Formatbeschreibung.StartOfData + 1;

            // The lookup indexer throws KeyNotFoundException if the description holds a separator
            // that is not in the table.
            cbFeldTrennzeichen.SelectedItem = CsvTrennzeichenLookup[formatBeschreibung.ColSeperator];
            cbDezTrennzeichen.SelectedItem = DezimalTrennzeichenLookup[formatBeschreibung.DecSeperator];

            // Setzt die Regel für den Spaltentext.
            switch (formatBeschreibung.SpaltenUeberschriftDefinition.Regel)
            {
                case NamenAusSpaltenueberschriften.ERegeln.KeineAenderungen:
                    rdbKeineAenderung.Checked = true;
                    break;

                case NamenAusSpaltenueberschriften.ERegeln.FesteAnzahlZeichenLoeschen:
                    rdbFesteAnzahlZeichenLoeschen.Checked = true;
                    break;

                case NamenAusSpaltenueberschriften.ERegeln.BisZuEinemBestimmtenZeichenLoeschen:
                    rdbBisZuEinemBestimmtenZeichenLoeschen.Checked = true;
                    break;
            }

            nudFesteAnzahlZeichenLoeschen_Vorne.Value = formatBeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Vorne;
            nudFesteAnzahlZeichenLoeschen_Hinten.Value = formatBeschreibung.SpaltenUeberschriftDefinition.FesteAnzahlZeichenLoeschen_Hinten;

            txtBisZeichenLoeschen_Vorne.Text = formatBeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Vorne;
            txtBisZeichenLoeschen_Hinten.Text = formatBeschreibung.SpaltenUeberschriftDefinition.BisZuEinemBestimmtenZeichenLoeschen_Hinten;

            controlsLocked = false;
        }

        /// <summary>
        /// Setzen des Trennzeichens aus einer vorgegebenen Liste
        /// </summary>
        /// <param name="lookupDict"></param>
        /// <param name="seperatorSource"></param>
        /// <param name="cb"></param>
        private void LoadSeperators(Dictionary<char, string> lookupDict, char[] seperatorSource, ref ComboBox cb, char selectedDefault)
        {
            // The combo box shows the display texts from the lookup table; the selected char is
            // found again by reverse lookup on that text.
            List<string> EnumerationFormated = new List<string>();

            foreach (char item in seperatorSource)
            {
                // Every separator in seperatorSource must be a key of lookupDict, otherwise the
                // indexer throws.
                EnumerationFormated.Add(lookupDict[item]);
            }

            // Binding the data source can already select the first item and raise
            // SelectedIndexChanged.
            cb.DataSource = EnumerationFormated;

            if (cb.Items.Count > 0)
            {
                if (lookupDict.ContainsKey(selectedDefault) && cb.Items.Contains(lookupDict[selectedDefault]))
                    cb.SelectedItem = lookupDict[selectedDefault];
                else
                    cb.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Ermittelt die unterstützten csv Feldtrennzeichen aus dem csv wrapper
        /// </summary>
        /// <returns></returns>
        private static char[] GetCsvSeperators()
        {
            List<char> result = new List<char>();
            // The enum values of SeparatorType are taken as character codes, so each one must be a
            // valid Unicode code point for ConvertFromUtf32.
            foreach (int sep in Enum.GetValues(typeof(BaseCSVReader.SeparatorType)))
            {
                char sepChar = Char.ConvertFromUtf32(sep)[0];
                result.Add(sepChar);
            }

            return result.ToArray();
        }

        /// <summary>
        /// Gibt das aktuell ausgewählte Feldtrennzeichen aus
        /// </summary>
        /// <returns></returns>
        private char GetSelectedColSeperator()
        {
            // Reverse lookup by display text; if no entry matches, FirstOrDefault returns the
            // default pair and the key is '\0'. SelectedItem must not be null here.
            return CsvTrennzeichenLookup.FirstOrDefault(x => x.Value == cbFeldTrennzeichen.SelectedItem.ToString()).Key;
        }

        /// <summary>
        /// Gibt das selektierte Dezimaltrennzeichen aus
        /// </summary>
        /// <returns></returns>
        private char GetSelectedDecimalSeperator()
        {
            return DezimalTrennzeichenLookup.FirstOrDefault(x => x.Value == cbDezTrennzeichen.SelectedItem.ToString()).Key;
        }

        /// <summary>
        /// Speichert das aktuell definierte Formatbeschreibungsobjekt.
        /// </summary>
        /// <param name="messdatenBeschreibungOriginal">Objekt dem Laufzeittyp <see cref="MessdatenFormatbeschreibung"/>, welches mit den aktuellen Werten gespeichert werden soll.</param>
        private bool SaveFormatbeschreibungen(MessdatenFormatbeschreibung messdatenBeschreibungOriginal)
        {
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // The description is cloned so that adjusting StartOfData for saving does not
                // change the live object.
                MessdatenFormatbeschreibung messdatenBeschreibungCopy = messdatenBeschreibungOriginal.Clone();

                // StartOfData is taken again from the control only when it is above 0; a stored 0
                // is saved unchanged.
                if (messdatenBeschreibungCopy.StartOfData > 0)
                    messdatenBeschreibungCopy.StartOfData = Convert.ToInt32(nudStartDerDatenAbZeile.Value - 1);

                saveFileDialog.Filter = "*.xml|*.xml|*.*|*.*";

                if (!string.IsNullOrEmpty(fileFormatBeschreibung))
                {
                    saveFileDialog.FileName = fileFormatBeschreibung;
                }

                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                    return false;

                try
                {
                    // Serializing to a stream and loading it into an XmlDocument before saving
                    // writes the file only once serialization has fully succeeded.
                    XmlDocument header = new XmlDocument();
                    XmlSerializer serializedType = new XmlSerializer(messdatenBeschreibungCopy.GetType());

                    using (MemoryStream stream = new MemoryStream())
                    {
                        serializedType.Serialize(stream, messdatenBeschreibungCopy);

                        stream.Position = 0;
                        header.Load(stream);

                        header.Save(saveFileDialog.FileName);
                    }
                    // The path is remembered and offered as the default name on the next save or
                    // load.
                    fileFormatBeschreibung = saveFileDialog.FileName;
                    return true;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message,
                        string.Empty,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Lädt ein gespeichertes Formatbeschreibungsobjekt aus der Datei
        /// </summary>
        /// <returns></returns>
        private bool LoadFormatbeschreibungen()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "*.xml|*.xml|*.*|*.*";

                if (!string.IsNullOrEmpty(fileFormatBeschreibung))
                {
                    openFileDialog.FileName = fileFormatBeschreibung;
                }

                if (openFileDialog.ShowDialog() != DialogResult.OK)
                    return false;

                try
                {
                    Cursor = Cursors.WaitCursor;

                    XmlDocument header = new XmlDocument();
                    // External entities and DTD references are not resolved, both here and in the
                    // reader below.
                    header.XmlResolver = null;

                    header.Load(openFileDialog.FileName);

                    // The document is read again from its OuterXml so the serializer works on text
                    // already parsed without a resolver.
                    using (StringReader stringReader = new StringReader(header.OuterXml))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(MessdatenFormatbeschreibung));

                        using (XmlReader reader = new XmlTextReader(stringReader) { XmlResolver = null })
                        {
                            // Assigning through the property replaces a null result with a new
                            // empty description.
                            Formatbeschreibung = (MessdatenFormatbeschreibung)serializer.Deserialize(reader);
                        }

                    }

                    if (Formatbeschreibung != null)
                    {
                        // The designer and the controls get deep copies, so neither holds a
                        // reference to the loaded description itself.
                        ucFormatbeschreibungsDesigner.UpdateDataTableText(Formatbeschreibung.DeepCopy(), VorschauDatei);
                        SetControlsAccordingToFormatbeschreibung(Formatbeschreibung.DeepCopy());
                        fileFormatBeschreibung = openFileDialog.FileName;
                    }

                    return true;
                }
                catch (Exception)
                {
                    MessageBox.Show(Resources.MessdatenFormatbeschreibungUngueltig,
                        Resources.MessdatenFormatbeschreibungUngueltigTitel,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);

                    Logger.Log.Message(Resources.MessdatenFormatbeschreibungUngueltig);
                    return false;
                }
                finally
                {
                    // The cursor is reset in finally, so it also returns after a failed load.
                    Cursor = Cursors.Arrow;
                }

            }
        }

        /// <summary>
        /// Öffnet den Dialog zum Laden der Formatbeschreibungsobjektes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLaden_Click(object sender, EventArgs e)
        {
            LoadFormatbeschreibungen();
        }

        #endregion methods

        #region fields
        /// <summary>
        /// True while SetControlsAccordingToFormatbeschreibung is copying values into the controls.
        /// </summary>
        private bool controlsLocked = false;

        /// <summary>
        /// Last path used for save or load, null until the first successful one.
        /// </summary>
        private string fileFormatBeschreibung = null;

        /// <summary>
        /// Die Vorschau Datei
        /// </summary>
        private string[] _VorschauDatei;

        /// <summary>
        /// Speicherfeld vom Typ <see cref="MessdatenFormatbeschreibung"/>
        /// </summary>
        private MessdatenFormatbeschreibung _Formatbeschreibung = new MessdatenFormatbeschreibung();

        /// <summary>
        /// Nachschlagetabelle um die CSV Trennzeichen zu lesen
        /// </summary>
        private Dictionary<char, string> CsvTrennzeichenLookup = new Dictionary<char, string>()
        {
            { ',', Properties.Resources.CsvFormatSeperatorKomma },
            { ';', Properties.Resources.CsvFormatSeperatorSemikolon },
            { '\t', Properties.Resources.CsvFormatSeperatorTabulator }
        };

        /// <summary>
        /// Nachschlagetabelle um die Dezimaltrennzeichen zu lesen
        /// </summary>
        private Dictionary<char, string> DezimalTrennzeichenLookup = new Dictionary<char, string>()
        {
            { ',', Properties.Resources.DezimalFormatSeperatorKomma },
            { '.', Properties.Resources.DezimalFormatSeperatorPunkt }
        };

        /// <summary>
        /// Set only during UcFormatbeschreibungsDesigner_OnColChanged_Methode.
        /// </summary>
        private bool nudDateTimeCol_ValueChanged_LOCK;

        /// <summary>
        /// Typ der Importdatei, welche aktuell bearbeitet wird.
        /// </summary>
        private E_ImportMode m_ImportMode;
        #endregion fields

        #region enum

        /// <summary>
        /// Typ der Importdatei
        /// </summary>
        public enum E_ImportMode { 
            /// <summary>
            /// Kennzeichnet eine CSV Datei
            /// </summary>
            CSV 

            /// <summary>
            /// Kennzeichnet eine Excel Datei
            /// </summary>
            , Excel
        }

        #endregion enum
        #endregion private and protected methods
    }
}
