/*
 * Prefills an OpenFileDialog from a path: if the path's folder exists, it becomes the initial
 * directory and only the file name is set; otherwise, or if FileInfo rejects the path, the whole
 * string is used as the file name.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    public static class HelperClassOpenFileDialog
    {
        public static void SetFile(OpenFileDialog ofd, string name)
        {
            string curfile = name;
            try
            {
                var fi = new FileInfo(name);
                if (Directory.Exists(fi.DirectoryName))
                {
                    ofd.InitialDirectory = fi.DirectoryName;
                    curfile = fi.Name;
                }
            }
            catch (Exception)
            {
            }
            ofd.FileName = curfile;
        }
    }
}
