using System.Data;
using System.Linq;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        // The section S1 to A1 of the result extran.exe wrote, read as the section control reads it (the launcher over the
        // view definition's pipe query): each pipe's details hold the full-flow Q and v of the result's Rohr table and the
        // covers of its nodes (the outlet's ground); these stayed empty when the query gave no detail columns.
        [Fact]
        public void SectionOfAResultHasThePipesFullFlowAndTheCoversOfItsNodes()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager db = Oeffnen(viewer, ErgebnisVonExtran());
            viewer.ViewManager = new Stellvertreter(typeof(Evdania.Viewer.ManagerInterface.IViewerView), ziel: new Netz(db)).Als<Evdania.Viewer.ManagerInterface.IViewerView>();

            DataTable rohre = new LaengsschnittLauncher(new TypLaengsschnitt { Knotenliste = { "S1", "S2", "A1" }, Kantenliste = { "H1", "H2" } }).GetLaengsschnittData(false).Tables["Transportelement"];

            DataTable voll = db.DB.GetTableBySQL("SELECT DurchflussVollfuellung, GeschwindigkeitVollfuellung FROM Rohr WHERE Name IN ('H1', 'H2') ORDER BY Name");
            Assert.True((double)voll.Rows[0][0] > 0);
            Assert.Equal(voll.Rows.Cast<DataRow>().Select(r => (r[0], r[1])), rohre.Rows.Cast<DataRow>().Select(r => (r["DURCHFLUSSVOLLFUELLUNG"], r["GESCHWINDIGKEITVOLLFUELLUNG"])));
            Assert.Equal(new[] { ((object)103.0, (object)102.5), (102.5, 102.0) }, rohre.Rows.Cast<DataRow>().Select(r => (r["DECKELOBEN"], r["DECKELUNTEN"])));
            Assert.Empty(meldungen);
        }
    }
}
