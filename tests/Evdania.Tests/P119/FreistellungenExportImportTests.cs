using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// gips_exportfreistellungen / gips_importfreistellungen: the file dialogs take the resource's filter
    /// ("Freistellungen (*.csv)|*.csv"); two label exclusions of a manhole are exported, removed and imported again.
    /// </summary>
    [Collection("P119")]
    public class FreistellungenExportImportTests
    {
        [Fact]
        public void Zwei_Freistellungen_exportiert_und_wieder_importiert()
        {
            using (var gips = new OffenesGipsProjekt())
            {
                GipsProject projekt = gips.Oeffnen();
                SchachtDO s1 = projekt.Daten.GetByName<SchachtDO>("S1");
                var freistellungen = new GipsFreistellungen();
                for (short nr = 1; nr <= 2; nr++)
                    freistellungen.AddBeschriftungsNr(new GipsFreistellungDO { ObjectId = s1.Id, BeschriftungsNr = nr, XPosition = 10 * nr, YPosition = 20 * nr });
                s1.UpdateFreistellungenBeschriftungsNr(freistellungen);
                string datei = Path.Combine(Path.GetTempPath(), "p119f-" + System.Guid.NewGuid().ToString("N") + ".csv");
                try
                {
                    using (gips.DateiWaehlen(datei))
                        gips.Eingeben("gips_exportfreistellungen");
                    s1.RemoveFreistellungen();
                    using (gips.DateiWaehlen(datei))
                        gips.Eingeben("gips_importfreistellungen");

                    Assert.Equal(new[] { 20.0, 40.0 }, s1.GetFreistellungen().Select(f => f.Value.YPosition).OrderBy(y => y));
                }
                finally
                {
                    File.Delete(datei);
                }
            }
        }
    }
}
