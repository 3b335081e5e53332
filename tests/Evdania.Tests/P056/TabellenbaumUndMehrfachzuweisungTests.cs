using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's table tree (the shipped catalogue's tables) opens a table with its rows; Extras > Mehrfachzuweisung
    /// assigns a value to the pipes of its table and, filtered by the net view's selection, to the selected pipe.
    /// </summary>
    [Collection("P056")]
    public class TabellenbaumUndMehrfachzuweisungTests : EditorMenueUmgebung
    {
        /// <summary>The net view as the multiple assignment filters by it: its selection, as names.</summary>
        private sealed class Netzansicht : IFilterTabelle
        {
            public readonly List<string> Auswahl = new List<string>();
            public string SelectionAsFilter<T>() where T : BusinessEntity => SelectionAsFilter(typeof(T).Name);
            public string SelectionAsFilter(string className, string property = "Name") => Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(Auswahl, property);
            public bool CanFilter(string className) => true;
            public bool ExistsSelection => Auswahl.Count > 0;
            public Form CurrentForm { get; set; }
            public bool SaveSelection { get; set; }
        }

        /// <summary>The main window whose net view is <see cref="Netzansicht"/>.</summary>
        private sealed class Hauptfenster2 : RealProxy, System.Runtime.Remoting.IRemotingTypeInfo
        {
            public readonly Netzansicht Ansicht = new Netzansicht();
            public Hauptfenster2() : base(typeof(IFrmEditorMain)) { }
            public string TypeName { get; set; }
            public bool CanCastTo(Type fromType, object o) => fromType == typeof(IFrmEditorMain) || fromType == typeof(INetzansichtOwner);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type typ = ((MethodInfo)call.MethodBase).ReturnType;
                object ergebnis = call.MethodName == "GetView" ? Ansicht : typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
                return new ReturnMessage(ergebnis, null, 0, call.LogicalCallContext, call);
            }
        }

        private readonly Hauptfenster2 mitAnsicht = new Hauptfenster2();

        public TabellenbaumUndMehrfachzuweisungTests()
        {
            EditorManager.MainWindow = (IFrmEditorMain)mitAnsicht.GetTransparentProxy();
        }

        /// <summary>The tree lists the model's tables by group; a double click on "Haltungen" opens the pipes' table with H1, H2 and their lengths.</summary>
        [Fact]
        public void Tabellenbaum_listet_die_Tabellen_und_oeffnet_die_Haltungen()
        {
            var baum = new UCEditorTreeView();
            try
            {
                Oeffnen(P086.ModellJobsTests.Modell());
                TreeView tree = EditorManager.Manager.EditorTreeView;
                Assert.Equal(new[] { "Schächte", "Auslässe", "Haltungen" }, tree.Nodes["Kanalnetz"].Nodes.Cast<TreeNode>().Select(n => n.Text).Where(t => t == "Schächte" || t == "Auslässe" || t == "Haltungen"));
                Assert.NotNull(tree.Nodes["Flächen"].Nodes["FlaecheDO"]);
                typeof(TreeView).GetMethod("OnNodeMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(tree, new object[] { new TreeNodeMouseClickEventArgs(tree.Nodes["Kanalnetz"].Nodes["RohrDO"], MouseButtons.Left, 2, 0, 0) });
                Application.DoEvents();
                FrmTabelledialog tabelle = Application.OpenForms.OfType<FrmTabelledialog>().Single();
                EvdaniaGrid grid = Feld<EvdaniaGrid>(tabelle, "grid");
                Assert.Equal("Haltungen", tabelle.Text);
                Assert.Equal(new[] { "H1:50", "H2:50" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (RohrDO)r.DataBoundItem).Select(r => r.Name + ":" + r.Laenge).OrderBy(s => s));
            }
            finally
            {
                EditorManager.Manager.EditorTreeView = null;
                baum.Dispose();
            }
        }

        /// <summary>
        /// Haltungen > Länge: 75 m goes to both pipes (saved, read again from the model database); with nothing selected in
        /// the net view its filter stays off; with H2 selected "Auswahl der Netzansicht als Filter" leaves H2 alone in the
        /// table and 90 m goes to H2 only.
        /// </summary>
        [Fact]
        public void Mehrfachzuweisung_weist_den_Haltungen_und_der_Auswahl_der_Netzansicht_zu()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<Evdania.HE_Editor.FrmMehrfachzuweisung>(m => m.mnuMehrfachzuweisung_Click(null, EventArgs.Empty), frm =>
            {
                TreeView baum = Feld<TreeView>(frm, "treeView1");
                TreeNode haltungen = baum.Nodes["Kanalnetz"].Nodes["RohrDO"];
                baum.SelectedNode = haltungen;
                Assert.DoesNotContain(haltungen.Nodes.Cast<TreeNode>(), n => n.Text.Contains("\n"));
                baum.SelectedNode = haltungen.Nodes.Cast<TreeNode>().Single(n => ((C1.Win.TrueDBGrid.C1DisplayColumn)n.Tag).DataColumn.DataField == "Laenge");
                Feld<C1.Win.Input.C1NumericEdit>(frm, "c1NumericEdit1").Value = 75.0;
                Klick(frm, "btnExecute");

                var filterKnopf = (ToolStripButton)frm.GetType().GetField("btnFilterNetz2Tabelle", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(frm);
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Feld<Control>(frm, "treeView1"), new object[] { new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0) });
                Assert.False(filterKnopf.Enabled);
                mitAnsicht.Ansicht.Auswahl.Add("H2");
                typeof(Control).GetMethod("OnMouseMove", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Feld<Control>(frm, "treeView1"), new object[] { new MouseEventArgs(MouseButtons.None, 0, 1, 1, 0) });
                Assert.True(filterKnopf.Enabled);
                filterKnopf.PerformClick();
                Assert.Equal(new[] { "H2" }, Feld<EvdaniaGrid>(frm, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((RohrDO)r.DataBoundItem).Name));
                Feld<C1.Win.Input.C1NumericEdit>(frm, "c1NumericEdit1").Value = 90.0;
                Klick(frm, "btnExecute");
            });

            Assert.False(system.SaveModelDatabase());
            string datei = system.ModelDatabase.DatabaseName;
            EditorManager.Manager.CloseDatabase(true);
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            Assert.Equal(new[] { "H1:75", "H2:90" }, EditorManager.Manager.ExtranSystem.GetList<RohrDO>().Select(r => r.Name + ":" + r.Laenge).OrderBy(s => s));
        }
    }
}
