using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using System.Windows;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for WndRingraumeinschraenkungError.xaml
    /// </summary>
    public partial class WndRingraumeinschraenkungError
    {
        /// <summary>
        /// Erfolgreich
        /// </summary>
        public List<RohrDO> RingraumApplied { get; set; }
        /// <summary>
        /// Fehlerhaft
        /// </summary>
        public List<RohrDO> RingraumFailed { get; set; }

        /// <summary>
        /// Erstellt ein neues WndRingraumeinschraenkungError.
        /// </summary>
        /// <param name="ringraumApplied"></param>
        /// <param name="ringraumFailed"></param>
        public WndRingraumeinschraenkungError(List<RohrDO> ringraumApplied, List<RohrDO> ringraumFailed)
        {
            InitializeComponent();

            // The lists are kept by reference, so changes the caller makes to them after
            // construction show in the grids only if the grids are refreshed.
            RingraumApplied = ringraumApplied;
            RingraumFailed = ringraumFailed;

            // The first grid lists the pipes where the annulus was applied and the second those
            // where it failed; either may be empty.
            DataGridRingraumeinschraenkungSuccess.ItemsSource = RingraumApplied;
            DataGridRingraumeinschraenkungFailed.ItemsSource = RingraumFailed;

        }

        /// <summary>
        /// OnClick
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult already closes a window shown with ShowDialog; the Close call
            // also covers a window opened with Show.
            DialogResult = true;
            Close();
        }
    }
}
