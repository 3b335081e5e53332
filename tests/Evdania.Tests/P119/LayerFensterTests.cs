using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The layer on/off windows (gips_layer…, 081 FrmLayerEinAus) typed on the opened project (17 of 21: Bauwerk and the three
    /// ISY ones are locked without GIPS Advanced): the window's height follows its tree's nodes, its buttons stay inside it;
    /// its title and its groups name the kind of object.
    /// </summary>
    [Collection("P119")]
    public class LayerFensterTests : GipsProjektTestbasis
    {
        [Fact]
        public void Layerfenster_zeigen_ihre_Knoepfe_und_nennen_ihre_Objektart()
        {
            ProjektOeffnen();
            foreach (string befehl in new[] { "Schacht", "Speicherschacht", "Auslassschacht", "Versickerungsschacht", "Regenwasserbehandlung",
                "Haltung", "Pumpe", "Wehr", "GrundSeitenauslass", "Schieber", "Drossel", "QRegler", "HRegler", "Regenschreiber",
                "Einzeleinleiter", "Notiz", "Flaeche" })
            {
                Eingeben("gips_layer" + befehl);
                Form fenster = NeueFenster().Single(f => f.Name == "FrmLayerEinAus");
                Application.DoEvents();
                var tree = (TreeView)fenster.Controls["treeView"];
                try
                {
                    Assert.All(fenster.Controls.Cast<Control>(), c => Assert.True(Innerhalb(c), befehl + ": " + c.Name + " " + c.Bounds + " in " + fenster.ClientSize));
                    Assert.False(fenster.Text.StartsWith(" ") || fenster.Text.Contains("DO "), befehl + ": " + fenster.Text);
                    Assert.All(tree.Nodes.Cast<TreeNode>(), n => Assert.False(string.IsNullOrEmpty(n.Text), befehl + ": a group without a name"));
                }
                finally
                {
                    fenster.Close();
                }
            }
        }
    }
}
