// Missing from the first commit: a pipe's curve (the editor manager's ShowKennlinie and UCKanteProfil's
// curve button), written from its callers: 064's ExtranSimulationManager.GetRohrKennlinie for the pipe
// with its current values, flow and velocity over the water level listed in a table.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor.Core
{
    public class FrmKennlinie : Form
    {
        private const int Schritte = 20;

        private readonly DataGridView grid;

        public FrmKennlinie(RohrDO rohr)
        {
            Text = rohr?.Name;
            Width = 480;
            Height = 520;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            grid.Columns.Add("Hoehe", "Wasserstand [m]");
            grid.Columns.Add("Durchfluss", "Durchfluss [m³/s]");
            grid.Columns.Add("Geschwindigkeit", "Geschwindigkeit [m/s]");
            Controls.Add(grid);

            if (rohr?.SchachtObenRef == null || rohr.SchachtUntenRef == null)
            {
                MessageBox.Show(Properties.Resources.KennlinieSchaechteFehlen);
                return;
            }
            try
            {
                var hoehe = new List<double>();
                for (int i = 1; i <= Schritte; i++)
                {
                    hoehe.Add(rohr.Profilhoehe * i / Schritte);
                }
                var q = new List<double>();
                var v = new List<double>();
                new ExtranSimulationManager().GetRohrKennlinie(rohr, hoehe, q, v);
                for (int i = 0; i < hoehe.Count; i++)
                {
                    grid.Rows.Add(hoehe[i].ToString("F3"), q[i].ToString("F4"), v[i].ToString("F3"));
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Properties.Resources.KennlinieNichtMoeglich);
            }
        }
    }
}
