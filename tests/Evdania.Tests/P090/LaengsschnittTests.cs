using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Xunit;

namespace Evdania.Tests.P090
{
    [Collection("P090")]
    public class LaengsschnittTests
    {
        private class Knoten : IEvdaniaNetzansichtLSNode
        {
            public string Name { get; set; }
            public List<IEvdaniaNetzansichtLSLink> ListIthwLinks { get; } = new List<IEvdaniaNetzansichtLSLink>();
            public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode) => otherNode?.Name == Name;
        }

        private class Haltung : IEvdaniaNetzansichtLSLink
        {
            public string Name { get; set; }
            public IEvdaniaNetzansichtLSNode FromEvdaniaNode { get; set; }
            public IEvdaniaNetzansichtLSNode ToEvdaniaNode { get; set; }
            public bool IstRohr => true;
            public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink) => otherLink?.Name == Name;
        }

        // The network view of an editor, as it hands its nodes and links to the dialog.
        private class Netzansicht : IEvdaniaLaengsschnittNetzansicht
        {
            public readonly Dictionary<string, Knoten> Knoten = new Dictionary<string, Knoten>();
            public readonly Dictionary<string, Haltung> Haltungen = new Dictionary<string, Haltung>();

            public Netzansicht(params string[] strang)
            {
                foreach (string k in strang.Where((s, i) => i % 2 == 0))
                    Knoten[k] = new Knoten { Name = k };
                for (int i = 1; i < strang.Length; i += 2)
                {
                    var h = new Haltung { Name = strang[i], FromEvdaniaNode = Knoten[strang[i - 1]], ToEvdaniaNode = Knoten[strang[i + 1]] };
                    Haltungen[h.Name] = h;
                    Knoten[strang[i - 1]].ListIthwLinks.Add(h);
                    Knoten[strang[i + 1]].ListIthwLinks.Add(h);
                }
            }

            public Form Hauptformular => null;
            public HashSet<string> NetzansichtNodes => new HashSet<string>(Knoten.Keys);
            public string DatenbankName => "Netz.idbm";
            public void ShowLaengsschnitt(int id, TypLaengsschnitt laengsschnittDefintion) { }
            public void GroupLaengsschnitt(string bezeichnung, string kommentar, TypLaengsschnitt laengsschnittDefintion) { }
            public bool CheckIsDbAvailable() => true;
            public string GetSelectedStartNodeForLaengsschnitt(string skipThisNode) => null;
            public string GetSelectedEndNodeForLaengsschnitt(string skipThisNode) => null;
            public void SelectLinksInNetzansicht(List<string> listeLinks) { }
            public void DeSelectLinksInNetzansicht(List<string> listeLinks) { }
            public void DeSelectAllLinksInNetzansicht() { }
            public IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName) => Haltungen.TryGetValue(linkName, out var h) ? h : null;
            public IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName) => Knoten.TryGetValue(nodeName, out var k) ? k : null;
            public List<string> GetAllOtherLinksOfNode(IEvdaniaNetzansichtLSNode node, IEvdaniaNetzansichtLSLink linkKnown) =>
                node.ListIthwLinks.Where(l => !l.IsLinkEqual(linkKnown)).Select(l => l.Name).ToList();
            public bool SaveProjEinstPathInDB(string fileName, Projekteinstellung projEinstellgLaengsschnitt) => true;
            public void DeleteProjEinstPathInDB(string relDateipfad) { }
            public string GetIsRelDateipfadLaengsschnittdateiValid() => null;
        }

        // Start and end node give the path between them; remembering it writes it into the project settings file
        // of the database, from which it is read back.
        [Fact]
        public void Path_between_start_and_end_node_is_remembered_in_the_settings_file()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p090ls-" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            string datei = Path.Combine(dir, "Netz.prjcfg");
            var einstellung = new Projekteinstellung();
            einstellung.ProduktbezogeneEinstellungen.Add(new ProjekteinstellungProduktbezogeneEinstellungen());
            var netz = new Netzansicht("S1", "R1", "S2", "R2", "S3", "R3", "S4");
            try
            {
                using (var frm = new FrmLaengsschnitt(netz, einstellung, dir, (d, r) => Path.Combine(d, r), "Netz.prjcfg"))
                {
                    frm.Show();
                    var start = (ComboBox)frm.Controls.Find("cbStartknoten", true)[0];
                    var ende = (ComboBox)frm.Controls.Find("cbEndknoten", true)[0];
                    start.SelectedItem = "S1";
                    ende.SelectedItem = "S3";
                    Assert.Equal(new[] { "R1", "R2" }, ((ListBox)frm.Controls.Find("lstKantenSelected", true)[0]).Items.Cast<string>());
                    ((Button)frm.Controls.Find("btnSaveLs", true)[0]).PerformClick();
                }

                Assert.True(Projekteinstellung.LoadFromFile(datei, out Projekteinstellung gelesen, out Exception fehler), fehler?.Message);
                TypLaengsschnitt ls = gelesen.ProduktbezogeneEinstellungen.Single().LaengsschnittFenster.Single();
                Assert.Equal("S1 - S3", ls.Name);
                Assert.Equal(new[] { "S1", "S2", "S3" }, ls.Knotenliste);
                Assert.Equal(new[] { "R1", "R2" }, ls.Kantenliste);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
