using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// The statistics above/below a pipe (GipsManager.DoOberhalbUnterhalbStatistik): H2 picked in the drawing, the pipes above it DN 300;
    /// its list is headed, shows the profile height in metres and each row's text whole.
    /// </summary>
    [Collection("P119")]
    public class StatistikOberhalbUnterhalbTests : GipsProjektTestbasis
    {
        [Fact]
        public void Profilhoehe_in_Metern_und_Zeilen_lesbar()
        {
            ProjektOeffnen();
            GipsManager.Manager.DoOberhalbUnterhalbStatistik();
            Form fenster = NeueFenster().Single(f => f is FrmStatistikOberhalbUnterhalb);
            var doc = AcadApp.DocumentManager.MdiActiveDocument;
            using (var tr = doc.Database.TransactionManager.StartTransaction())
            {
                var ms = (BlockTableRecord)tr.GetObject(SymbolUtilityServices.GetBlockModelSpaceId(doc.Database), OpenMode.ForRead);
                doc.Editor.Input.Enqueue(ms.Cast<ObjectId>().Single(id => tr.GetObject(id, OpenMode.ForRead) is Line l && l.EndPoint.X == 3500100));
            }

            Alle(fenster).OfType<Button>().Single(b => b.Text == Evdania.Gips.Properties.Resources.StatistikOberhalbUnterhalbElement).PerformClick();

            ListView liste = Alle(fenster).OfType<ListView>().Single();
            Assert.All(liste.Columns.Cast<ColumnHeader>(), c => Assert.NotEqual("", c.Text));
            ListViewItem hoehe = liste.Items.Cast<ListViewItem>().Single(i => i.Text == "Profilhöhe min/max [m]");
            Assert.Equal(0.3.ToString("0.###", CultureInfo.CurrentCulture) + " / " + 0.3.ToString("0.###", CultureInfo.CurrentCulture), hoehe.SubItems[1].Text);
            Assert.All(liste.Items.Cast<ListViewItem>(), i => Assert.True(TextRenderer.MeasureText(i.Text, liste.Font).Width < liste.Columns[0].Width, i.Text));
        }
    }
}
