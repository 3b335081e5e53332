using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Export der Zuflusswellen in eine Wellendatei.
    /// </summary>
    public class FrmExportWelle : Form
    {
        internal readonly TextBox txtDateiname;

        public FrmExportWelle()
        {
            const string titel = "Export Welle";
            var aufbau = new DialogAufbau(this, titel);
            txtDateiname = aufbau.Datei("Wellendatei:", () => new SaveFileDialog { Filter = "Wellendatei (*.dat)|*.dat|Alle Dateien (*.*)|*.*" });
            aufbau.Knoepfe(() => DialogAufbau.DateinameGegeben(txtDateiname, titel));
        }
    }
}
