/*
 * Code-behind for a settings user control whose constructor only loads the XAML layout; everything
 * it shows is defined in the markup.
 */
using System.Windows;
using System.Windows.Controls;
using Evdania.HE_Editor.Core.Windows.Helper;
namespace Evdania.HE_Editor.Core.Windows.Views.Einstellungen
{
    /// <summary>
    /// Interaction logic for CtrlSettingsDatabaseProject.xaml
    /// </summary>
    public partial class CtrlSettingsDatabaseProject : UserControl
    {
        public CtrlSettingsDatabaseProject()
        {
            InitializeComponent();
        }
    }
}
