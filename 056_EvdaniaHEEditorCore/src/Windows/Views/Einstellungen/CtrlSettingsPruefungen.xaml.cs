/*
 * Code-behind for a settings user control that only loads its XAML layout, with no own logic.
 */
using System.Windows.Controls;

namespace Evdania.HE_Editor.Core.Windows.Views.Einstellungen
{
    /// <summary>
    /// Interaction logic for CtrlSettingsPruefungen.xaml
    /// </summary>
    public partial class CtrlSettingsPruefungen : UserControl
    {
        public CtrlSettingsPruefungen()
        {
            InitializeComponent();
        }
    }
}
