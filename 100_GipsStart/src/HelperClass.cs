/*
 * Recursively copies a directory tree, creating each destination folder and copying subdirectories
 * before the files at the current level.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Gips.Start
{
    public class HelperClass
    {

        public static void CopyFiles(DirectoryInfo sourceDir, DirectoryInfo destDir)
        {
            // Limits file-copy error messages to one per call; each recursive call has its own
            // flag, so a tree can still show several messages.
            bool error = true;

            // create destination directory
            try { Directory.CreateDirectory(destDir.FullName); }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
                return;
            }

            // copy subdirectories
            foreach (DirectoryInfo sourceSubDir in sourceDir.GetDirectories())
            {
                DirectoryInfo destSubDir = new DirectoryInfo(destDir.FullName + @"\" + sourceSubDir.Name);
                CopyFiles(sourceSubDir, destSubDir);
            }

            // copy files
            foreach (FileInfo file in sourceDir.GetFiles())
            {
                // File.Copy without overwrite throws when the target exists; the error is reported
                // at most once and the loop continues.
                try { File.Copy(file.FullName, destDir.FullName + @"\" + file.Name); }
                catch (Exception ex)
                {
                    if (error)
                    {
                        MessageBox.Show(ex.Message);
                        error = false;
                    }
                }
            }
        }
    }
}
