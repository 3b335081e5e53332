using System.Windows.Forms;
using DotSpatial.Data;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Zeigt die Attributtabelle eines Layers (nur lesen).
    /// </summary>
    public class FrmFeatureTable : Form
    {
        private readonly DataGridView grid;
        private IFeatureSet featureSet;
        private string layerName;

        public FrmFeatureTable()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells
            };
            Controls.Add(grid);
            Width = 700;
            Height = 450;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Mit dem Namen des Layers als Titel.</summary>
        public FrmFeatureTable(string layerName) : this()
        {
            LayerName = layerName;
        }

        /// <summary>Die Tabelle bietet keine Hilfe an (F1 öffnet keine Hilfeseite).</summary>
        public bool DontShowHelp { get; set; }

        public IFeatureSet FeatureSet
        {
            get => featureSet;
            set
            {
                featureSet = value;
                grid.DataSource = value?.DataTable;
            }
        }

        public string LayerName
        {
            get => layerName;
            set
            {
                layerName = value;
                Text = value;
            }
        }
    }
}
