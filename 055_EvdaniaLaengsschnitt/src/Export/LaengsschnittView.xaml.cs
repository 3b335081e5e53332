/*
 * Code-behind of the window; its constructor only loads the XAML-defined content through
 * InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evdania.Laengsschnitt.Export
{
    /// <summary>
    /// Interaktionslogik für LaengsschnittView.xaml
    /// </summary>
    public partial class LaengsschnittView : Window
    {
        public LaengsschnittView()
        {
            InitializeComponent();
        }
    }
}
