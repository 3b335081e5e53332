/*
 * Shows a storage structure's height table in a grid, with two scatter charts plotting height
 * against surface and height against volume, two labels for ground and bottom height, and copy and
 * paste buttons. Clipboard change notifications and grid rebuilds both call one method that
 * enables or disables the two buttons. Copy writes a tab-separated header plus a height and
 * surface line per grid row. Paste reads such text back and replaces the current entity's table.
 * InitHoehenLable fills the labels and can also overwrite the entity's full-fill height and
 * volume.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Evdania.Gui.Controls.C1Extensions;
using Evdania.HE_Editor.Core.Properties;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core;

public partial class UCSpeicherVolumenTabelle : EvdaniaControlContainer
{
    #region fields

    private ClipboardNotification m_clipboardNotification;
    /// <summary>
    /// Focus target that takes focus away from the grid when editing is refused; it only works
    /// because the constructor adds it to Controls.
    /// </summary>
    private readonly Label lblDummy = new();

    #endregion

    #region constructors
        
    public UCSpeicherVolumenTabelle()
    {
        InitializeComponent();

        Controls.Add(lblDummy);

        m_clipboardNotification = new();
        // Rechecks the buttons whenever the system clipboard content changes.
        m_clipboardNotification.ClipboardUpdate += ClipboardNotificationOnClipboardUpdate;

        // Rechecks the buttons after the grid rebuilds its table, since the row count decides
        // whether Copy is enabled.
        speicherschachthoehenGrid1.TableRebuild += SpeichschachtGridRebuild;
    }

    void SpeichschachtGridRebuild(object? handelr, EventArgs e)
    {
        UpdateClipboardButtonsEnabledState();
    }

    private void ClipboardNotificationOnClipboardUpdate(object? sender, EventArgs eventArgs)
    {
        UpdateClipboardButtonsEnabledState();
    }

    private void UpdateClipboardButtonsEnabledState()
    {
        // Copy needs at least one row. Paste needs grid data and clipboard text that begins with
        // the same header that CopyToClipboard writes.
        cmdCopy.Enabled = speicherschachthoehenGrid1.Daten != null && speicherschachthoehenGrid1.Daten.Rows.Count > 0;
        var clipboardText = Clipboard.GetText(TextDataFormat.Text);
        cmdPaste.Enabled = speicherschachthoehenGrid1.Daten != null && clipboardText.StartsWith(GetHeader());
    }

    #endregion

    #region methods

    public void ResetGridValues()
    {
        speicherschachthoehenGrid1.ResetGridValues();
    }

    public void InitCharts()
    {
        // Both charts share the height column as X. The bindings are column names taken from
        // resources, so the grid table's columns must carry exactly these names.
        InitChart(c1ChartHoeheFlaeche, speicherschachthoehenGrid1.Daten, Resources.SpeicherschachthoehenGridHoehe, Resources.SpeicherschachthoehenGridOberflaeche);
        InitChart(c1ChartHoeheVolumen, speicherschachthoehenGrid1.Daten, Resources.SpeicherschachthoehenGridHoehe, Resources.SpeicherschachthoehenGridVolumen);
    }

    private void InitChart(C1.Win.Chart.FlexChart chart, DataTable dataTable, string spalteX, string spalteY)
    {
        chart.SetEvdaniaStandardChartOptions(true, true);
        chart.BindingX = spalteX;
        chart.Binding = spalteY;
        chart.AxisX.Title = spalteX;
        chart.AxisY.Title = spalteY;
        chart.DataSource = dataTable;
    }

    private string GetHeader()
    {
        // The two resource texts joined by a tab. Copy writes this as the first line, and paste
        // and the paste-button check both require it.
        return Resources.Hoehe + "\t" + Resources.Oberflaeche;
    }

    public void InitHoehenLable()
    {
        lblGelaendehoehe.Text = "";
        lblSohlhoehe.Text = "";

        // With no entity, both labels stay empty and nothing else is changed.
        if (CurrentEntity == null)
        {
            return;
        }

        var ereigniswerk = (SpeicherbauwerkDO)CurrentEntity;

        // double.MaxValue marks a height that is not set, so its label stays empty.
        if (ereigniswerk.Gelaendehoehe != double.MaxValue)
        {
            lblGelaendehoehe.Text =
                ereigniswerk.GetDisplayName(nameof(ereigniswerk.Gelaendehoehe)) + ": " +
                ereigniswerk.Gelaendehoehe.ToString("#,0.000") + " " +
                BaseEntity.GetUnit<SchachtDO>(nameof(ereigniswerk.Gelaendehoehe));
        }

        if (ereigniswerk.Sohlhoehe != double.MaxValue)
        {
            lblSohlhoehe.Text =
                ereigniswerk.GetDisplayName(nameof(ereigniswerk.Sohlhoehe)) + ": " +
                ereigniswerk.Sohlhoehe.ToString("#,0.000") + " " +
                BaseEntity.GetUnit<SchachtDO>(nameof(ereigniswerk.Sohlhoehe));
        }

        ExtranSimulationManager manager = new();

        // Unless the entity is a storage shaft or an infiltration element whose type is Schacht,
        // the full-fill height is forced to the ground height.
        if (CurrentEntity is not SpeicherschachtDO spsch || spsch.Typ != ESpeicherschacht.Schacht)
        {
            if (CurrentEntity is not VersickerungselementDO versickerungselement || versickerungselement.Typ != Evdania.Extran.Simulation.EVersickerungselement.Schacht)
            {
                ereigniswerk.HoeheVollfuellung = ereigniswerk.Gelaendehoehe;
            }
        }
        if (ereigniswerk.HoeheVollfuellung != double.MaxValue && ereigniswerk.Sohlhoehe != double.MaxValue)
        {
            // The volume is computed from the fill depth. For example, a full-fill height of 102.5
            // and a bottom height of 100.0 give a depth of 2.5.
            ereigniswerk.VolumenVollfuellung = manager.SpeicherschachtGetVolume(ereigniswerk, ereigniswerk.HoeheVollfuellung - ereigniswerk.Sohlhoehe);
        }
    }

    public void SetVolume(double volume)
    {
        speicherschachthoehenGrid1.SetVolume(volume);
    }

    #endregion

    #region properties

    /// <summary>
    /// Write-only; shows or hides both charts together.
    /// </summary>
    public bool ChartsVisible
    {
        set
        {
            c1ChartHoeheFlaeche.Visible = value;
            c1ChartHoeheVolumen.Visible = value;
        }
    }

    #endregion

    private void speicherschachthoehenGrid1_Enter(object sender, EventArgs e)
    {
        if (CurrentEntity is not SpeicherbauwerkDO ereigniswerk)
        {
            return;
        }

        // Editing needs both stored heights and a bottom below the ground. Otherwise a message is
        // shown and focus moves to the dummy label, so the grid cannot be edited.
        if (ereigniswerk.Sohlhoehe0 == null || ereigniswerk.Gelaendehoehe0 == null)
        {
            MessageBox.Show(Resources.EditBenoetigtSohlUndGelaendehoehe);
            ActiveControl = lblDummy;
        }
        else if (ereigniswerk.Sohlhoehe >= ereigniswerk.Gelaendehoehe)
        {
            MessageBox.Show(this, Resources.EditNotMoegl);
            ActiveControl = lblDummy;
        }
    }

    public bool TableVisible
    {
        set => speicherschachthoehenGrid1.Visible = value;
    }

    private void cmdCopy_Click(object sender, EventArgs e)
    {
        CopyToClipboard();
    }

    private void CopyToClipboard()
    {
        StringBuilder strb = new();
        strb.AppendLine(GetHeader());

        // Takes columns 1 and 3 of each row, formatted with the grid's own number formats.
        foreach (DataRow row in speicherschachthoehenGrid1.Daten.Rows)
        {
            var hoehe = ((double)row[1]).ToString(speicherschachthoehenGrid1.Columns[1].NumberFormat);
            var obeflaeche = ((double)row[3]).ToString(speicherschachthoehenGrid1.Columns[3].NumberFormat);

            strb.AppendLine($"{hoehe}\t{obeflaeche}");
            // The clipboard is rewritten after each row with the text so far, so after the last
            // row it holds the header and every row. With no rows it is never set.
            Clipboard.SetText(strb.ToString());
        }
    }

    private void cmdPaste_Click(object sender, EventArgs e)
    {
        PasteFromClipboard();
    }

    private void PasteFromClipboard()
    {
        var clipboardTexts = Gui.Forms.HelperClass.PrepareClipboardText();
        if (clipboardTexts.Length == 0)
        {
            return;
        }

        try
        {
            var speicher = CurrentEntity as SpeicherbauwerkDO;
          
            var werte = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
            // Text without the header is ignored, and the table stays unchanged.
            if (clipboardTexts[0].StartsWith(GetHeader()))
            {
                for (var i = 1; i < clipboardTexts.Length; i++)
                {
                    if (clipboardTexts[i].Length > 0)
                    {
                        var values = clipboardTexts[i].Split('\t');

                        // Any non-empty line that does not have exactly two tab-separated fields
                        // stops the whole paste before anything is assigned.
                        if (values.Length != 2)
                        {
                            return;
                        }

                        var x = values[0];
                        var y = values[1];

                        // Parsing uses the current culture. A line whose fields do not parse is
                        // skipped without notice.
                        if (double.TryParse(x.ToString(), out var hoehe) &&
                            double.TryParse(y.ToString(), out var OF))
                        {
                            werte.Add(new EvdaniaKeyValuePair<double, double>(hoehe, OF));
                        }
                    }
                }

                // Replaces the entity's whole table with the parsed pairs, then has the grid
                // refresh from it.
                speicher.Tabelle = werte;
                speicherschachthoehenGrid1.AfterUpdate();
            }
        }
        catch (Exception) 
        {
            throw;
        }
    }
}
