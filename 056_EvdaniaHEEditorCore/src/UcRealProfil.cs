/*
 * Read-only view of a profile's Realprofil line. SetProfil turns the line's coordinates into
 * pairs, hands them with the profile to the cross-section chart and binds them to the grid, or
 * clears both when the profile or its line is missing.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls.CrossSectionChart;
using NetTopologySuite.Geometries;

namespace Evdania.HE_Editor.Core
{
	public partial class UcRealProfil : UserControl
	{
		public UcRealProfil()
		{
			this.InitializeComponent();
		}

		public void SetProfil(SonderprofilDO profil)
		{
				if (profil != null && profil.Realprofil != null)
				{
                    var liste = FillBindingList(profil.Realprofil);
                    crossSectionChartRealProfil.ObjectToVisualize = new FogVisualizableSpecialObject(new VisualizableRealProfilCrossSection(profil, liste));
                    FillDataGridView(liste);
                }
				else
				{
                    crossSectionChartRealProfil.ObjectToVisualize = null;
                    FillDataGridView(null);
                }
		}

        /// <summary>
        /// Each coordinate becomes a pair with X as key and Y as value; any Z is not used. The list
        /// is a separate copy, so changes to it do not reach the LineString.
        /// </summary>
        private BindingList<EvdaniaKeyValuePair<double, double>> FillBindingList(LineString profilGeometrie)
        {
            var retVal = new BindingList<EvdaniaKeyValuePair<double, double>>();
            foreach (var coord in profilGeometrie.Coordinates)
            {
                retVal.Add(new EvdaniaKeyValuePair<double, double>(coord.X, coord.Y));
            }
            return retVal;
        }

        private void FillDataGridView(BindingList<EvdaniaKeyValuePair<double, double>> liste)
        {
            if (liste == null)
            { dataGridViewRealProfil.DataSource = null; return; }

            dataGridViewRealProfil.DataSource = liste;
            // Headers and the three-decimal format are set only when binding produced exactly two
            // columns; otherwise the grid keeps its default headers and formats.
            if (dataGridViewRealProfil.Columns.Count == 2)
            {
                dataGridViewRealProfil.Columns[0].HeaderText = "X [m]";
                dataGridViewRealProfil.Columns[0].DefaultCellStyle.Format = "N3";
                dataGridViewRealProfil.Columns[1].HeaderText = "Y [m]";
                dataGridViewRealProfil.Columns[1].DefaultCellStyle.Format = "N3";
                dataGridViewRealProfil.Columns[0].DisplayIndex = 0;
            }

        }
	}
}
