using System.IO;
using System.Windows.Forms;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// The hand choice of an old project's files (GipsManager's old project takeover with Ctrl held): the old database,
    /// its drawing and the target model database; no part held it. Written from its caller: three paths, each with a
    /// file dialog; OK only when the old database and the drawing exist and a model database is named.
    /// </summary>
    public class FrmAltprojektUebernahme : Form
    {
        private readonly TextBox tbMdb, tbDwg, tbModell;

        public FrmAltprojektUebernahme()
        {
            var ok = new Button();
            ok.Click += (s, e) =>
            {
                if (!File.Exists(MdbFilePath) || !File.Exists(DwgFilePath) || string.IsNullOrWhiteSpace(ModellDatabaseFilePath))
                    return;
                DialogResult = DialogResult.OK;
                Close();
            };
            var table = FormRows.Init(this, Resources.GipsAltprojektUebernehmen, ok, new Button());
            tbMdb = PathRow(table, "Altprojekt-Datenbank", "MDB|*.mdb", false);
            tbDwg = PathRow(table, "Zeichnung", "DWG|*.dwg", false);
            tbModell = PathRow(table, "Modelldatenbank", "IDBF|*.idbf|*.*|*.*", true);
        }

        public string MdbFilePath => tbMdb.Text.Trim();

        public string DwgFilePath => tbDwg.Text.Trim();

        public string ModellDatabaseFilePath => tbModell.Text.Trim();

        private static TextBox PathRow(TableLayoutPanel table, string label, string filter, bool save)
        {
            var textBox = FormRows.Row(table, label, new TextBox { Width = 320 });
            var browse = FormRows.Row(table, null, new Button { Text = "…", AutoSize = true });
            browse.Click += (s, e) =>
            {
                using (FileDialog dlg = save ? new SaveFileDialog() : new OpenFileDialog())
                {
                    dlg.Filter = filter;
                    dlg.FileName = textBox.Text;
                    if (dlg.ShowDialog() == DialogResult.OK)
                        textBox.Text = dlg.FileName;
                }
            };
            return textBox;
        }
    }
}
