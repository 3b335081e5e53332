using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Evdania.Gis.UI;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Evdania.Viewer.KosimViewer;
using Evdania.Viewer.ManagerInterface;
using HE_Viewer.MapElements;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        /// <summary>
        /// 110's main form on the result extran.exe wrote, as its menu handlers use it (its net view made before the result
        /// is opened, as the form's designer makes it). Its constructor makes the map's
        /// tooltip, a C1SuperTooltip, whose licence check refuses: the form is made without it, with what the handlers
        /// use (the viewer, the net view, the product box) and the map view OnCreateControl puts in place; the viewer
        /// reaches the main form through a stand-in that answers with its net view. The product box is filled as
        /// SetzeAktuelleDatenbank fills it, its selection goes to the form's handler.
        /// </summary>
        private FrmViewerMain ErgebnisImHauptformular(Form karte)
        {
            ViewerManager viewer = Viewer();
            var netzansicht = new NetzansichtView();
            DatenbankManager db = Oeffnen(viewer, ErgebnisVonExtran());
            var form = (FrmViewerMain)FormatterServices.GetUninitializedObject(typeof(FrmViewerMain));
            GC.SuppressFinalize(form);
            var produkte = new ToolStripComboBox();
            foreach (var (feld, wert) in new (string, object)[] { ("m_ViewerManager", viewer), ("netzansicht", netzansicht), ("cbProdukte", produkte) })
                typeof(FrmViewerMain).GetField(feld, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, wert);
            produkte.SelectedIndexChanged += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, "cbProdukte_SelectedIndexChanged");
            var map = new EvdaniaMap { Dock = DockStyle.Fill };
            karte.Controls.Add(map);
            karte.Show();
            viewer.ViewManager = new EvdaniaViewerView(map, null, viewer.LaengsschnittHelper, viewer);
            viewer.MainForm = new Stellvertreter(typeof(IFrmViewerMain), n => n == "get_Netzansicht" ? netzansicht : null).Als<IFrmViewerMain>();
            db.NoSaveView = true;
            db.SetProduktAuswahl(produkte);
            db.NoSaveView = false;
            return form;
        }

        // Selecting the product of an opened EXTRAN result draws its map: its manholes, the outlet and the pipes between them.
        [Fact]
        public void ProductOfAnExtranResultDrawsItsPipesAndManholesOnTheMap()
        {
            using (var karte = new Form())
            {
                ErgebnisImHauptformular(karte);

                var view = (EvdaniaViewerView)ViewerManager.Manager.ViewManager;
                Assert.Equal(new[] { "A1", "S1", "S2", "S3" }, view.GetNetzansichtNodes().OrderBy(n => n));
                Assert.Equal(new[] { "H1", "H2", "H3" }, view.GetNetzansichtEdges().OrderBy(n => n));
                var h2 = (MapLink)view.GetElementByName("H2", EObjekttyp.Kante);
                Assert.Equal(("S2", "A1"), (h2.NodeOben.Name, h2.NodeUnten.Name));
                Assert.IsType<MapAuslass>(h2.NodeUnten);
            }
            Assert.Empty(meldungen);
        }

        // A net view setting saved for EXTRAN (as the settings window's EXTRAN page saves it) is what the net view of an
        // opened EXTRAN result reads: the search window's "go to" scale (1 to 1000).
        [Fact]
        public void SavedNetViewSettingOfExtranReachesTheOpenedResult()
        {
            var alt = (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion);
            (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion) = ("Evdania", "p085-" + Guid.NewGuid().ToString("N"), new Version(1, 0));
            try
            {
                using (var karte = new Form())
                {
                    new ProduktabhaengigeEinstellung("EXTRAN", new ProduktabhaengigeEinstellung()) { GeheZuDocScale = 7 }.Save();

                    FrmViewerMain form = ErgebnisImHauptformular(karte);

                    Assert.Equal(7, ((IEvdaniaSucheInNetzansicht)form).GeheZuDocScale);
                }
            }
            finally
            {
                if (Directory.Exists(HelperClassGeneral.GetLocalApplicationPath()))
                    Directory.Delete(Path.GetDirectoryName(HelperClassGeneral.GetLocalApplicationPath()), true);
                (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion) = alt;
            }
        }

        /// <summary>
        /// Ansicht > Suchen in the main form of an opened EXTRAN result, for a user who never saved a net view setting
        /// (a user folder of its own): the search window opens with the go-to scale of the defaults, 9 (it threw
        /// ArgumentOutOfRangeException on the scale 0 before).
        /// </summary>
        [Fact]
        public void Suchen_ohne_gespeicherte_Netzansichtseinstellung_oeffnet_das_Suchfenster()
        {
            var alt = (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion);
            (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion) = ("Evdania", "p085-" + Guid.NewGuid().ToString("N"), new Version(1, 0));
            try
            {
                using (var karte = new Form())
                {
                    FrmViewerMain form = ErgebnisImHauptformular(karte);

                    typeof(FrmViewerMain).GetMethod("mnuNetzansichtSearch_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

                    using (var fenster = Application.OpenForms.OfType<FrmInNetzansichtSuchen>().Single())
                        Assert.Equal(9m, ((NumericUpDown)fenster.Controls.Find("tbDocScale", true).Single()).Value);
                }
            }
            finally
            {
                if (Directory.Exists(HelperClassGeneral.GetLocalApplicationPath()))
                    Directory.Delete(Path.GetDirectoryName(HelperClassGeneral.GetLocalApplicationPath()), true);
                (HelperClassGeneral.CompanyName, HelperClassGeneral.ProductName, HelperClassGeneral.ProductVersion) = alt;
            }
            Assert.Empty(meldungen);
        }

        // Ansicht > Längsschnitt on a result with no saved section: the window lists the nodes of the map's net, from S1 to
        // the outlet A1 it finds H1, H2, and the section's data (read as its control draws them) has their soles.
        [Fact]
        public void SectionFromTheMenuRunsOnTheNetOfTheMap()
        {
            using (var karte = new Form())
            {
                FrmViewerMain form = ErgebnisImHauptformular(karte);
                Assert.Null(ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei);

                typeof(FrmViewerMain).GetMethod("mnuLaengsschnitt_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });

                using (var fenster = Application.OpenForms.OfType<FrmLaengsschnitt>().Single())
                {
                    var start = (ComboBox)fenster.Controls.Find("cbStartknoten", true).Single();
                    Assert.Equal(new[] { "A1", "S1", "S2", "S3" }, start.Items.Cast<string>());
                    start.SelectedItem = "S1";
                    ((ComboBox)fenster.Controls.Find("cbEndknoten", true).Single()).SelectedItem = "A1";
                    Assert.Equal(new[] { "H1", "H2" }, ((ListBox)fenster.Controls.Find("lstKantenSelected", true).Single()).Items.Cast<string>());
                }
            }

            var daten = new LaengsschnittLauncher(new TypLaengsschnitt { Knotenliste = { "S1", "S2", "A1" }, Kantenliste = { "H1", "H2" } }).GetLaengsschnittData(false);
            Assert.Equal(new[] { 100.0, 99.5, 99.5, 99.0 }, daten.Tables["Sohle"].Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToDouble(r[1])));
            Assert.Empty(meldungen);
        }
    }
}
