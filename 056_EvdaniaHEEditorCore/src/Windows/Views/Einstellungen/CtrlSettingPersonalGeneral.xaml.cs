/*
 * Code-behind for a settings user control that only loads its XAML layout and adds no logic of its
 * own.
 */
using System.Windows.Controls;

namespace Evdania.HE_Editor.Core.Windows.Views.Einstellungen
{
    /// <summary>
    /// Interaction logic for CtrlSettingPersonalGeneral.xaml
    /// </summary>
    public partial class CtrlSettingPersonalGeneral : UserControl
    {
        public CtrlSettingPersonalGeneral()
        {
            InitializeComponent();
        }
    }
}
