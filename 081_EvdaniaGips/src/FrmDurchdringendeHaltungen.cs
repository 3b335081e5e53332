/*
 * Dialog that collects a scale factor, an offset amount, a colour and a selection flag. OK and
 * Cancel set DialogResult and close the form. The caller then reads the public properties, which
 * read the controls directly at that moment.
 */
#nullable disable
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Gips;

[SuppressMessage("ReSharper", "InconsistentNaming")]
public partial class FrmDurchdringendeHaltungen : Form
{
    private const int COLORIDXDEFAULT = 6;
    private GipsProject _projekt;

    public double SkalierungsFaktor
    {
        get
        {
            try
            {
                // Parsed with the current culture; empty or malformed text returns 1.0 instead of
                // throwing.
                return double.Parse(mtbScaleFactor.Text);
            }
            catch (Exception)
            {
                return 1.0;
            }
        }
    }

    public double RohrdurchmesserOffset
    {
        get
        {
            try
            {
                return double.Parse(mtbBetrag.Text);
            }
            catch (Exception)
            {
                // Uses the same fallback of 1.0 as the scale factor, so unparsable input gives an
                // offset of 1, not 0.
                return 1.0;
            }
        }
    }

    public Color AusgewaehlteFarbe => ctrlColorPicker21.Color;

    public bool ShouldSelect => chkSelectHaltungen.Checked; 

    public FrmDurchdringendeHaltungen(GipsProject projekt)
    {
        _projekt = projekt;
        InitializeComponent();
        // Must come after InitializeComponent, because the picker is only created there.
        ctrlColorPicker21.ColorIndex = COLORIDXDEFAULT;
    }

    private void FrmDurchdringendeHaltungen_Load(object sender, EventArgs e)
    {

    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsSichDurchDringendeHaltungenSuchen);
    }

    private void btnCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.OK;
        Close();
    }
}
