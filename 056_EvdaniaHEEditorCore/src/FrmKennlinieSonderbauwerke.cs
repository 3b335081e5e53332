// Missing from the first commit: the characteristic curve of a special structure (the editor manager's
// ShowSonderbauwerkKennlinie), written from its caller: 064's KennlinieSonderbauwerke computed for the
// edge, its flow over the head difference between lower and upper manhole listed in a table.
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;

namespace Evdania.HE_Editor.Core
{
    public class FrmKennlinieSonderbauwerke : Form
    {
        private readonly DataGridView grid;

        public FrmKennlinieSonderbauwerke(KanteDO kante)
        {
            Text = kante?.Name;
            Width = 420;
            Height = 520;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            grid.Columns.Add("Hoehe", "Wasserspiegeldifferenz unten - oben [m]");
            grid.Columns.Add("Durchfluss", "Durchfluss [m³/s]");
            Controls.Add(grid);

            if (kante?.SchachtObenRef == null || kante.SchachtUntenRef == null)
            {
                MessageBox.Show(Properties.Resources.KennlinieSchaechteFehlen);
                return;
            }
            try
            {
                var kennlinie = new KennlinieSonderbauwerke(kante);
                kennlinie.Berechnen();
                kennlinie.WasserstandHead(out double[] hoehe, out double[] durchfluss);
                for (int i = 0; i < hoehe.Length; i++)
                {
                    grid.Rows.Add(hoehe[i].ToString("F3"), durchfluss[i].ToString("F4"));
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(Properties.Resources.KennlinieNichtMoeglich);
            }
        }

        /// <summary>The rows shown (head difference, flow), for the callers that read the table.</summary>
        internal DataGridView Tabelle => grid;
    }
}
