using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core.LangzeitControls
{
    /// <summary>
    /// The additional overflow loads of a long-term parameter set (ZusEntlastungsfrachtDO: per structure and substance a
    /// load, which the long-term balance adds to the structure's cumulated loads). No part held this dialog; written from
    /// its caller (UCLzParamEAuswahlSerie2's "Zusätzliche Entlastungsfracht") and the data object: the set's loads are
    /// listed and edited in place, "Neu" adds one to the set, "Löschen" deletes the selected.
    /// </summary>
    public class FrmLzZusEntlastungsfracht : Form
    {
        private readonly LangzeitParametersatzDO parametersatz;
        private readonly BindingSource quelle = new BindingSource();

        public FrmLzZusEntlastungsfracht(LangzeitParametersatzDO parametersatz)
        {
            this.parametersatz = parametersatz;
            Text = "Zusätzliche Entlastungsfracht";
            ClientSize = new Size(560, 360);
            StartPosition = FormStartPosition.CenterParent;
            var grid = new DataGridView { Name = "gridFrachten", Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, DataSource = quelle };
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Bauwerk", HeaderText = "Bauwerk", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Stoffgroesse", HeaderText = "Stoffgröße", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Entlastungsfracht", HeaderText = "Entlastungsfracht [kg]", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            var unten = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            var btnSchliessen = new Button { Name = "btnSchliessen", Text = "Schließen", AutoSize = true, DialogResult = DialogResult.OK };
            var btnLoeschen = new Button { Name = "btnLoeschen", Text = "Löschen", AutoSize = true };
            var btnNeu = new Button { Name = "btnNeu", Text = "Neu", AutoSize = true };
            btnNeu.Click += (s, e) => Neu();
            btnLoeschen.Click += (s, e) => Loeschen();
            unten.Controls.AddRange(new Control[] { btnSchliessen, btnLoeschen, btnNeu });
            Controls.Add(grid);
            Controls.Add(unten);
            CancelButton = btnSchliessen;
            Fuellen();
        }

        private void Fuellen()
        {
            quelle.DataSource = parametersatz?.EvdaniaSystem == null ? new ZusEntlastungsfrachtDO[0]
                : parametersatz.EvdaniaSystem.GetList<ZusEntlastungsfrachtDO>().Where(fracht => fracht.LangzeitParametersatzRef == parametersatz).ToList();
        }

        private void Neu()
        {
            if (parametersatz?.EvdaniaSystem == null)
            {
                return;
            }
            var fracht = parametersatz.EvdaniaSystem.CreateEntity<ZusEntlastungsfrachtDO>();
            fracht.LangzeitParametersatzRef = parametersatz;
            Fuellen();
        }

        private void Loeschen()
        {
            if (quelle.Current is ZusEntlastungsfrachtDO fracht)
            {
                parametersatz.EvdaniaSystem.Delete(fracht);
                Fuellen();
            }
        }
    }
}
