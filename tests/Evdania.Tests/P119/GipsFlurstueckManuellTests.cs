using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// gips_neuFlurstueckEinzelflaechen on a boundary drawn by the user (picked): a parcel of kind Einzelflaechen (as the
    /// Thiessen commands make it) with its kind's standard configuration, its name prefix (FFL_) and its polyline on that
    /// configuration's layer. The command is one of GIPS Advanced (demo here gives the light edition, which it only
    /// reports): what it hands on behind that check, its body, runs as the command runs it.
    /// </summary>
    [Collection("P119")]
    public class GipsFlurstueckManuellTests : GipsProjektTestbasis
    {
        [Fact]
        public void Flurstueck_aus_Einzelflaechen_auf_gewaehlter_Grenze()
        {
            GipsProject projekt = ProjektOeffnen();
            var grenze = (ObjectId)typeof(GipsJobsTests).GetMethod("Rechteck", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { 3499990.0, 5599980.0, 3500030.0, 5600020.0 });
            AcadApp.DocumentManager.MdiActiveDocument.Editor.Input.Enqueue(grenze);
            System.Type rumpf = typeof(gips_Commands).GetNestedType("<>c", BindingFlags.NonPublic);
            rumpf.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).Single(m => m.Name.StartsWith("<gips_neuFlurstueckEinzelflaechen>"))
                .Invoke(rumpf.GetField("<>9").GetValue(null), null);

            FlurstueckDO flurstueck = projekt.Daten.GetList<FlurstueckDO>().Single();
            Assert.Equal((EFlurstueckTyp.Einzelflaechen, "FFL_1"), (flurstueck.Typ, flurstueck.Name));
            using (Transaction tr = grenze.Database.TransactionManager.StartTransaction())
                Assert.Equal(GipsLayer.StandardLayer_FlaecheFlurstueck, ((Entity)tr.GetObject(grenze, OpenMode.ForRead)).Layer);
        }
    }
}
