using System.IO;
using System.Windows.Forms;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// Copies a layer of the drawing (GipsManager.ShowGipsLayerKopie: "Layer kopieren nach neuem Layer"); no part held
    /// it. Written from its caller and its texts over 102's LayerManager: the layer's objects copied onto a new layer
    /// with the source layer's properties (CopyLayer), or saved as a drawing file (DumpLayerToDWG; an existing file is
    /// replaced only when the user agrees).
    /// </summary>
    public class FrmLayerKopie : Form
    {
        private readonly ComboBox cmbSource;
        private readonly TextBox tbTarget;

        public FrmLayerKopie()
        {
            var copy = new Button();
            copy.Click += OnCopy;
            var table = FormRows.Init(this, "Layer kopieren", copy, new Button());
            copy.Text = "Kopieren";
            ((Button)CancelButton).Text = "Schließen";
            cmbSource = FormRows.LayerCombo(table, "Layer", null);
            tbTarget = FormRows.Row(table, "Neuer Layer", new TextBox());
            var save = FormRows.Row(table, null, new Button { Text = Resources.FrmLayerKopie_LayerAlsZeichnungSpeichernCaption, AutoSize = true });
            save.Click += OnSave;
        }

        private void OnCopy(object sender, System.EventArgs e)
        {
            var source = cmbSource.SelectedItem as string;
            var target = tbTarget.Text.Trim();
            if (string.IsNullOrEmpty(source) || string.IsNullOrEmpty(target) || target == source)
                return;
            LayerManager.CopyLayer(source, target);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void OnSave(object sender, System.EventArgs e)
        {
            var source = cmbSource.SelectedItem as string;
            if (string.IsNullOrEmpty(source))
                return;
            using (var dlg = new SaveFileDialog { Title = Resources.FrmLayerKopie_LayerAlsZeichnungSpeichernCaption, Filter = "DWG|*.dwg", FileName = source + ".dwg", OverwritePrompt = false })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                if (File.Exists(dlg.FileName))
                {
                    if (MessageBox.Show(string.Format(Resources.FrmLayerKopie_ZeichnungUeberschreibenFrage, dlg.FileName), "GIPS", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        return;
                    File.Delete(dlg.FileName);
                }
                LayerManager.DumpLayerToDWG(source, dlg.FileName);
            }
        }
    }
}
