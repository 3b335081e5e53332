/*
 * Gives a user control optional custom actions and a settable dialog-closed flag.
 */
namespace Evdania.Gui.Forms
{
    public interface IUserControlWithCustomAction
    {
        IObjektDialogCustomActions? CustomActions { get; set; }
        bool DialogIsClosed { get; set; }
    }
}
