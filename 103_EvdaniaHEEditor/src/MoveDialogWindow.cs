using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// Places the next file dialog the program opens at a given screen point; no part held it. Written from its one
    /// caller (the main window's File > Open): the dialog is looked for among the program's open windows while it
    /// opens (a timer on the UI thread, as the modal dialog blocks the caller) and moved once it is there.
    /// </summary>
    public static class MoveDialogWindow
    {
        public static void MoveOpenFileDialogWhenOpened(Point position)
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 50 };
            int versuche = 0;
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
                if (dialog != null)
                {
                    dialog.Location = position;
                }
                if (dialog != null || ++versuche > 40)
                {
                    timer.Stop();
                    timer.Dispose();
                }
            };
            timer.Start();
        }
    }
}
