// Stand-in for Ookii.Dialogs.Wpf (not served): the save dialog the hub uses, handing on to WPF's
// own save dialog.
namespace Ookii.Dialogs.Wpf
{
    public class VistaSaveFileDialog
    {
        public string FileName { get; set; } = string.Empty;

        public string Filter { get; set; } = string.Empty;

        public bool? ShowDialog() => ShowDialog(null);

        public bool? ShowDialog(System.Windows.Window owner)
        {
            var dialog = new Microsoft.Win32.SaveFileDialog { FileName = FileName, Filter = Filter };
            var result = dialog.ShowDialog(owner);
            FileName = dialog.FileName;
            return result;
        }
    }
}
