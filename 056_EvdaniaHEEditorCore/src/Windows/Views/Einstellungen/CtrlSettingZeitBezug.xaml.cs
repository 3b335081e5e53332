/*
 * Code-behind for a settings user control; the constructor only loads the XAML layout, so all
 * behaviour comes from the markup.
 */
using System.Windows.Controls;
using Evdania.HE_Editor.Core.Windows.Helper;
namespace Evdania.HE_Editor.Core.Windows.Views.Einstellungen
{
    /// <summary>
    /// Interaction logic for CtrlSettingZeitBezug.xaml
    /// </summary>
    public partial class CtrlSettingZeitBezug : UserControl
    {
        public CtrlSettingZeitBezug()
        {
            InitializeComponent();
        }
    }
}
