/*
 * Container control holding five child controls bound to RohrDO data members.
 */
using Evdania.Gui.Forms;
namespace Evdania.HE_Editor
{
    public partial class UCHaltungFlaechen : EvdaniaControlContainer
    {
        public UCHaltungFlaechen()
        {
            // Creates, binds and adds the child controls.
            InitializeComponent();
        }
    }
}
