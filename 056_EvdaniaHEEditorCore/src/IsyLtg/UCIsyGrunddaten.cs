/*
 * Shows seven input fields bound to IsyAnschlusspunktDO members, plus a comment label.
 */
namespace Evdania.HE_Editor.Core.IsyLtg
{
    public partial class UCIsyGrunddaten : Evdania.Gui.Forms.EvdaniaControlContainer
    {
        public UCIsyGrunddaten()
        {
            InitializeComponent();
        }
    }
}
