using System.Data;
using System.Drawing;
using System.Linq;
using System.Xml;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Coloring;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        // A colouring query bound only by its upper limit (@2, no @1): the band counts and colours the pipe below it.
        [Fact]
        public void ColouringQueryWithOnlyTheUpperBoundColoursThePipeBelowIt()
        {
            ViewerManager viewer = Viewer();
            DatenbankManager db = Oeffnen(viewer, Ergebnis("Netz"));
            viewer.MainForm = new Stellvertreter(typeof(IFrmViewerMain), n => n == "get_IsShowEinfaerbungenOn" ? (object)true : null).Als<IFrmViewerMain>();
            viewer.ViewManager = new Stellvertreter(typeof(Evdania.Viewer.ManagerInterface.IViewerView)).Als<Evdania.Viewer.ManagerInterface.IViewerView>();
            var definition = new XmlDocument();
            definition.LoadXml("<Kante><SQL>SELECT KANTE FROM LAU_MAX_EL WHERE DURCHFLUSS &lt; @2</SQL></Kante>");
            var baender = new DataTable();
            baender.Columns.Add("Farbe", typeof(Color));
            baender.Columns.Add("Von", typeof(double));
            baender.Columns.Add("Bis", typeof(double));
            baender.Columns.Add("Anzahl", typeof(int));
            baender.Rows.Add(Color.Red, 0.0, 0.22);

            NetzEinfaerben.Einfaerben(definition.DocumentElement, baender, false);

            Assert.Equal(1, baender.Rows[0][3]);
            Assert.Equal(new[] { "R2" }, db.DictKantenFarbe.Keys);
        }
    }
}
