// Missing from the first commit: the window of a rain raster cell (the editor manager's
// ShowRasterzellenDialog: the cell picked in the map), written from its caller: the cell's rain series,
// which the raster builds from its repository (RegenrasterDO.CreateRegenreihe), listed by time.
using System;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    public class FrmRasterzellenAuswahl : Form
    {
        private readonly DataGridView grid;

        public FrmRasterzellenAuswahl()
        {
            Width = 360;
            Height = 480;
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            grid.Columns.Add("Zeitpunkt", "Zeitpunkt");
            grid.Columns.Add("Regenhoehe", "Regenhöhe [mm]");
            Controls.Add(grid);
        }

        /// <summary>The cell (row, column) as the raster counts them.</summary>
        public (int indexY, int indexX) CellIndices { get; set; }

        public RegenrasterDO Raster { get; set; }

        /// <summary>The rain series of the cell, once shown.</summary>
        public RegenreiheDO Regenreihe { get; private set; }

        /// <summary>Reads the cell's rain series from the raster and lists it.</summary>
        public void ShowGanglinie()
        {
            grid.Rows.Clear();
            Regenreihe = Raster?.CreateRegenreihe(CellIndices.indexY, CellIndices.indexX);
            Text = Regenreihe?.Name ?? string.Format("Z{0}_S{1}", CellIndices.indexY, CellIndices.indexX);
            if (Regenreihe?.Datenreihe == null)
            {
                return;
            }
            foreach (var wert in Regenreihe.Datenreihe)
            {
                grid.Rows.Add(wert.Key.ToString("g"), wert.Value?.ToString("F2"));
            }
        }
    }
}
