// Stand-in for Ookii.Dialogs.Wpf (not served): the folder dialog, handing on to the Windows Forms folder dialog
// (which Mono runs). ShowDialog answers true when a folder was chosen.
namespace Ookii.Dialogs.Wpf
{
    public class VistaFolderBrowserDialog
    {
        public string SelectedPath { get; set; } = string.Empty;

        public bool ShowNewFolderButton { get; set; } = true;

        public string Description { get; set; } = string.Empty;

        public bool? ShowDialog()
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog
                   { SelectedPath = SelectedPath, ShowNewFolderButton = ShowNewFolderButton, Description = Description })
            {
                bool gewaehlt = dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK;
                if (gewaehlt)
                {
                    SelectedPath = dialog.SelectedPath;
                }
                return gewaehlt;
            }
        }
    }
}
