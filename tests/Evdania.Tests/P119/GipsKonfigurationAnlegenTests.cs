using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Gips.Interface;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// Configurations GIPS builds itself: the plain standard point and line configurations whose layers the open creates
    /// (Comparison), and a configuration made from the standard one under a name that a configuration of another object
    /// type already carries (as the configuration assistant makes it).
    /// </summary>
    [Collection("P119")]
    public class GipsKonfigurationAnlegenTests : GipsProjektTestbasis
    {
        [Fact]
        public void Standardbeschriftung_von_Knoten_und_Haltung_hat_ihre_eigenen_Layer()
        {
            ProjektOeffnen();

            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (var tr = db.TransactionManager.StartTransaction())
            {
                var layerTabelle = (LayerTable)tr.GetObject(db.LayerTableId, OpenMode.ForRead);
                foreach (string layer in new[] { "GIPS_NODE_NAME", "GIPS_NODE_TEXT1", "GIPS_NODE_TEXT2", "GIPS_LINK_NAME", "GIPS_LINK_TEXT1" })
                    Assert.True(layerTabelle.Has(layer), layer + " is not in the drawing");
            }
        }

        [Fact]
        public void Konfiguration_unter_dem_Namen_einer_anderen_Objektart_wird_neu_angelegt()
        {
            GipsProject projekt = ProjektOeffnen();
            var fremd = projekt.Daten.CreateEntity<GipsPointConfigurationDO>();
            (fremd.Name, fremd.Objekttyp) = ("Eigene Konfiguration", Gips7Classes.AuslassDO);

            projekt.ObjectConfigManager.CreateKonfigBasedOnStandard<GipsPointConfigurationDO>(Gips7Classes.SchachtDO, "Eigene Konfiguration");

            var konfigs = projekt.Daten.GetList<GipsPointConfigurationDO>(k => k.Name == "Eigene Konfiguration");
            Assert.Equal(Gips7Classes.SchachtDO, Assert.Single(konfigs).Objekttyp);
        }
    }
}
