/*
 * Wizard page where the user enters KOSTRA rainfall values, either as T1 and T100 values for up to
 * six durations from 15 min to 72 h, or, for the 2020 data basis, as a grid column and row. The
 * data basis chosen in cmbDatenbasis moves and hides duration rows, and the rainfall duration read
 * from the duration page decides how many of the shortest durations are enabled. Picking a stored
 * record in cmbKostra, or importing one from XML, copies its values into the fields by reflection,
 * while entering any field switches that combo to its trailing blank entry. Next validates the
 * visible, enabled fields and branches by data basis, and Getwerte returns the entered values as a
 * flat array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using PelraRo.Properties;

namespace PelraRo.Assistent
{

    /// <summary>
    /// Dialog zum Bearbeiten der KOSTRA- Werte von ucPageMenge.
    /// </summary>
    public partial class ucAssistPageKostra : ucPageBase
    {
        #region  member

        /// <summary>
        /// Holds the twelve boxes in a fixed order: the T1 row for 15 min, 60 min, 12, 24, 48 and
        /// 72 h, then the T100 row in the same order. GetTextBox only finds boxes listed here.
        /// </summary>
        private List<TextBox> TbListe;   // Liste in der alle Textboxen für die Kostra-Eingaben vorhanden sind
        /// <summary>
        /// Written by SetDauer and by Check. DisableAlle reads it, so it must be set before
        /// DisableAlle for the enabled fields to match the current duration. Before Init it is 0.
        /// </summary>
        private int m_iDauer;            // Dauer des Bemessungsregens in Minuten 
        /// <summary>
        /// These four Y values are taken once in the constructor, before any rearranging, so
        /// HideShowKostraVersionDepFields can move a row into another row's slot and later return
        /// it to its designer position.
        /// </summary>
        private int m_iPostion12stdTB;   // gemerkte Y Position der 12std Textboxen
        private int m_iPostion24stdTB;   // gemerkte Y Position der 24std Textboxen
        private int m_iPostion48stdTB;   // gemerkte Y Position der 48std Textboxen
        private int m_iPostion72stdTB;   // gemerkte Y Position der 72std Textboxen

        #endregion

        /// <summary>
        /// Konstruktor der Klasse ucAssistPageKostra
        /// </summary>
        public ucAssistPageKostra()
        {
            // Must run first, because the positions below are read from the designer layout.
            InitializeComponent();
            m_iPostion12stdTB = txtT1D12std.Location.Y;
            m_iPostion24stdTB = txtT1D24std.Location.Y;
            m_iPostion48stdTB = txtT1D48std.Location.Y;
            m_iPostion72stdTB = txtT1D72std.Location.Y;
            FillTbList();

            // Every value box, plus the column and row boxes, gets txt_Enter, so focusing any
            // input detaches the page from the selected record.
            foreach (var tb in TbListe)
            {
                tb.Enter += txt_Enter;
            }
            txtSpalte.Enter += txt_Enter;
            txtZeile.Enter += txt_Enter;

            // KostraTyp casts the selected item of cmbDatenbasis, so a basis must be selected
            // before anything reads it. Setting index 0 raises cmbDatenbasis_SelectedIndexChanged,
            // which lays out the fields for the 2020 basis; with m_iDauer still 0, the default
            // branch of GetAnzahlDwdFelder enables four duration pairs.
            InitTypCombo();
            // Called without an id, so no record is selected.
            FillKostraCombo();
        }

        /// <summary>
        /// Liste der KOSTRA-Versionen füllen
        /// </summary>
        private void InitTypCombo()
        {
            // Items cannot be edited while a DataSource is set. The entries are added by hand
            // instead of being bound.
            cmbDatenbasis.DataSource = null;
            cmbDatenbasis.DisplayMember = "DisplayName";
            cmbDatenbasis.ValueMember = "Wert";
            cmbDatenbasis.Items.Clear();
            // Index 0, the 2020 basis, is the default. cmdKopieren_Click finds an entry by
            // comparing each item's value with the record's type.
            cmbDatenbasis.Items.Add(new ComboObject(EKostraTyp.Kostra2020, "KOSTRA-DWD 2020"));
            cmbDatenbasis.Items.Add(new ComboObject(EKostraTyp.KOS2010R, "KOSTRA-DWD 2010R"));
            cmbDatenbasis.Items.Add(new ComboObject(EKostraTyp.KOS2010, "KOSTRA-DWD 2010"));
            cmbDatenbasis.Items.Add(new ComboObject(EKostraTyp.KOS2000, "KOSTRA-DWD 2000"));
            cmbDatenbasis.SelectedIndex = 0;
        }

        #region Form Events

        private void ucAssistPageKostra_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Dauer des Bemessungsregen ermitteln.
        /// </summary>
        private void SetDauer()
        {
            // If reading fails, the message is shown and m_iDauer keeps its previous value. The
            // cast to int drops any fraction.
            try
            {
                m_iDauer = (int)s_form.PageDauer.Dauer;        // Länge des Bemessungsregen [min]
            }
            catch (Exception expt)
            {
                MessageBox.Show(this, expt.Message);
            }
        }

        /// <summary>
        /// Funktion zur D-abhängigen Freischaltung der Textboxen
        /// </summary>
        private void DisableAlle()
        {
            // von den Textfeldern wird ein zweidimensionales Feld "gespiegelt"
            // erste Textboxenreihe mit T1D{x}min|std , zweite Reihe mit T100D{x}min|std

            int[] iMinutenListe = new[] { 15, 60, 720, 1440, 2880, 4320 };
            // Two parallel lists in which index i is the same duration in both, so the T1 and T100
            // boxes of a duration are enabled or disabled together.
            var tbListTEmp1 = new List<TextBox>();
            var tbListTEmp2 = new List<TextBox>();

            // schreibe die Textboxen temporaer
            foreach (int m in iMinutenListe)
            {
                // Durations up to 60 are named in minutes and longer ones in hours: 720 gives
                // "txtT1D12std" and 4320 gives "txtT1D72std".
                if (m <= 60)
                {
                    tbListTEmp1.Add(GetTextBox(string.Format("txtT1D{0}min", m)));
                    tbListTEmp2.Add(GetTextBox(string.Format("txtT100D{0}min", m)));
                }
                else
                {
                    tbListTEmp1.Add(GetTextBox(string.Format("txtT1D{0}std", m / 60)));
                    tbListTEmp2.Add(GetTextBox(string.Format("txtT100D{0}std", m / 60)));
                }
            }

            // All pairs are disabled first, then the leading iMax pairs are enabled. The index
            // runs over all six durations regardless of visibility, so a hidden box can be enabled
            // and a visible one disabled. In the 2010R layout with four enabled, 15 min, 60 min
            // and 24 h are visible and enabled, 12 h is enabled but hidden, and 72 h is visible
            // but disabled.
            for (int i = 0; i < iMinutenListe.Length; i++)
            {
                tbListTEmp1[i].Enabled = false;
                tbListTEmp2[i].Enabled = false;
            }

            int iMax = GetAnzahlDwdFelder(m_iDauer);
            for (int i = 0; i < iMax; i++)
            {
                tbListTEmp1[i].Enabled = true;
                tbListTEmp2[i].Enabled = true;
            }
        }

        /// <summary>
        /// Returns how many of the six durations, counted from the shortest, are enabled for a
        /// rainfall duration in minutes. The tests run in order, so a bound only counts once the
        /// earlier tests have failed. Under KOS2000 a duration of 90 gives 3 and one of 2000 gives
        /// 5. A duration under 5 also skips the first test, so 0 gives 3 under KOS2000. Anything
        /// above the last bound gets all six.
        /// </summary>
        private int GetAnzahlDwdFelder(int iDauer)
        {
            switch (KostraTyp)
            {
                case EKostraTyp.KOS2000:
                    if (iDauer >= 5 && iDauer <= 60) return 2;
                    if (iDauer <= 720) return 3;
                    if (iDauer <= 1440) return 4;
                    if (iDauer <= 2880) return 5;
                    return 6;
                // Under KOS2010 the count jumps from 3 to 6, which fits its layout: 12 h and 72 h
                // are shown and 24 h and 48 h are hidden.
                case EKostraTyp.KOS2010:
                    if (iDauer >= 5 && iDauer <= 60) return 2;
                    if (iDauer <= 720) return 3;
                    return 6;
                // Covers 2010R and 2020. Here 4 enables up to the 24 h pair, the first long
                // duration that layout shows.
                default:
                    if (iDauer >= 5 && iDauer <= 60) return 2;
                    if (iDauer <= 1440) return 4;
                    return 6;
            }
        }

        /// <summary>
        /// Besorgt das DoubelFeld aus den Feldern ab.
        /// </summary>
        /// <returns>Die für Bernessinfo verangefüten Zahlen.</returns>
        public double[] Getwerte()
        {
            TextBox tb1;
            TextBox tb2;

            // T1 values come first, then T100 values in the same order, so a duration's T100 value
            // sits half the array length after its T1 value. KOS2000 gives 12 entries over all six
            // durations. KOS2010 gives 8 over 15 min, 60 min, 12 h and 72 h. Every other basis,
            // including 2020, gives 8 over 15 min, 60 min, 24 h and 72 h, which are the rows each
            // layout shows.
            switch (KostraTyp)
            {
                case EKostraTyp.KOS2000:
                    {
                        double[] values = new double[12];
                        int index = 0;
                        foreach (int m in new[] { 15, 60, 720, 1440, 2880, 4320 })
                        {
                            if (m <= 60)
                            {
                                tb1 = GetTextBox(string.Format("txtT1D{0}min", m));
                                tb2 = GetTextBox(string.Format("txtT100D{0}min", m));
                            }
                            else
                            {
                                tb1 = GetTextBox(string.Format("txtT1D{0}std", m / 60));
                                tb2 = GetTextBox(string.Format("txtT100D{0}std", m / 60));
                            }
                            // An empty box leaves the default 0, and text that TryParse rejects
                            // also gives 0, because TryParse writes 0 to its out argument on
                            // failure. Parsing uses the current culture, which is also what
                            // ToString uses when cmdKopieren_Click fills the boxes.
                            if (tb1 != null && tb1.Text != string.Empty) Double.TryParse(tb1.Text, out values[index]);
                            if (tb2 != null && tb2.Text != string.Empty) Double.TryParse(tb2.Text, out values[index + 6]);
                            index++;
                        }

                        return values;
                    }
                case EKostraTyp.KOS2010:
                    {
                        double[] values = new double[8];
                        int index = 0;
                        foreach (int m in new[] { 15, 60, 720, 4320 })
                        {
                            if (m <= 60)
                            {
                                tb1 = GetTextBox(string.Format("txtT1D{0}min", m));
                                tb2 = GetTextBox(string.Format("txtT100D{0}min", m));
                            }
                            else
                            {
                                tb1 = GetTextBox(string.Format("txtT1D{0}std", m / 60));
                                tb2 = GetTextBox(string.Format("txtT100D{0}std", m / 60));
                            }
                            if (tb1 != null && tb1.Text != string.Empty) Double.TryParse(tb1.Text, out values[index]);
                            // The offset is 4 because only four durations are read.
                            if (tb2 != null && tb2.Text != string.Empty) Double.TryParse(tb2.Text, out values[index + 4]);
                            index++;
                        }

                        return values;
                    }
                default:
                    {
                        double[] values = new double[8];
                        int index = 0;
                        foreach (int m in new[] { 15, 60, 1440, 4320 })
                        {
                            if (m <= 60)
                            {
                                tb1 = GetTextBox(string.Format("txtT1D{0}min", m));
                                tb2 = GetTextBox(string.Format("txtT100D{0}min", m));
                            }
                            else
                            {
                                tb1 = GetTextBox(string.Format("txtT1D{0}std", m / 60));
                                tb2 = GetTextBox(string.Format("txtT100D{0}std", m / 60));
                            }
                            if (tb1 != null && tb1.Text != string.Empty) Double.TryParse(tb1.Text, out values[index]);
                            if (tb2 != null && tb2.Text != string.Empty) Double.TryParse(tb2.Text, out values[index + 4]);
                            index++;
                        }

                        return values;
                    }
            }
        }

        /// <summary>
        /// Globale Felderliste füllen
        /// </summary>
        private void FillTbList()
        {
            // CheckTextBoxesNumeric and CheckTextBoxesSet walk this order, so the first offending
            // box gets focus, and the T1 row is checked before the T100 row. Init calls this again
            // and rebuilds the list with the same boxes.
            TbListe = new List<TextBox>();
            TbListe.Add(txtT1D15min);
            TbListe.Add(txtT1D60min);
            TbListe.Add(txtT1D12std);
            TbListe.Add(txtT1D24std);
            TbListe.Add(txtT1D48std);
            TbListe.Add(txtT1D72std);
            TbListe.Add(txtT100D15min);
            TbListe.Add(txtT100D60min);
            TbListe.Add(txtT100D12std);
            TbListe.Add(txtT100D24std);
            TbListe.Add(txtT100D48std);
            TbListe.Add(txtT100D72std);
        }

        /// <summary>
        /// KostraCombo füllen und dabei falls vorhanden die Id auswählen
        /// </summary>
        private void FillKostraCombo(int id = -1)
        {
            cmbKostra.DataSource = null;
            cmbKostra.Items.Clear();

            // The handler is detached while the source and selection are rebuilt, so neither step
            // copies a record into the fields. It is reattached at the end even if selecting
            // throws.
            cmbKostra.SelectedIndexChanged -= new EventHandler(cmbKostra_SelectedIndexChanged);

            List<KostraDO> dos = s_form.ExtranSystem.GetList<KostraDO>();
            List<ComboObject> comboObjects = new List<ComboObject>();

            foreach (var item in dos)
            {
                comboObjects.Add(new ComboObject(item, item.Name));
            }
            // A blank entry with a null value goes last. Elsewhere, selecting index Count - 1
            // means "no record", for which Kostra returns null.
            comboObjects.Add(new ComboObject(null, string.Empty));
            cmbKostra.DataSource = comboObjects;
            cmbKostra.ValueMember = "Value";
            cmbKostra.DisplayMember = "DisplayName";
            try
            {
                // For the default id of -1, or an id not in the list, item is null and IndexOf
                // returns -1, which clears the selection. Indexes in dos match the combo's because
                // the blank entry comes after all records.
                var item = dos.Where(x => x.Id == id).FirstOrDefault();
                int index = dos.IndexOf(item);
                cmbKostra.SelectedIndex = index;
                cmdKopieren.Focus();
            }
            catch
            {
                //ok 
            }
            cmbKostra.SelectedIndexChanged += new EventHandler(cmbKostra_SelectedIndexChanged);
        }

        /// <summary>
        /// Die Felder sichtbar machen und Positionen anpassen
        /// </summary>
        private void HideShowKostraVersionDepFields()
        {
            // Read once so that every branch works with the same basis.
            var currentKostra = KostraTyp;
            pnDWDKostraFelder.Visible = currentKostra != EKostraTyp.Kostra2020;
            pnKostra2020Felder.Visible = currentKostra == EKostraTyp.Kostra2020;

            // The 2020 panel takes the DWD panel's place, and only one of the two is visible.
            pnKostra2020Felder.Location = pnDWDKostraFelder.Location;

            // KOS2000 shows all six rows and puts the 24 h and 72 h rows back at their designer Y
            // positions after the other layouts moved them. The 72 h controls take their X from
            // the matching 24 h controls.
            if (currentKostra == EKostraTyp.KOS2000)
            {
                //Position
                this.txtT1D72std.Location = new System.Drawing.Point(this.txtT1D24std.Location.X, m_iPostion72stdTB);
                this.lblT1D72std.Location = new System.Drawing.Point(this.lblT1D24std.Location.X, m_iPostion72stdTB);
                this.txtT100D72std.Location = new System.Drawing.Point(this.txtT100D24std.Location.X, m_iPostion72stdTB);
                this.lblT1D24std.Location = new System.Drawing.Point(this.lblT1D24std.Location.X, m_iPostion24stdTB);
                this.txtT100D24std.Location = new System.Drawing.Point(this.txtT100D24std.Location.X, m_iPostion24stdTB);
                this.txtT1D24std.Location = new System.Drawing.Point(this.txtT1D24std.Location.X, m_iPostion24stdTB);

                // Sichtbarkeit
                this.lblT1D12std.Visible = true;
                this.txtT100D12std.Visible = true;
                this.txtT1D12std.Visible = true;
                this.lblT1D24std.Visible = true;
                this.txtT100D24std.Visible = true;
                this.txtT1D24std.Visible = true;
                this.lblT1D48std.Visible = true;
                this.lblT1D48stdEinheit.Visible = true;
                this.txtT1D48std.Visible = true;
                this.txtT100D48std.Visible = true;
                this.lblT1D72stdEinheit.Visible = true;
            }
            else if (currentKostra == EKostraTyp.KOS2010)
            {
                //Position
                this.lblT1D72std.Location = new System.Drawing.Point(this.lblT1D72std.Location.X, m_iPostion24stdTB);
                this.txtT100D72std.Location = new System.Drawing.Point(this.txtT100D72std.Location.X, m_iPostion24stdTB);
                this.txtT1D72std.Location = new System.Drawing.Point(this.txtT1D72std.Location.X, m_iPostion24stdTB);

                // Sichtbarkeit

                this.lblT1D12std.Visible = true;
                this.txtT100D12std.Visible = true;
                this.txtT1D12std.Visible = true;
                this.lblT1D24std.Visible = false;
                this.txtT100D24std.Visible = false;
                this.txtT1D24std.Visible = false;
                this.lblT1D48std.Visible = false;
                this.lblT1D48stdEinheit.Visible = false;
                this.txtT1D48std.Visible = false;
                this.txtT100D48std.Visible = false;
                this.lblT1D72stdEinheit.Visible = false;
            }
            else
            {
                //Position
                this.lblT1D24std.Location = new System.Drawing.Point(this.lblT1D24std.Location.X, m_iPostion12stdTB);
                this.txtT100D24std.Location = new System.Drawing.Point(this.txtT100D24std.Location.X, m_iPostion12stdTB);
                this.txtT1D24std.Location = new System.Drawing.Point(this.txtT1D24std.Location.X, m_iPostion12stdTB);

                this.lblT1D72std.Location = new System.Drawing.Point(this.lblT1D72std.Location.X, m_iPostion24stdTB);
                this.txtT100D72std.Location = new System.Drawing.Point(this.txtT100D72std.Location.X, m_iPostion24stdTB);
                this.txtT1D72std.Location = new System.Drawing.Point(this.txtT1D72std.Location.X, m_iPostion24stdTB);

                // Sichtbarkeit
                this.lblT1D12std.Visible = false;
                this.txtT100D12std.Visible = false;
                this.txtT1D12std.Visible = false;
                this.lblT1D24std.Visible = true;
                this.txtT100D24std.Visible = true;
                this.txtT1D24std.Visible = true;
                this.lblT1D48std.Visible = false;
                this.lblT1D48stdEinheit.Visible = false;
                this.txtT1D48std.Visible = false;
                this.txtT100D48std.Visible = false;
                this.lblT1D72stdEinheit.Visible = false;
            }

            // Enabling is recomputed after every layout change, using the last stored m_iDauer.
            DisableAlle();
        }

        /// <summary>
        /// Textfelder mit den Werten des ausgewählten KOSTRA-Datensatzes befüllen.
        /// </summary>
        private void cmdKopieren_Click(object sender, EventArgs e)
        {
            // Nothing happens if no item is selected. The blank entry passes this test, but Kostra
            // then returns null below.
            if (cmbKostra.SelectedItem != null)
            {
                var dataObject = this.Kostra;
                if (dataObject == null) return;
                // Selecting the record's basis raises cmbDatenbasis_SelectedIndexChanged. Because
                // the record's type now matches KostraTyp, that handler keeps the record selected
                // instead of switching to the blank entry. If no basis matches, the current one
                // stays.
                foreach (ComboObject item in cmbDatenbasis.Items)
                {
                    if ((EKostraTyp)item.Value == dataObject.Typ)
                    {
                        cmbDatenbasis.SelectedIndex = cmbDatenbasis.Items.IndexOf(item);
                    }
                }

                // Clearing first means boxes not written below, such as disabled ones, end up
                // empty instead of keeping earlier values. The layout is applied again so Visible
                // and Enabled reflect the record's basis before they are tested.
                ClearAllTextBoxes();
                HideShowKostraVersionDepFields();

                // A 2020 record carries only a column and a row. A null value shows as 0, which
                // Check then rejects as out of range.
                if (dataObject.Typ == EKostraTyp.Kostra2020)
                {
                    txtSpalte.IntValue = dataObject.Spalte ?? 0;
                    txtZeile.IntValue = dataObject.Zeile ?? 0;
                    return;
                }

                // For the DWD bases, the properties read by reflection are named like the boxes
                // without the "txt" prefix, e.g. T1D15min for txtT1D15min and T100D12std for
                // txtT100D12std.
                Type typeInfo = dataObject.GetType();

                foreach (int m in new[] { 15, 60, 720, 1440, 2880, 4320 })
                {
                    PropertyInfo info1;
                    PropertyInfo info2;

                    TextBox textBox1;
                    TextBox textBox2;
                    if (m <= 60)
                    {
                        info1 = typeInfo.GetProperty(string.Format("T1D{0}min", m));
                        info2 = typeInfo.GetProperty(string.Format("T100D{0}min", m));
                        textBox1 = GetTextBox(string.Format("txtT1D{0}min", m));
                        textBox2 = GetTextBox(string.Format("txtT100D{0}min", m));
                    }
                    else
                    {
                        info1 = typeInfo.GetProperty(string.Format("T1D{0}std", m / 60));
                        info2 = typeInfo.GetProperty(string.Format("T100D{0}std", m / 60));

                        textBox1 = GetTextBox(string.Format("txtT1D{0}std", m / 60));
                        textBox2 = GetTextBox(string.Format("txtT100D{0}std", m / 60));
                    }

                    if (textBox1 != null)
                    {
                        if (textBox1.Visible)
                        {
                            if (textBox1.Enabled)
                            {
                                // Only visible, enabled boxes receive a value, and a null property
                                // gives an empty box. The value is unboxed as double, so the
                                // property must hold a double.
                                if (info1.GetValue(dataObject, null) != null)
                                {
                                    textBox1.Text = ((double)info1.GetValue(dataObject, null)).ToString();
                                }
                                else
                                {
                                    textBox1.Text = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            // Hidden boxes are emptied. Visible but disabled boxes keep the empty
                            // text set by ClearAllTextBoxes.
                            textBox1.Text = string.Empty;
                        }
                    }

                    if (textBox2 != null)
                    {
                        if (textBox2.Visible)
                        {
                            if (textBox2.Enabled)
                            {
                                if (info2.GetValue(dataObject, null) != null)
                                {
                                    textBox2.Text = ((double)info2.GetValue(dataObject, null)).ToString();
                                }
                                else
                                {
                                    textBox2.Text = string.Empty;
                                }
                            }
                        }
                        else
                        {
                            textBox2.Text = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Liefert die TextBox mit dem angegebenen Namen.
        /// </summary>
        /// <param name="strName">Name der TextBox.</param>
        /// <returns>TextBox.</returns>
        private TextBox GetTextBox(string strName)
        {
            // Searches TbListe by control Name, one box at a time. Returns null for a name not in
            // the list, and callers check for that before use.
            foreach (TextBox tb in TbListe)
            {
                if (tb.Name == strName) return tb;
            }
            return null;

        }

        /// <summary>
        /// KOSTRA-Datensatz aus einer XML-Datei importieren.
        /// </summary>
        private void cmdImport_Click(object sender, EventArgs e)
        {
            //Daten aus Kostra XML Datein für beide Tabellen.

            ImportKostraXml convertKostraXml = new ImportKostraXml(s_form.ExtranSystem);

            try
            {
                convertKostraXml.Read();

                var importedId = convertKostraXml.ImportedID;

                // The imported record is selected while the selection handler is detached, so the
                // fields are only filled if the user answers yes below.
                FillKostraCombo(importedId);

                var importToDlg = MessageBox.Show(this, Resource.DatenAuchUebertragen, Resource.Frage, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (importToDlg == DialogResult.Yes)
                {
                    cmdKopieren_Click(sender, e);
                }
                else
                {
                    // Answering no selects the trailing blank entry. Its handler returns because
                    // Kostra is null, so the fields keep their text.
                    cmbKostra.SelectedIndex = (this.cmbKostra.Items.Count - 1);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }
        #endregion

        #region Page functions

        /// <summary>
        /// Runs each time the page is shown. The order matters, because DisableAlle reads the
        /// duration that SetDauer has just stored.
        /// </summary>
        public override void Init()
        {
            base.Init();

            s_form.Anweisung = Resource.AnweisungPageKostra;
            s_form.Titel = Resource.TitelPageKostra;

            FillTbList();
            SetDauer();
            DisableAlle();
        }
        /// <summary>
        /// Ueergang zur nächsten Maske, Chekfunktion
        /// </summary>
        public override bool Next()
        {
            // A failed check has already shown its message, so the page stays.
            if (!Check())
                return false;

            // After a 2020 basis the wizard goes on to the DIN 1986 page; all other bases go
            // straight to the end page.
            if (KostraTyp == EKostraTyp.Kostra2020)
            {
                ShowPage(s_form.PageDIN1986);
            }
            else
            {
                ShowPage(s_form.PageEnde);
            }
            return true;
        }

        /// <summary>
        /// Zurück die letzte Maske öffnen
        /// </summary>
        public override bool Previous()
        {
            RestoreButtonStates();
            ShowPage(s_form.PageMenge);
            return true;
        }

        /// <summary>
        /// Überprüft die Eingabewerte.
        /// </summary>
        private bool Check()
        {
            // For the 2020 basis only the column, the row, the value from PageVerteilung and the
            // duration are checked; the duration value boxes are not.
            if (KostraTyp == EKostraTyp.Kostra2020)
            {
                // The bounds are inclusive: a column of 84 or 215 passes, and 83 fails.
                int min = 84;
                int max = 215;
                if (txtSpalte.IntValue < min || txtSpalte.IntValue > max)
                {
                    MessageBox.Show(string.Format(Resource.WertXZwischenYundZ, lblSpalte.Text, min, max), Resource.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                min = 48;
                max = 224;
                if (txtZeile.IntValue < min || txtZeile.IntValue > max)
                {
                    MessageBox.Show(string.Format(Resource.WertXZwischenYundZ, lblZeile.Text, min, max), Resource.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // For the 2020 basis, the value from PageVerteilung must lie between 1 and 100
                // inclusive.
                var iWVert = s_form.PageVerteilung.Wert;
                if (iWVert < 1 || iWVert > 100)
                {
                    MessageBox.Show(Resource.WiederkehrZeitNachKOSTRA2020nichtZulaessig, Resource.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // The duration is read again here instead of reusing the value from Init, so a
                // change on the duration page is caught. The enabled fields are not recomputed.
                m_iDauer = (int)s_form.PageDauer.Dauer;        // Länge des Bemessungsregen in Minuten
                if (m_iDauer > 10080)
                {
                    MessageBox.Show(string.Format(Resource.DauerNachKostraNichtZulaessig, m_iDauer, 10080), Resource.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                return true;
            }

            // For the DWD bases the limit is 4320 minutes, the 72 h of the last field. The checks
            // then run in order (numeric, filled, increasing) and stop at the first failure.
            m_iDauer = (int)s_form.PageDauer.Dauer;        // Länge des Bemessungsregen in Minuten
            // Prüfungen
            if (m_iDauer > 4320)
            {
                MessageBox.Show(string.Format(Resource.DauerNachKostraNichtZulaessig, m_iDauer, 4320), Resource.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (!CheckTextBoxesNumeric())
            {
                MessageBox.Show(this, Resource.ZahlEingeben, "");
                return false;
            }
            if (!CheckTextBoxesSet())
            {
                MessageBox.Show(this, Resource.EingabeErforderlichFreigeschaltet, "");
                return false;
            }
            if (!CheckTextBoxesValue())
            {
                MessageBox.Show(this, Resource.KostraWerteStrengMonoton);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft die Textboxen ob eine gültige Zahl vorhanden ist.
        /// </summary>
        /// <param name="tb">Die Textbox die geprüft werden soll.</param>
        private bool CheckTextBoxNumeric(TextBox tb)
        {
            double dTest;

            // Disabled or hidden boxes always pass. An empty box also passes here, because
            // CheckTextBoxesSet reports it separately.
            if (!tb.Enabled)
                return true;

            if (!tb.Visible)
                return true;

            if (!string.IsNullOrEmpty(tb.Text) && !Double.TryParse(tb.Text, out dTest))
            {
                // Moving focus to the offending box raises its Enter event. txt_Enter then
                // switches cmbKostra to the blank entry.
                tb.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// alle TextBoxen leeren
        /// </summary>
        private void ClearAllTextBoxes()
        {
            // Clears the column and row as well as all twelve value boxes.
            txtSpalte.Text = string.Empty;
            txtZeile.Text = string.Empty;
            foreach (TextBox tb in TbListe)
            {
                tb.Text = string.Empty;
            }
        }

        /// <summary>
        /// Prüft alle Textboxen ob eine gültige Zahl vorhanden ist.
        /// </summary>
        private bool CheckTextBoxesNumeric()
        {
            foreach (TextBox tb in TbListe)
            {
                if (!CheckTextBoxNumeric(tb)) return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob die Textbox einen Wert enthält.
        /// </summary>
        /// <param name="tb">Die Textbox die geprüft werden soll.</param>
        private bool CheckTextBoxSet(TextBox tb)
        {
            // As in CheckTextBoxNumeric, only visible, enabled boxes must contain text.
            if (!tb.Enabled)
                return true;

            if (!tb.Visible)
                return true;

            if (string.IsNullOrEmpty(tb.Text))
            {
                tb.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft, ob alle Textboxen einen Wert enthalten.
        /// </summary>
        private bool CheckTextBoxesSet()
        {
            foreach (TextBox tb in TbListe)
            {
                if (!CheckTextBoxSet(tb)) return false;
            }

            return true;
        }

        /// <summary>
        /// Prüft, ob die Werte streng monoton steigen.
        /// </summary>
        private bool CheckTextBoxesValue()
        {
            // The active rows are always the leading entries of each half of this array, in the
            // order Getwerte uses. So the first "values" entries of each half are exactly the
            // visible, enabled boxes.
            double[] arrWerte = Getwerte();

            // Only the T100 row is counted. Boxes are enabled and shown in T1/T100 pairs, so the
            // T1 row has the same count.
            int values = 0;
            if (txtT100D15min.Enabled && txtT100D15min.Visible) values++;
            if (txtT100D60min.Enabled && txtT100D60min.Visible) values++;
            if (txtT100D12std.Enabled && txtT100D12std.Visible) values++;
            if (txtT100D24std.Enabled && txtT100D24std.Visible) values++;
            if (txtT100D48std.Enabled && txtT100D48std.Visible) values++;
            if (txtT100D72std.Enabled && txtT100D72std.Visible) values++;

            // The values must strictly increase, so equal neighbours fail. Under KOS2010 with
            // three active rows the array has 8 entries: the first loop compares [0], [1], [2],
            // and the second starts at 1 + 4 and compares [4], [5], [6].
            for (int i = 1; i < values; i++)
            {
                if (arrWerte[i - 1] >= arrWerte[i])
                {
                    return false;
                }
            }

            for (int i = 1 + (arrWerte.Length / 2); i < (arrWerte.Length / 2) + values; i++)
            {
                if (arrWerte[i - 1] >= arrWerte[i])
                {
                    return false;
                }
            }

            return true;
        }

        #endregion
        #region Properties

        public EKostraTyp KostraTyp
        {
            get
            {
                // Throws if nothing is selected. InitTypCombo selects index 0 before anything
                // reads this.
                return (EKostraTyp)((ComboObject)cmbDatenbasis.SelectedItem).Value;
            }
        }

        public string KostraTypName
        {
            get
            {
                return ((ComboObject)cmbDatenbasis.SelectedItem).DisplayName;
            }
        }

        public string KostraDatensatz
        {
            get
            {
                // Null when no record or the blank entry is selected.
                return Kostra?.Name;
            }
        }

        public int Zeile
        {
            get { return txtZeile.IntValue; }
        }
        public int Spalte
        {
            get { return txtSpalte.IntValue; }
        }

        private KostraDO Kostra
        {
            // Null both when nothing is selected and when the trailing blank entry is selected,
            // since its value is null.
            get { return (cmbKostra.SelectedItem as ComboObject)?.Value as KostraDO; }
        }

        #endregion

        private void cmbDatenbasis_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The layout follows the new basis at once. A selected record of another basis is then
            // dropped by selecting the blank entry; that entry's handler does nothing, so the
            // fields keep their text.
            HideShowKostraVersionDepFields();

            if (this.Kostra == null) return;

            if (this.Kostra.Typ == KostraTyp) return;

            cmbKostra.SelectedIndex = this.cmbKostra.Items.Count - 1;
        }

        private void cmbKostra_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a record copies its values at once. The blank entry leaves the fields
            // untouched.
            if (this.Kostra == null) return;
            cmdKopieren_Click(sender, e);
        }

        private void txt_Enter(object sender, EventArgs e)
        {
            // Entering any input field selects the blank entry, so manual edits are no longer tied
            // to a stored record. If nothing is selected, nothing changes.
            if (cmbKostra.SelectedItem != null)
                cmbKostra.SelectedIndex = (this.cmbKostra.Items.Count - 1);
        }
    }
}
