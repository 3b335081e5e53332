using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Xunit;

namespace Evdania.Tests.P086
{
    /// <summary>
    /// The label rules of an object configuration that 119's configuration manager and drawing rest on: labels without
    /// content are cleaned away when a project opens, and a moved label marks its configuration for relabelling.
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class GipsKonfigurationTests
    {
        [Fact]
        public void BeschriftungenOhneInhaltWerdenGeloeschtUndLageaenderungGiltFuerDieKonfiguration()
        {
            var system = new ExtranSystem();
            var config = system.CreateEntity<GipsPointConfigurationDO>();
            config.Name = "Schacht Std.";
            var inhalt = system.CreateEntity<GipsLabelContentDO>();
            inhalt.Name = "Inhalt1";
            inhalt.Content1 = "name";
            var leererInhalt = system.CreateEntity<GipsLabelContentDO>();
            leererInhalt.Name = "Inhalt2";
            var mitInhalt = system.CreateEntity<GipsLabelConfigurationDO>();
            mitInhalt.ObjektkonfigurationId = config.Id;
            mitInhalt.Content = "Inhalt1";
            var leer = system.CreateEntity<GipsLabelConfigurationDO>();
            leer.ObjektkonfigurationId = config.Id;
            leer.Content = "Inhalt2";
            var ohneInhalt = system.CreateEntity<GipsLabelConfigurationDO>();
            ohneInhalt.ObjektkonfigurationId = config.Id;

            config.DeleteLabelsWithoutContent();

            Assert.Equal(new[] { mitInhalt }, config.ListLabelConfigurationDO.ToArray());
            Assert.Equal(new[] { mitInhalt }, config.ListLabelConfiguration.Cast<GipsLabelConfigurationDO>().ToArray());

            Assert.False(config.LabelPositionChanged);
            mitInhalt.LabelPositionChanged = true;
            Assert.True(config.LabelPositionChanged);
            config.LabelPositionChanged = false;
            Assert.False(mitInhalt.LabelPositionChanged);
        }
    }
}
