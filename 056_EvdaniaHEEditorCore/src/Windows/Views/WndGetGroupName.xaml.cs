/*
 * Code-behind for a dialog window; the constructor only loads the XAML layout and adds no logic of
 * its own.
 */
using System.Windows;

using Evdania.HE_Editor.Core.Windows.Helper;
using Evdania.Extran.Data.DataObjects;

using Gips.Interface;


namespace Evdania.HE_Editor.Core.Windows.Views
{
    /// <summary>
    /// Interaction logic for WndGetGroupName.xaml
    /// </summary>
    public partial class WndGetGroupName
    {
        public WndGetGroupName()
        {
            InitializeComponent();
        }
    }
}
