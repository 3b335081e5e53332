using System.Collections.Generic;
using Evdania.Gips.UI.ViewModels;
using Xunit;

namespace Evdania.Tests.P117
{
    public class AssistentNeueKonfigurationTests
    {
        /// <summary>
        /// The new-configuration wizard as GIPS drives it (its view does not run here): the element class chosen on page
        /// one names the configuration and lists its templates on page two, the first preselected; back returns to page one.
        /// </summary>
        [Fact]
        public void KlasseBestimmtNameUndVorlagen()
        {
            var gefragt = new List<string>();
            var vm = new AssistentNeueKonfigurationViewModel
            {
                GetConfigurationName = key => key + " neu",
                GetConfigurationTemplates = key => { gefragt.Add(key); return key == "SchachtDO" ? new List<string> { "Std. Schacht", "Mein Schacht" } : null; }
            };
            Assert.Equal("RohrDO", vm.SelectedKonfiguration);
            vm.Values["RohrDO"] = false;
            vm.Values["SchachtDO"] = true;

            vm.NextCommand.Execute(null);

            Assert.True(vm.Page2);
            Assert.Equal("SchachtDO neu", vm.ConfigurationName);
            Assert.Equal("Std. Schacht", vm.SelectedConfigurationTemplate);
            Assert.Contains("SchachtDO", gefragt);

            vm.BackCommand.Execute(null);
            Assert.True(vm.Page1);
        }
    }
}
