using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using C1.Win.TrueDBGrid;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The pipes' table from the table tree and in Extras > Mehrfachzuweisung: the shipped catalogue's columns first, in
    /// its order, headed by its captions.
    /// </summary>
    [Collection("P056")]
    public class TabellenSpaltenReihenfolgeTests : EditorMenueUmgebung
    {
        private static readonly string[] Katalogspalten = { "Name", "SchachtOben", "SchachtUnten", "Laenge", "SohlhoeheOben", "SohlhoeheUnten", "Profiltyp", "Geometrie1", "Geometrie2", "Rauigkeitsbeiwert", "Materialart", "Kanalart" };

        [Fact]
        public void Haltungen_zeigen_die_Spalten_des_Katalogs_in_seiner_Reihenfolge()
        {
            var baum = new UCEditorTreeView();
            try
            {
                Oeffnen(P086.ModellJobsTests.Modell());
                TreeView tree = EditorManager.Manager.EditorTreeView;
                typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes["Kanalnetz"].Nodes["RohrDO"], MouseButtons.Left, 2, 0, 0) });
                Application.DoEvents();
                DataGridView grid = Feld<EvdaniaGrid>(Application.OpenForms.OfType<FrmTabelledialog>().Single(), "grid");
                var spalten = grid.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).Take(Katalogspalten.Length).ToList();
                Assert.Equal(Katalogspalten, spalten.Select(c => c.DataPropertyName));
                Assert.Equal("Länge\n[m]", spalten[3].HeaderText);
            }
            finally
            {
                EditorManager.Manager.EditorTreeView = null;
                baum.Dispose();
            }

            Bedienen<Evdania.HE_Editor.FrmMehrfachzuweisung>(m => m.mnuMehrfachzuweisung_Click(null, EventArgs.Empty), frm =>
            {
                TreeNode haltungen = Feld<TreeView>(frm, "treeView1").Nodes["Kanalnetz"].Nodes["RohrDO"];
                Feld<TreeView>(frm, "treeView1").SelectedNode = haltungen;
                var knoten = haltungen.Nodes.Cast<TreeNode>().Where(n => Katalogspalten.Contains(((C1DisplayColumn)n.Tag).DataColumn.DataField)).ToList();
                Assert.Equal(Katalogspalten.Where(s => knoten.Any(n => ((C1DisplayColumn)n.Tag).DataColumn.DataField == s)), knoten.Select(n => ((C1DisplayColumn)n.Tag).DataColumn.DataField));
                Assert.Equal(haltungen.Nodes.Cast<TreeNode>().Take(knoten.Count), knoten);
                Assert.Contains("Länge", knoten.Select(n => n.Text));
            });
        }
    }
}
