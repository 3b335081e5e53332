using System;
using System.IO;
using System.Linq;
using BelsaRix.ViewModels;
using Evdania.Basestructures.Enums;
using Evdania.Tests.P029;
using Xunit;

namespace Evdania.Tests.P131
{
    /// <summary>
    /// BelsaRix's run as its command line starts it (--modelDbPath, --param), without its windows (WPF does not run
    /// here): the view model runs the coupled simulation on P029's model; it shares P029's collection (kernel
    /// stand-ins, current folder).
    /// </summary>
    [Collection("P029")]
    public class SimulationViewmodelTests
    {
        [Fact]
        public void Lauf_rechnet_den_2D_Parametersatz_im_Ordner_des_Modells()
        {
            using (var modell = new CouplingEngineTests())
            {
                string datei = modell.Modell();
                string ordner = Path.GetDirectoryName(datei);
                Environment.CurrentDirectory = Path.GetTempPath();
                var vm = new SimulationViewmodel { ModelDbPath = datei, ParametersatzAusgewaehlt = "Lauf" };

                Assert.True(vm.RunSimulation(), string.Join(Environment.NewLine, vm.Messages.Select(m => m.Message)));

                Assert.Equal(100.0, vm.Fortschritt, 6);
                Assert.False(vm.SimulationLaeuft);
                Assert.Equal("2D-PMC/SHYPE simulation successfully finished", vm.Status);
                Assert.NotEmpty(vm.BalanceEntries);
                Assert.True(File.Exists(Path.Combine(ordner, "Lauf2D.result", "TotalBalance.html")));

                vm.ParametersatzAusgewaehlt = "Fehlt";
                Assert.False(vm.RunSimulation());
                Assert.Equal(ValidationType.Error, vm.Messages.Last().Typ);
                Assert.Contains("Fehlt", vm.Status);
            }
        }
    }
}
