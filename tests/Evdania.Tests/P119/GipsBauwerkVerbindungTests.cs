using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// A structure's connection to its successor: two structures and the connection of B1 to B2 added to the
    /// opened project and drawn by gips_redrawall; the connection line stands on the layer the structure's standard
    /// configuration names for connections, and that layer is in the drawing (the host refuses a layer it lacks).
    /// </summary>
    [Collection("P119")]
    public class GipsBauwerkVerbindungTests : GipsProjektTestbasis
    {
        [Fact]
        public void Verbindungslinie_steht_auf_dem_Verbindungslayer_der_Zeichnung()
        {
            GipsProject projekt = ProjektOeffnen();
            foreach (var (name, x) in new[] { ("B1", 3500020.0), ("B2", 3500060.0) })
            {
                var b = projekt.Daten.CreateEntity<BauwerkDO>();
                (b.Name, b.XKoordinate, b.YKoordinate) = (name, x, 5600040);
            }
            var verbindung = projekt.Daten.CreateEntity<BauwerkVorgaengerNachfolgerDO>();
            (verbindung.Bauwerk, verbindung.BauwerkVorgaengerNachfolger, verbindung.Typ) = ("B1", "B2", EBauwerkVorgaengerNachfolger.Nachfolger);

            Eingeben("gips_redrawall");

            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            string layer = ((GipsPointConfigurationDO)projekt.Daten.GetByName<BauwerkDO>("B1").GipsObjectExt_ConfigurationObj).LayerConnection;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var modell = (BlockTableRecord)tr.GetObject(((BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead))[BlockTableRecord.ModelSpace], OpenMode.ForRead);
                Line linie = Assert.Single(modell.Cast<ObjectId>().Select(id => tr.GetObject(id, OpenMode.ForRead)).OfType<Line>(), l => l.Layer == layer);
                Assert.Equal(3500020, linie.EndPoint.X);
                Assert.True(((LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead)).Has(layer), layer + " is not in the drawing");
            }
        }
    }
}
