/*
 * Dialog that collects the inputs for a KOSIM export: an output file chosen through a save dialog,
 * an existing result database chosen and checked through an open dialog, a KOSIM version, and
 * whether load categories are exported. The caller reads the public properties after the dialog
 * returns OK. Most of them read straight from the controls, but VersionKosim is kept in step by
 * the combo box's selection event.
 */
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Kosim.Export.Properties;
using System;
using System.Windows.Forms;

namespace Evdania.Kosim.Export;

public partial class FrmExportKOSIMkdtx : Form
{
    public FrmExportKOSIMkdtx(Form? frmParent = null)
    {
        InitializeComponent();
    }

    public string FileNameKdtx
    {
        get => txtKstxDatei.Text;
        private set => txtKstxDatei.Text = value;
    }

    public string FileNameIdbr
    {
        get => txtErgebnisdatei.Text;
        private set => txtErgebnisdatei.Text = value;
    }

    public EKosimVersion VersionKosim { get; private set; }

    public bool ExportBelastungskategorien => chkExportBelastngskateg.Checked;

    private void frmExportKOSIMkstx_Load(object sender, EventArgs e)
    {
        Init();
    }

    /// <summary>
    /// Fills the version list with every EKosimVersion value and preselects the last one, so the
    /// last enum member becomes the default. The count check keeps an empty enum from setting index
    /// -1.
    /// </summary>
    private void Init()
    {
        int count = Enum.GetValues(typeof(EKosimVersion)).Length;

        cmbKosimVersion.DataSource = Enum.GetValues(typeof(EKosimVersion));

        if (count > 0)
            cmbKosimVersion.SelectedIndex = count - 1;
    }

    private void cmdOk_Click(object sender, EventArgs e)
    {
        // The dialog only closes when both paths contain non-whitespace text; otherwise a message
        // is shown and the dialog stays open.
        if (string.IsNullOrEmpty(txtKstxDatei.Text.Trim()) ||
            string.IsNullOrEmpty(txtErgebnisdatei.Text.Trim()))
        {
            MessageBox.Show(Resources.DateiAngabeBenoetigt);
            return;
        }

        DialogResult = DialogResult.OK;
        Close();
    }

    private void cmdSelectFile_Click(object sender, EventArgs e)
    {
        using (SaveFileDialog sfd = new())
        {
            sfd.Filter = Resources.DateiFilterKdtx;
            sfd.FilterIndex = 0;
            sfd.RestoreDirectory = true;

            if (sfd.ShowDialog(this) == DialogResult.OK)
                FileNameKdtx = sfd.FileName;
        }
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
        DialogResult = DialogResult.Cancel;
    }

    private void cmbKosimVersion_SelectedValueChanged(object sender, EventArgs e)
    {
        // Text that does not parse leaves selectedKosimVersion at the enum's default value, and
        // that value is then stored.
        _ = Enum.TryParse<EKosimVersion>(cmbKosimVersion.Text, out var selectedKosimVersion);

        if (VersionKosim != selectedKosimVersion)
            VersionKosim = selectedKosimVersion;
    }

    private void cmdSelectIdbr_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog ofd = new())
        {
            ofd.Filter = EvdaniaInfo.ResultDatabaseFilter;
            ofd.FilterIndex = 0;
            ofd.Multiselect = false;
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                FileNameIdbr = ofd.FileName;

                ExtranErgebnisDatei ergebnisDatei = new(FileNameIdbr);
                // A file that fails CheckFile is cleared from the text box, so OK keeps refusing
                // to close until a file that passes the check is picked.
                if (!ergebnisDatei.CheckFile())
                    FileNameIdbr = string.Empty;
            }
        }
    }

    private void cmdHelp_Click(object sender, EventArgs e)
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.ExportKosim7Kdtx);
    }
}
