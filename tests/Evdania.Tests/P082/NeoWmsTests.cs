using System.Linq;
using System.Windows.Forms;
using BruTile.Wms;
using C1.Win.TreeView;
using DotSpatial.Projections;
using Evdania.Gis.NeoWMS.Services.NonTiled.WMS;
using Xunit;

namespace Evdania.Tests.P082
{
    public class NeoWmsTests
    {
        private const string Capabilities = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<WMS_Capabilities version=""1.3.0"" xmlns=""http://www.opengis.net/wms"" xmlns:xlink=""http://www.w3.org/1999/xlink"">
  <Service><Name>WMS</Name><Title>Gewässerkarte</Title><Abstract>Gewässer und Einzugsgebiete</Abstract><Fees>keine</Fees><AccessConstraints>frei</AccessConstraints></Service>
  <Capability>
    <Request><GetMap><Format>image/png</Format><DCPType><HTTP><Get><OnlineResource xlink:href=""http://127.0.0.1/wms?""/></Get></HTTP></DCPType></GetMap></Request>
    <Layer><Title>Gewässerkarte</Title><CRS>EPSG:25832</CRS>
      <Layer queryable=""1""><Name>gewaesser</Name><Title>Gewässernetz</Title></Layer>
      <Layer opaque=""1""><Name>ezg</Name><Title>Einzugsgebiete</Title><CRS>EPSG:4326</CRS></Layer>
    </Layer>
  </Capability>
</WMS_Capabilities>";

        [Fact]
        public void CapabilitiesOfTheServerAtTheAddressGiveItsLayerTreeWithInheritedCrs()
        {
            using (var server = new LocalHttpServer(query => Capabilities))
            using (var form = new FrmWmsServerParameters(ProjectionInfo.FromEpsgCode(25832)))
            {
                form.Show();
                ((TextBox)form.Controls.Find("tbServerURI", true).Single()).Text = server.BaseUrl + "wms?";
                ((Button)form.Controls.Find("btnGetCapabilities", true).Single()).PerformClick();

                Assert.Contains("Request=GetCapabilities&SERVICE=WMS", server.Queries.Single());
                Assert.Equal("Gewässerkarte", form.Controls.Find("tbServerTitle", true).Single().Text);
                var tree = (C1TreeView)form.Controls.Find("treeView1", true).Single();
                C1TreeNode root = tree.Nodes.Cast<C1TreeNode>().Single();
                Layer[] layers = root.Nodes.Cast<C1TreeNode>().Select(n => (Layer)n.Tag).ToArray();
                Assert.Equal(new[] { "gewaesser", "ezg" }, layers.Select(l => l.Name));
                Assert.Equal(new[] { false, true }, layers.Select(l => l.Opaque));
                // The children take over the root's system; the second keeps its own too.
                Assert.Equal(new[] { "EPSG:25832" }, layers[0].CRS);
                Assert.Equal(new[] { "EPSG:4326", "EPSG:25832" }, layers[1].CRS);
            }
        }
    }
}
