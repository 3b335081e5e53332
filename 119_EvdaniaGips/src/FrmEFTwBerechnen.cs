using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Gips.Interface;

namespace Evdania.Gips
{
    /// <summary>
    /// The options of the dry-weather flow of catchment areas (GipsManager.TwEFBerechnenDialog, for CmdTwEFBerechnen,
    /// run when the window closes with OK); no part held it. Written from its caller and its text: the layer of the
    /// areas and, when active, the group the results go to (one must then be chosen).
    /// </summary>
    public class FrmEFTwBerechnen : Form
    {
        private readonly ComboBox cmbLayer;
        private readonly CheckBox chkGruppe;
        private readonly ComboBox cmbGruppen;

        public FrmEFTwBerechnen(GipsProject projekt)
        {
            var ok = new Button();
            ok.Click += OnOk;
            var table = FormRows.Init(this, "Trockenwetterabfluss der Einzugsflächen berechnen", ok, new Button());
            cmbLayer = FormRows.LayerCombo(table, "Layer", EinzugsflaechenManager.GetStandardLayer(EGipsEinzugsflaechenTyp.TwEF));
            chkGruppe = FormRows.Row(table, null, new CheckBox { Text = "Gruppe", AutoSize = true });
            cmbGruppen = FormRows.Row(table, "Gruppe", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name", Enabled = false });
            foreach (var gruppe in projekt.Daten.GetList<GruppeDO>())
                cmbGruppen.Items.Add(gruppe);
            chkGruppe.CheckedChanged += (s, e) => cmbGruppen.Enabled = chkGruppe.Checked;
        }

        public string ForLayer => cmbLayer.SelectedItem as string;

        public bool GruppeAktiv => chkGruppe.Checked;

        public GruppeDO ForGruppe => cmbGruppen.SelectedItem as GruppeDO;

        private void OnOk(object sender, System.EventArgs e)
        {
            if (GruppeAktiv && ForGruppe == null)
            {
                MessageBox.Show(Resources.FrmEFTwBerechnen_GruppeMussAusgewaehltSein);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
