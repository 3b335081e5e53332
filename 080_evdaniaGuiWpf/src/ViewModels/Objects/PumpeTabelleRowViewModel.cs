/*
 * Holds one table row with three bindable doubles, Leistung, SchaltpunktSteigend and
 * SchaltpunktFallend. Each setter goes through SetProperty, which stores the value and raises
 * PropertyChanged only when it differs from the current one.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Gui.Wpf.ViewModels.Objects
{
    internal class PumpeTabelleRowViewModel : ObservableObject
    {
        private double _leistung;
        private double _schaltpunktSteigend;
        private double _schaltpunktFallend;

        public double Leistung
        {
            get { return _leistung; }
            set { SetProperty(ref _leistung, value); }
        }

        public double SchaltpunktSteigend
        {
            get { return _schaltpunktSteigend; }
            set { SetProperty(ref _schaltpunktSteigend, value); }
        }

        public double SchaltpunktFallend
        {
            get { return _schaltpunktFallend; }
            set { SetProperty(ref _schaltpunktFallend, value); }
        }
    }
}
