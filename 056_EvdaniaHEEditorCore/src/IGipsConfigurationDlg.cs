// Missing from the first commit: the GIPS configuration dialogs as the window list sees them, written from
// its callers (WinFormWrapper keeps such a dialog under its FensterText, which FrmGipsAreaConfiguration gives).
namespace Evdania.HE_Editor.Core
{
    public interface IGipsConfigurationDlg
    {
        /// <summary>The dialog's name with the configured object type (stays while the title changes).</summary>
        string FensterText { get; }
    }
}
