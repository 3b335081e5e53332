/*
 * Collects the settings for a paved-share intersection. These are the source of the catchment
 * areas (a layer or the user's own pick), the checked standard layers that exist in the drawing,
 * and the paved and unpaved runoff parameters. Standard layer names are built once, then filtered
 * against the drawing into the checked list, which is rebuilt after new layers are created.
 * Picking areas updates the status label and the OK button. The caller reads the public properties
 * after the dialog closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Evdania.Acad.Std;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips;

public partial class FrmLayerBefestigungsgrad : Form
{
    public enum HaltungsflaechenVerschneidungHerkunft
    {
        Layer,
        Auswahl
    }

    private string[] _defaultLayers;
    private readonly GipsProject _projekt;

    private string _defaultLayerNamePrefix = "GIPS_F_BEFGRAD_{0}";

    /// <summary>
    ///     Constructor
    /// </summary>
    /// <param name="projekt"></param>
    public FrmLayerBefestigungsgrad(GipsProject projekt)
    {
        _projekt = projekt;
        InitializeComponent();
        // Must run before FillList, which loops over _defaultLayers.
        InitDefaultLayerNames();
        FillList();
        ucVerschneidungAbflussparameterAuswahl1.Initialize(projekt);
    }

    /// <summary>
    ///     The selected layer
    /// </summary>
    public string SelectedHFLayer => layerComboBox1.SelectedItem.ToString();

    /// <summary>
    ///     The picked Einzugsgebiete
    /// </summary>
    public List<GipsEinzugsflaecheDO> EinzugsflaechePick { get; private set; }

    /// <summary>
    ///     List of layer names
    /// </summary>
    public List<string> Layers => checkedListBox1.CheckedItems.Cast<string>().ToList();

    /// <summary>
    ///     Befestigter Anteil
    /// </summary>
    public AbflussParameterDO BefestigterParameter => ucVerschneidungAbflussparameterAuswahl1.ParameterBefestigt;

    /// <summary>
    ///     Unbefestigter Anteil
    /// </summary>
    public AbflussParameterDO UnbefestigterParameter => ucVerschneidungAbflussparameterAuswahl1.ParameterUnbefestigt;

    /// <summary>
    ///     The herkunft der HF-Objekte
    /// </summary>
    public HaltungsflaechenVerschneidungHerkunft HFFromLayer
    {
        // The checked radio button's Tag ("Layer" or "Auswahl") matches an enum member name. First
        // throws if no button in the group is checked. A failed parse leaves the default value,
        // Layer.
        get
        {
            var checkedFrm = grpInputOrigin.Controls.OfType<RadioButton>()
                .First(rb => rb.Checked);
            var enumText = checkedFrm.Tag as string;
            Enum.TryParse(enumText, out HaltungsflaechenVerschneidungHerkunft result);
            return result;
        }
    }

    private void InitDefaultLayerNames()
    {
        // Holds 101 names, one per percentage from 0 to 100. For example, i = 5 becomes
        // "GIPS_F_BEFGRAD_005".
        _defaultLayers = new string[101];
        for (var i = 0; i <= 100; i++)
        {
            _defaultLayers[i] = string.Format(_defaultLayerNamePrefix, i.ToString("000"));
        }
    }

    private void btnInitDefaultLayer_Click(object sender, EventArgs e)
    {
        // The active document stays locked while its layer table is changed.
        using (Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.LockDocument())
        {
            // The step comes from numericUpDown1, whose minimum of 1 keeps the loop advancing. The
            // default step of 10 creates 000, 010, …, 100 (11 layers). A step of 30 creates 000,
            // 030, 060 and 090.
            for (var i = 0; i <= 100;
                 i += (int)numericUpDown1.Value)
            {
                // Hue and saturation are fixed, and the value rises with the percentage: 0.0 for
                // layer 000 and 1.0 for layer 100.
                LayerManager.CreateLayerIfNotExists(string.Format(_defaultLayerNamePrefix, i.ToString("000"))
                    , HelperClass.ColorFromHSV(219, 0.91, i / 100.0));
            }
        }

        // Reloads the list so the new layers show up, along with any standard layers that already
        // existed at other steps.
        FillList();

        MessageBox.Show(Resources.FrmLayerBefestigungsgradStandardlayerWurdenErzeugt);
    }

    private void FillList()
    {
        // Clearing first keeps repeated calls from adding duplicate entries. Every standard layer
        // found in the drawing is added already checked.
        checkedListBox1.Items.Clear();
        foreach (var layerName in _defaultLayers)
        {
            if (LayerManager.DoesLayerExistInDrawing(layerName))
            {
                checkedListBox1.Items.Add(layerName, CheckState.Checked);
            }
        }
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void btnSelectAll_Click(object sender, EventArgs e)
    {
        for (var i = 0; i < checkedListBox1.Items.Count; i++)
        {
            checkedListBox1.SetItemCheckState(i, CheckState.Checked);
        }
    }

    private void btnSelectNone_Click(object sender, EventArgs e)
    {
        for (var i = 0; i < checkedListBox1.Items.Count; i++)
        {
            checkedListBox1.SetItemCheckState(i, CheckState.Unchecked);
        }
    }

    private void btnInvSelection_Click(object sender, EventArgs e)
    {
        for (var i = 0; i < checkedListBox1.Items.Count; i++)
        {
            checkedListBox1.SetItemCheckState(i,
                checkedListBox1.GetItemCheckState(i) == CheckState.Checked
                    ? CheckState.Unchecked
                    : CheckState.Checked);
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void rbSelection_CheckedChanged(object sender, EventArgs e)
    {
        // This handler also fires when rbSelection becomes unchecked, so that case does nothing.
        if (!rbSelection.Checked) return;
        layerComboBox1.Enabled = false;
        // If a pick already exists, only discarding is offered. Otherwise only picking is offered.
        if (EinzugsflaechePick != null)
        {
            btnDiscardPickset.Enabled = true;
            btnPickPolylines.Enabled = false;
        }
        else
        {
            btnDiscardPickset.Enabled = false;
            btnPickPolylines.Enabled = true;
        }
        lblAuswahl.Enabled = true;
        lblAuswahlStatic.Enabled = true;
        // OK stays disabled until a pick has been made.
        if (EinzugsflaechePick == null) btnOK.Enabled = false;
    }

    private void btnPickPolylines_Click(object sender, EventArgs e)
    {
        // The pick filter keeps only objects whose IsHaltungsflaeche is true.
        var selection = new Selection(_projekt.Netz);
        EinzugsflaechePick = selection.GetObjectsByUser<GipsEinzugsflaecheDO>(false
            , Resources.HaltungsflaecheAuswaehlen, ent => ent.IsHaltungsflaeche);
        // An empty pick replaces EinzugsflaechePick by the empty list, resets the label and
        // disables the OK button.
        SetAuswahlLabel(EinzugsflaechePick.Count > 0);
        btnOK.Enabled = EinzugsflaechePick.Count > 0;
    }

    private void SetAuswahlLabel(bool good)
    {
        if (good)
        {
            lblAuswahl.ForeColor = Color.Green;
            // The count is placed in front of the resource text, so 3 picked areas show as "3 "
            // followed by that text.
            lblAuswahl.Text = string.Format("{0} " + Resources.HaltungsflaechenAusgewaehlt, EinzugsflaechePick.Count);
        }
        else
        {
            lblAuswahl.ForeColor = Color.Red;
            lblAuswahl.Text = Resources.KeinePunkt;
        }
    }
}
