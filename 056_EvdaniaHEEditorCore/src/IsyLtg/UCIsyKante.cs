/*
 * Shows five input fields bound to IsyLeitungDO members, all created by InitializeComponent.
 */
namespace Evdania.HE_Editor.Core.IsyLtg
{
    public partial class UCIsyKante : Evdania.Gui.Forms.EvdaniaControlContainer
    {
        public UCIsyKante()
        {
            InitializeComponent();
        }
    }
}
