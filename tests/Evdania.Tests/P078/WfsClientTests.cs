using System.Linq;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Projections;
using Evdania.Gis.WFSClient;
using Xunit;

namespace Evdania.Tests.P078
{
    public class WfsClientTests
    {
        private const string Capabilities = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<wfs:WFS_Capabilities version=""1.1.0"" xmlns:wfs=""http://www.opengis.net/wfs"" xmlns:ows=""http://www.opengis.net/ows"" xmlns:alkis=""urn:example:alkis"">
  <ows:ServiceIdentification><ows:Title>Liegenschaften</ows:Title><ows:Fees>keine</ows:Fees><ows:AccessConstraints>frei</ows:AccessConstraints></ows:ServiceIdentification>
  <ows:ServiceProvider><ows:ProviderName>Vermessungsamt</ows:ProviderName>
    <ows:ServiceContact><ows:IndividualName>M. Muster</ows:IndividualName><ows:ContactInfo>
      <ows:Phone><ows:Voice>0123 456</ows:Voice></ows:Phone><ows:Address><ows:ElectronicMailAddress>geo@example.org</ows:ElectronicMailAddress></ows:Address>
    </ows:ContactInfo></ows:ServiceContact></ows:ServiceProvider>
  <wfs:FeatureTypeList>
    <wfs:FeatureType><wfs:Name>alkis:Flurstueck</wfs:Name><wfs:Title>Flurstücke</wfs:Title><wfs:DefaultSRS>urn:ogc:def:crs:EPSG::25832</wfs:DefaultSRS></wfs:FeatureType>
    <wfs:FeatureType><wfs:Name>alkis:Gebaeude</wfs:Name><wfs:Title>Gebäude</wfs:Title><wfs:DefaultSRS>urn:ogc:def:crs:EPSG::25832</wfs:DefaultSRS></wfs:FeatureType>
  </wfs:FeatureTypeList>
</wfs:WFS_Capabilities>";

        [Fact]
        public void CapabilitiesOfTheServerAtTheAddressListItsFeatureTypesAndContact()
        {
            using (var server = new LocalHttpServer(query => Capabilities))
            using (var form = new FrmWfsServerParameters(ProjectionInfo.FromEpsgCode(25832), new Extent(0, 0, 1000, 1000)))
            {
                form.Show();
                form.Controls.Find("tbServerURI", true).Single().Text = server.BaseUrl + "wfs";
                ((Button)form.Controls.Find("btnVerbinden", true).Single()).PerformClick();

                Assert.Equal("?SERVICE=WFS&VERSION=1.1.0&REQUEST=GetCapabilities", server.Queries.Single());
                var types = (ComboBox)form.Controls.Find("cmbFeatureLayers", true).Single();
                Assert.Equal(new[] { "Flurstueck", "Gebaeude" }, types.Items.Cast<string>());
                Assert.Equal("1.1.0", form.Controls.Find("tbWFSVersion", true).Single().Text);
                Assert.Contains("geo@example.org", form.Controls.Find("tbContact", true).Single().Text);
            }
        }
    }
}
