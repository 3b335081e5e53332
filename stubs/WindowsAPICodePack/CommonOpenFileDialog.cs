// Stand-in for the Windows API Code Pack's common open dialog (not served by any registry), built on the
// Windows Forms folder and file dialogs. Only the members 056's overflow-rain wizard calls.
using System.Windows.Forms;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    public enum CommonFileDialogResult { None, Ok, Cancel }

    public class CommonOpenFileDialog
    {
        /// <summary>true: a folder is chosen, not a file.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>The chosen folder or file.</summary>
        public string FileName { get; private set; }

        public CommonFileDialogResult ShowDialog()
        {
            if (IsFolderPicker)
            {
                using (var dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog() != DialogResult.OK)
                        return CommonFileDialogResult.Cancel;
                    FileName = dialog.SelectedPath;
                    return CommonFileDialogResult.Ok;
                }
            }
            using (var fileDialog = new OpenFileDialog())
            {
                if (fileDialog.ShowDialog() != DialogResult.OK)
                    return CommonFileDialogResult.Cancel;
                FileName = fileDialog.FileName;
                return CommonFileDialogResult.Ok;
            }
        }
    }
}
