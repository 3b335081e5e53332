/*
 * Display wrapper around a configured version for the selection list. It is built from an
 * ACVersion through the base constructor and adds bindable colours, font weight, tooltip and an
 * IsStandard flag that raises change notifications. IsBRX marks entries whose nickname starts with
 * "BRX"; a null nickname counts as not BRX.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Gips.Start.ViewModel
{
    public class ProgramToStart: ACVersion, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName]string propName = "")
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        public bool IsBRX => this.Nickname?.StartsWith("BRX")??false;

        public Brush Brush => IsBRX ? Brushes.MistyRose : Brushes.AliceBlue;

        private bool isStandard;
        public bool IsStandard
        {
            get => this.isStandard;
            set
            {
                this.isStandard = value;
                this.OnPropertyChanged("IsStandard");
                // Re-notifies the two preferred-display properties so bound list items redraw.
                this.OnPropertyChanged("PreferredFontWeight");
                this.OnPropertyChanged("PreferredForeground");
            }
        }

        /// <summary>
        /// Startable entries are bold, others ultra light.
        /// </summary>
        public string PreferredFontWeight => this.IsStartable ? "Bold" : "UltraLight";

        /// <summary>
        /// Red for the standard entry, light grey otherwise.
        /// </summary>
        public Brush PreferredForeground => this.IsStandard ? Brushes.Red : Brushes.LightGray;

        public Brush Foreground => this.IsStartable ? Brushes.Green : Brushes.Black;

        public string ToolTip => this.IsStartable ? Gips.Start.Properties.Resources.Installiert : Gips.Start.Properties.Resources.NichtVerwendbar;

        public ProgramToStart(ACVersion aCVersion): base(aCVersion)
        {
        }

        public ProgramToStart():base()
        {
        }
    }
}
