/*
 * Code-behind for the progress dialog window that only loads its XAML-defined layout.
 */
using System.Windows;

namespace BelsaRix.Views
{
    /// <summary>
    /// Interaktionslogik für ProgressDialog.xaml
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }
    }
}
