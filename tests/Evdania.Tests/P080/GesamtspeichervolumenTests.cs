using System.Collections.ObjectModel;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using evdania.Gui.Wpf.ViewModels.Assistenten;
using Xunit;

namespace Evdania.Tests.P080
{
    /// <summary>
    /// The total storage volume assistant's worksheet (CalculationViewModel, as
    /// GesamtspeichervolumenViewModel builds it on the model's parameter object). Its window is WPF,
    /// which Mono lacks: the worksheet runs without it.
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class GesamtspeichervolumenTests
    {
        private static CalculationViewModel Blatt(out GesamtspeicherVolA102ParameterDO parameter)
        {
            var system = new ExtranSystem();
            parameter = system.CreateEntity<GesamtspeicherVolA102ParameterDO>();
            return new CalculationViewModel(parameter, new ObservableCollection<object>());
        }

        [Fact]
        public void The_worksheet_gives_the_storage_volume_from_the_entered_values_and_keeps_them_as_manual()
        {
            CalculationViewModel blatt = Blatt(out GesamtspeicherVolA102ParameterDO parameter);
            blatt.HN_aM = 800;
            blatt.Ab_a_I = 2;
            blatt.Ab_a_II = 1;
            blatt.Ab_a_III = 1;
            blatt.FD = 0.5;
            blatt.Tf = 100;
            blatt.NGm = 1;
            blatt.QT_aM = 0.5;
            blatt.QM = 0.5;
            blatt.QT_h_max = 1;
            blatt.CT_aM_CSB = 600;

            // DI not given: the slope group's estimate 0.001 is used.
            Assert.Equal(0.001, blatt.DI_Calc, 12);
            Assert.Equal(10.62, blatt.M, 9);
            Assert.Equal(185.975601, blatt.Ce_CSB, 5);
            Assert.Equal(31.903262, blatt.E0, 5);
            Assert.Equal(117.927793, blatt.Vs, 5);
            Assert.Equal(235.855587, blatt.V, 5);
            Assert.Equal(EParameterOrigin.MANUAL, parameter.AngeschlBefFlaechenBK1Origin);
            Assert.Equal(4, parameter.AngeschlBefFlaechenBK1 + parameter.AngeschlBefFlaechenBK2 + parameter.AngeschlBefFlaechenBK3);
        }

        [Fact]
        public void The_limits_hold_the_rain_concentration_factor_at_1_2_and_the_volume_at_the_minimum()
        {
            CalculationViewModel blatt = Blatt(out _);
            blatt.HN_aM = 600;
            blatt.Ab_a_III = 4;
            blatt.FD = 0.5;
            blatt.Tf = 100;
            blatt.NGm = 2;
            blatt.QM = 30;
            blatt.QT_aM = 10;
            blatt.QT_h_max = 20;
            blatt.QR_Tr = 1;
            blatt.CT_aM_CSB = 660;

            Assert.Equal(1.2, blatt.AR_AFS63, 12);
            Assert.Equal(-0.25, blatt.Ah, 12);
            Assert.Equal(0, blatt.Aa, 12);
            Assert.Equal(5, blatt.Vs, 12);
            Assert.Equal(10, blatt.V, 9);
        }

        [Fact]
        public void The_area_of_a_load_category_leaves_out_an_area_of_another_category_connected_to_it()
        {
            var system = new ExtranSystem();
            var parameter = system.CreateEntity<GesamtspeicherVolA102ParameterDO>();
            var bauwerk = system.CreateEntity<BauwerkDO>();
            var gruppe = system.CreateEntity<GruppeDO>();
            bauwerk.EinzugsgebietRef = gruppe;
            var rohr = system.CreateEntity<RohrDO>();
            gruppe.AddEntity(rohr);
            var befestigt = system.CreateEntity<AbflussParameterDO>();
            befestigt.Typ = ETypFlaechenArt.Befestigt;
            var eins = system.CreateEntity<FlaecheDO>();
            eins.ParametersatzRef = befestigt;
            eins.Belastungskategorie = EBelastungskategorie.Eins;
            eins.Groesse = 2;
            eins.HaltungRef = rohr;
            // Drains through the category I area, not to the pipe.
            var zwei = system.CreateEntity<FlaecheDO>();
            zwei.ParametersatzRef = befestigt;
            zwei.Belastungskategorie = EBelastungskategorie.Zwei;
            zwei.Groesse = 3;
            zwei.EinzelflaecheRef = eins;
            var blatt = new CalculationViewModel(parameter, new ObservableCollection<object> { bauwerk });

            blatt.CalculateFlaecheBelastungskategorie1Command.Execute(null);

            Assert.Equal(2, parameter.AngeschlBefFlaechenBK1, 9);
            Assert.Equal(EParameterOrigin.BAUWERK, parameter.AngeschlBefFlaechenBK1Origin);
        }
    }
}
