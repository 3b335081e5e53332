using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls;
using Xunit;

namespace Evdania.Tests.P070
{
    public class UcTreeViewTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p070-" + Guid.NewGuid());

        public UcTreeViewTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // The database manager and view mode of the viewer core (085), as it hands them to the tree.
        private class DbManager : IDatenbankManager
        {
            public DirectDatabase DB { get; set; }
            public string Dateiname { get; set; }
            public string Basename => Path.GetFileNameWithoutExtension(Dateiname);
            public Dictionary<string, TableInfo> Uebersicht { get; set; }
            public void CloseAllWindows() { }
            public string GetTableDescription(string tabelle) => tabelle;
            public List<string> ListProduktnamen => new List<string> { "HE" };
            public string GetDBKurzinfo() => null;
            public bool TablesAlreadyOpen { get; set; }
            public string TreeViewName => Basename;
            public void ShowExternal(string bezeichnung) { }
            public void ShowDiagram(string bezeichnung) { }
        }

        private class ViewModus : IViewModus
        {
            public XmlDocument Config { get; set; }
            public bool IsInVisible(string klasse) => klasse == "Intern";
            public string Programmversion => "8.0";
        }

        // The tree of an opened database lists its tables and views under the names of the view definition;
        // empty, hidden and undescribed tables stay out. The control itself holds a C1SuperTooltip, whose
        // licence check refuses: the tree's code runs here on an instance made without its constructor.
        [Fact]
        public void Tree_shows_the_described_tables_and_views_of_the_opened_database()
        {
            string file = Path.Combine(dir, "Modell.idbm");
            var db = new DirectDatabase();
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE SCHACHT (NAME VARCHAR(20))");
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHT VALUES ('S1'), ('S2'), ('S3')");
            db.ExecuteDirectNonQuery("CREATE TABLE ROHR (NAME VARCHAR(20))");
            db.ExecuteDirectNonQuery("CREATE TABLE NOTIZ (NAME VARCHAR(20))");
            db.ExecuteDirectNonQuery("INSERT INTO NOTIZ VALUES ('N1')");
            db.ExecuteDirectNonQuery("CREATE TABLE SONST (NAME VARCHAR(20))");
            db.ExecuteDirectNonQuery("INSERT INTO SONST VALUES ('X')");
            db.ExecuteDirectNonQuery("CREATE VIEW V_SCHACHT AS SELECT NAME FROM SCHACHT WHERE NAME <> 'S2'");
            db.CreateRowCountTable();
            db.Commit();

            var config = new XmlDocument();
            config.LoadXml("<Viewdefinition>" +
                "<Tabelle Name=\"SCHACHT\" DisplayName=\"Schächte\" />" +
                "<Tabelle Name=\"ROHR\" DisplayName=\"Haltungen\" />" +
                "<Tabelle Name=\"NOTIZ\" InvisibleKlasse=\"Intern\" />" +
                "<Ansicht Name=\"V_SCHACHT\" DisplayName=\"Schächte ohne S2\" Gruppierung=\"Auswertung\" />" +
                "</Viewdefinition>");
            var manager = new DbManager { DB = db, Dateiname = file };

            var tree = (UcTreeView)FormatterServices.GetUninitializedObject(typeof(UcTreeView));
            GC.SuppressFinalize(tree);
            tree.treeViewControl = new TreeView();
            tree.IsInterneDarstellung = false;
            tree.AddDBNodeToTreeView(manager);
            tree.DisplayTables(manager, new ViewModus { Config = config }, out Dictionary<string, TableInfo> uebersicht);
            db.Close();

            TreeNode root = tree.treeViewControl.Nodes.Cast<TreeNode>().Single();
            Assert.Equal("Modell (HE)", root.Text);
            Assert.Same(manager, NodeTag.GetTag(root).DbManager);
            // The tables and views groups stay also when one is empty (the viewer service waits for two groups).
            Assert.Equal(new[] { "Tabellen", "Ansichten", "Auswertung" }, root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            TreeNode schacht = root.Nodes[0].Nodes.Cast<TreeNode>().Single();
            Assert.Equal(("SCHACHT", "Schächte", NodeTag.ENodeArt.Table), (schacht.Name, schacht.Text, NodeTag.GetTag(schacht).Art));
            Assert.Empty(root.Nodes[1].Nodes);
            TreeNode view = root.Nodes[2].Nodes.Cast<TreeNode>().Single();
            Assert.Equal(("V_SCHACHT", "Schächte ohne S2", NodeTag.ENodeArt.View), (view.Name, view.Text, NodeTag.GetTag(view).Art));
            Assert.Equal(3, uebersicht["SCHACHT"].Anzahl);
            Assert.Equal(2, uebersicht["V_SCHACHT"].Anzahl);
            Assert.Equal(2, uebersicht.Count);
        }
    }
}
