using System.Windows;
using System.Windows.Controls;

namespace evdania.Gui.Wpf.Windows
{
    /// <summary>
    /// Interaction logic for WndGeoSuche.xaml
    /// </summary>
    public partial class WndGeoSuche
    {
        /// <summary>
        /// Erstellt ein neues WndGeoSuche.
        /// </summary>
        public WndGeoSuche()
        {
            // The XAML defines only an empty grid; the window has no behaviour of its own.
            InitializeComponent();
        }
    }
}
