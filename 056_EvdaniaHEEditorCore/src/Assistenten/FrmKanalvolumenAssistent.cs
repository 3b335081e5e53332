/*
 * Collects the calculation settings from the check boxes, numeric fields, radio buttons and group
 * combo, copies them onto one Volume object and runs its Berechnen method. The results then fill
 * the table grid, the statistics grid and a scatter chart of Wasserstand against Volumen. The same
 * Volume object is created in the constructor and is shared by the calculation, the copy button,
 * the chart code and form closing, which calls Close on it. If a Trockenwetterdatei is chosen, a
 * NettoVolumen column and a second chart series are added. The copy button exports whichever tab
 * is active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Basestructures;
using Evdania.Gui.Controls.C1Extensions;

using C1.Chart;
using C1.Win.Chart;
using C1.Win.TrueDBGrid;

namespace Evdania.HE_Editor.Core.Assistenten
{
    public partial class FrmKanalvolumenAssistent : FrmBasis
    {
        /// <summary>
        /// Source of the group list and constructor argument of Volume; the parameterless
        /// constructor leaves it null.
        /// </summary>
        EvdaniaSystem m_extranSystem;

        /// <summary>
        /// Reused for every calculation. Each run overwrites its settings before Berechnen, except
        /// Abbruchhoehe, which is only assigned when the manual criterion is chosen and otherwise
        /// keeps its earlier value.
        /// </summary>
        Volume volumeManager;

        List<GruppeDO> listGruppe;

        /// <summary>
        /// Sets up only the controls and chart styling; no Volume or group list is created here.
        /// </summary>
        public FrmKanalvolumenAssistent()
        {
            InitializeComponent();
            
            c1Chart1.SetEvdaniaStandardChartOptions(true, true);
        }

        public FrmKanalvolumenAssistent(EvdaniaSystem extranSystem)
        {
            InitializeComponent();

            c1Chart1.SetEvdaniaStandardChartOptions(true, true);
                        
            m_extranSystem = extranSystem;
            volumeManager = new Volume(m_extranSystem);

            // Sorted with GruppeDO's own comparison, so the combo lists groups in that order after
            // the empty entry.
            listGruppe = extranSystem.GetList<GruppeDO>();
            listGruppe.Sort();

            cbGruppe.Items.Clear();
            // The empty first entry stands for "no group"; btnBerechnen_Click turns any selection
            // that is not a GruppeDO into a null Gruppe.
            cbGruppe.Items.Add("");
            foreach (GruppeDO gruppe in listGruppe)
                cbGruppe.Items.Add(gruppe);
            cbGruppe.SelectedIndex = 0;

            // Column order is 0 level, 1 volume, 2 net volume; the column hiding and the clipboard
            // header both rely on these indices.
            grid.Columns[0].Caption = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseWasserstand;
            grid.Columns[1].Caption = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseVolumen;
            grid.Columns[2].Caption = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenNettoVolumen;

            openFileDialog1.DefaultExt = "idbr";
            openFileDialog1.Filter = EvdaniaInfo.ResultDatabaseFilter;
        }

        #region Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    
        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.KanalvolumenAssistent);
        }

        #endregion Events

        #region Berechnung

        private void btnBerechnen_Click(object sender, EventArgs e)
        {
            // Validation runs before the wait cursor is set, so an early return leaves the cursor
            // unchanged.
            if (chkMitTrockenwetter.Checked)
            {
                if (string.IsNullOrEmpty(txtTrockenwetterdatei.Text))
                {
                    MessageBox.Show(Evdania.HE_Editor.Core.Properties.Resources.KeineTrockenwetterdatei);
                    return;
                }
                else if (!System.IO.File.Exists(txtTrockenwetterdatei.Text))
                {
                    MessageBox.Show(string.Format(Evdania.HE_Editor.Core.Properties.Resources.TrockenwetterdateiExistiertNicht, txtTrockenwetterdatei.Text));
                    return;
                }
            }


            Cursor = Cursors.WaitCursor;

            volumeManager.MitSchaechten = chkMitSchaechten.Checked;
            volumeManager.MitSpeicherbauwerken = chkMitSpeicherschaechten.Checked;
            volumeManager.MitGerinne = chkMitGerinne.Checked;
            volumeManager.MitDruckrohrleitung = chkMitDruckrohrleitung.Checked;
            // Convert.ToInt32 on a decimal rounds to the nearest integer and sends halves to the
            // even value, e.g. 2.5 becomes 2 and 3.5 becomes 4.
            volumeManager.Mindestprofilhoehe = Convert.ToInt32(txtProfilhoehe.Value);
            volumeManager.Schachtoberflaeche = Convert.ToDouble(txtSchachtoberflaeche.Value);
            if (chkMitTrockenwetter.Checked)
                volumeManager.Trockenwetterdatei = txtTrockenwetterdatei.Text;
            else
                volumeManager.Trockenwetterdatei = null;

            // One radio button of the group is normally checked; rbAbbruch4 is the designer
            // default.
            if (rbAbbruch1.Checked)
                volumeManager.AbbruchKriterium = EnumVolumeAbbruchKriterium.UmschaltenBeiNegativemZuwachs;
            else if (rbAbbruch2.Checked)
                volumeManager.AbbruchKriterium = EnumVolumeAbbruchKriterium.InAngrenzenderHaltung;
            else if (rbAbbruch3.Checked)
                volumeManager.AbbruchKriterium = EnumVolumeAbbruchKriterium.VoreingestelltesOberflaechenniveau;
            else if (rbAbbruch4.Checked)
                volumeManager.AbbruchKriterium = EnumVolumeAbbruchKriterium.GelaendehoeheAusStrukturdatensatz;
            else if (rbAbbruch5.Checked)
            {
                volumeManager.AbbruchKriterium = EnumVolumeAbbruchKriterium.Manuell;
                volumeManager.Abbruchhoehe = Convert.ToDouble(txtAbbruchhoehe.Value);
            }

            if (cbGruppe.SelectedItem is GruppeDO)
                volumeManager.Gruppe = cbGruppe.SelectedItem as GruppeDO;
            else
                volumeManager.Gruppe = null;

            // If Berechnen throws, the binding steps are skipped, so the grids and chart keep
            // their previous contents; the error is logged and shown.
            try
            {
                volumeManager.Berechnen();
            
                // The third argument keeps the grid's existing column layout, so the captions set
                // in the constructor survive rebinding.
                grid.SetDataBinding(volumeManager.Liste, null, true);

                gridStatistik.DataSource = volumeManager.GetStatistikTable();
                gridStatistik.Splits[0].DisplayColumns[0].AutoSize();
                // Right-aligns the second statistics column; both columns are auto-sized after
                // data is assigned.
                gridStatistik.Splits[0].DisplayColumns[1].Style.HorizontalAlignment = AlignHorzEnum.Far;
                gridStatistik.Splits[0].DisplayColumns[1].AutoSize();

                tabControl1.SelectedTab = pageStatistik;
                // The net volume column is only shown when the run used a Trockenwetterdatei.
                grid.Splits[0].DisplayColumns[2].Visible = chkMitTrockenwetter.Checked;

                FormatChart();
            }
            catch (Exception exp)
            {
                Log.Message(exp);
                Cursor = Cursors.Default;
                MessageBox.Show(exp.Message, Evdania.HE_Editor.Core.Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Releases the Volume object when the form closes, whether or not a calculation ran.
        /// </summary>
        private void FrmKanalvolumenAssistent_FormClosing(object sender, FormClosingEventArgs e)
        {
            volumeManager.Close();
        }

        #endregion Berechnung

        #region Ausgabe

        /// <summary>
        /// Turns line feeds inside cell text into spaces so one value cannot split a clipboard row;
        /// carriage returns are left as they are.
        /// </summary>
        private string ToClipboard(string txt)
        {
            return txt.Replace("\n", " ");
        }

        private void btnCopy_Click(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == pageStatistik)
            {
                StringBuilder sb = new StringBuilder();
                DataTable table = gridStatistik.DataSource as DataTable;
                if (table == null)
                    return;

                // Statistics are copied without a header row, with tabs between cells and a line
                // break after the last cell, e.g. two columns give "a\tb" plus a newline.
                foreach (DataRow row in table.Rows)
                {
                    for (int i = 0; i < table.Columns.Count; i++)
                    {
                        if (i == table.Columns.Count - 1)
                            sb.AppendLine($"{ToClipboard(row[i].ToString())}");
                        else
                            sb.Append($"{ToClipboard(row[i].ToString())}\t");
                    }
                }

                Clipboard.SetText(sb.ToString());
            }
            else if (tabControl1.SelectedTab == pageTabelle)
            {
                StringBuilder sb = new StringBuilder();

                // Header and rows follow the current state of the check box, not necessarily the
                // state of the last calculation.
                if (chkMitTrockenwetter.Checked)
                    sb.AppendLine(ToClipboard(grid.Columns[0].Caption) + "\t" + ToClipboard(grid.Columns[1].Caption) + "\t" + ToClipboard(grid.Columns[2].Caption));
                else
                    sb.AppendLine(ToClipboard(grid.Columns[0].Caption) + "\t" + ToClipboard(grid.Columns[1].Caption));

                foreach (VolumeLevel vol in volumeManager.Liste)
                {
                    if (chkMitTrockenwetter.Checked)
                        sb.AppendFormat("{0:#,0.00}\t{1:#,0.000}\t{2:#,0.000}", vol.Wasserstand, vol.Volumen, vol.NettoVolumen);
                    else
                        sb.AppendFormat("{0:#,0.00}\t{1:#,0.000}", vol.Wasserstand, vol.Volumen);

                    sb.AppendLine();
                }

                Clipboard.SetText(sb.ToString());
            }
            else if (tabControl1.SelectedTab == pageChart)
            {
                c1Chart1.SaveImage(c1Chart1.Width, c1Chart1.Height);
            }
        }

        /// <summary>
        /// Builds one (x, y) pair per VolumeLevel. With volume on the X axis, a level of 1.5 with
        /// volume 300 gives (300, 1.5); otherwise the pair is swapped. The netto flag chooses
        /// NettoVolumen instead of Volumen and sets the series name.
        /// </summary>
        private void FillSeries(Series series, bool netto)
        {
            series.Name = netto ? Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenNettoVolumen : Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseVolumen;

            List<KeyValuePair<double, double>> list = [];
            int cnt = 0;
            foreach (VolumeLevel vol in volumeManager.Liste)
            {
                double x;
                double y;
                if (xAchseVolumen)
                {
                    if (netto)
                        x = vol.NettoVolumen;
                    else
                        x = vol.Volumen;
                    y = vol.Wasserstand;
                }
                else
                {
                    if (netto)
                        y = vol.NettoVolumen;
                    else
                        y = vol.Volumen;
                    x = vol.Wasserstand;
                }
                list.Add(new KeyValuePair<double, double>(x, y));
                cnt++;
            }

            // Binds to the Key and Value properties of KeyValuePair, so X comes from Key and Y
            // from Value.
            series.BindingX = "Key";
            series.Binding = "Value";
            series.DataSource = list;
        }

        /// <summary>
        /// Set by FormatChart from rbXVolumen before FillSeries reads it.
        /// </summary>
        bool xAchseVolumen = true;

        /// <summary>
        /// Rebuilds the chart from scratch each time: old series are removed and new ones are bound
        /// to the current Liste.
        /// </summary>
        private void FormatChart()
        {
            xAchseVolumen = rbXVolumen.Checked;

            c1Chart1.Series.Clear();

            Series series = new Series()
            {
                ChartType = ChartType.Scatter
            };
            c1Chart1.Series.Add(series);

            // Both axes start with two decimals; the axis showing volume is then switched to whole
            // numbers.
            c1Chart1.AxisY.Format = "#,0.00";
            c1Chart1.AxisX.Format = "#,0.00";

            if (xAchseVolumen)
            {
                c1Chart1.AxisX.Title = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseVolumen;
                c1Chart1.AxisY.Title = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseWasserstand;
                c1Chart1.AxisX.Format = "#,0";
            }
            else
            {
                c1Chart1.AxisY.Title = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseVolumen;
                c1Chart1.AxisX.Title = Evdania.HE_Editor.Core.Properties.Resources.KanalvolumenAchseWasserstand;
                c1Chart1.AxisY.Format = "#,0";
            }

            FillSeries(series, false);
            // A second scatter series for the net volume is added only when the Trockenwetter
            // option is checked.
            if (chkMitTrockenwetter.Checked)
            {
                Series seriesNetto = new Series()
                {
                    ChartType = ChartType.Scatter
                };
                c1Chart1.Series.Add(seriesNetto);

                FillSeries(seriesNetto, true);
            }
        }


        /// <summary>
        /// The manual height is only editable while the manual criterion is selected.
        /// </summary>
        private void rbAbbruch5_CheckedChanged(object sender, EventArgs e)
        {
            txtAbbruchhoehe.Enabled = rbAbbruch5.Checked;
        }

        /// <summary>
        /// Enables the file path box and browse button together with the Trockenwetter option.
        /// </summary>
        private void chkMitTrockenwetter_CheckedChanged(object sender, EventArgs e)
        {
            txtTrockenwetterdatei.Enabled = chkMitTrockenwetter.Checked;
            btnTrockenwetterdatei.Enabled = chkMitTrockenwetter.Checked;
        }

        /// <summary>
        /// The dialog opens with the current path preselected; cancelling leaves the text
        /// unchanged.
        /// </summary>
        private void btnTrockenwetterdatei_Click(object sender, EventArgs e)
        {
            openFileDialog1.FileName = txtTrockenwetterdatei.Text;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtTrockenwetterdatei.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Wired to both axis radio buttons, so one switch raises two events, one unchecking and
        /// one checking. Both redraws read rbXVolumen and give the same chart.
        /// </summary>
        private void rbXVolumen_CheckedChanged(object sender, EventArgs e)
        {
            FormatChart();
        }


        #endregion Ausgabe
    }
}
