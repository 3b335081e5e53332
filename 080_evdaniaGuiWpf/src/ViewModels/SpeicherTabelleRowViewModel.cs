/*
 * Holds one row of a storage table (heights, surface and volume) as observable properties. The
 * CommunityToolkit SetProperty call raises change notifications only when the new value differs
 * from the stored one.
 */
using CommunityToolkit.Mvvm.ComponentModel;

namespace evdania.Gui.Wpf.ViewModels
{
    internal class SpeicherTabelleRowViewModel : ObservableObject
    {
        /// <summary>
        /// Both heights are nullable and may be left unset, while surface and volume default to 0.
        /// </summary>
        private double? _relativeHeight;
        private double? _absoluteHeight;
        private double _surface;
        private double _volume;

        public double? RelativeHeight
        {
            get => _relativeHeight;
            set => SetProperty(ref _relativeHeight, value);
        }

        public double? AbsoluteHeight
        {
            get => _absoluteHeight;
            set => SetProperty(ref _absoluteHeight, value);
        }

        public double Surface
        {
            get => _surface;
            set => SetProperty(ref _surface, value);
        }
        
        public double Volume
        {
            get => _volume;
            set => SetProperty(ref _volume, value); 
        }
    }
}
