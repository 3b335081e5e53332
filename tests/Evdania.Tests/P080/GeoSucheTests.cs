using System.Linq;
using evdania.Gui.Wpf.ViewModels;
using Newtonsoft.Json;
using Xunit;

namespace Evdania.Tests.P080
{
    /// <summary>
    /// The geo search's reading of the geocoding service's answer (GeoSucheViewModel.NominatimResult,
    /// as SearchAndDisplayResults parses it). The view model itself holds WPF window state, which
    /// Mono lacks.
    /// </summary>
    public class GeoSucheTests
    {
        private const string Antwort = @"[
 {""display_name"":""Hauptstraße 12, Musterstadt"",""type"":""house"",""class"":""building"",""lat"":""50.15"",""lon"":""7.05"",
  ""boundingbox"":[""50.1"",""50.2"",""7.0"",""7.1""],
  ""address"":{""road"":""Hauptstraße"",""house_number"":""12"",""postcode"":""12345"",""town"":""Musterstadt"",""building"":""Rathaus""}},
 {""display_name"":""Feldweg"",""type"":""track"",""class"":""highway"",""lat"":""50.3"",""lon"":""7.2"",
  ""boundingbox"":[""50.3"",""x"",""7.2"",""7.3""],""address"":{""highway"":""Feldweg""}}
]";

        [Fact]
        public void A_hit_shows_its_address_and_its_box_as_extent_and_an_unreadable_box_gives_none()
        {
            GeoSucheViewModel.NominatimResult[] treffer = JsonConvert.DeserializeObject<GeoSucheViewModel.NominatimResult[]>(Antwort);

            Assert.Equal("Rathaus, Hauptstraße 12, 12345 Musterstadt", treffer[0].ToString());
            Assert.Equal("_Hauptstraße_12_12345", treffer[0].MergeDescriptor);
            Assert.Equal(new[] { 7.0, 50.1, 7.1, 50.2 }, new[] { treffer[0].Extent.MinX, treffer[0].Extent.MinY, treffer[0].Extent.MaxX, treffer[0].Extent.MaxY });

            // No postcode and place: the display name is shown; the box's "x" leaves no extent.
            Assert.Equal("Feldweg", treffer[1].ToString());
            Assert.Null(treffer[1].Extent);
        }
    }
}
