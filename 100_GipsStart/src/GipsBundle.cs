/*
 * Installs and removes a bundle folder in the plug-in directory under Program Files. CopyFiles
 * copies the folder that sits beside the running assembly, but only when the destination is
 * missing and the source exists. DeleteFiles removes the destination recursively. Both methods
 * swallow every exception, so callers get no failure signal.
 */
using System;
using System.IO;
using System.Reflection;

namespace Gips.Start
{
    public class GipsBundle
    {
        private static string DirectoryNameSource = "Evdania GIPS.bundle";
        private static string DirectoryNameDestination = "Evdania GIPS.bundle";

        private DirectoryInfo GetDestinationDirectory()
        {
            return new DirectoryInfo(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + "\\Autodesk\\ApplicationPlugins\\" + GipsBundle.DirectoryNameDestination);
        }

        public bool Exists()
        {
            return GetDestinationDirectory().Exists;
        }

        public void CopyFiles()
        {
            try
            {
                var dirDest = GetDestinationDirectory();

                // An existing destination is left untouched, so files already installed are never
                // updated by this method.
                if (dirDest.Exists)
                    return;

                var dirSrc = new DirectoryInfo(new FileInfo(Assembly.GetExecutingAssembly().Location).DirectoryName + "\\" + DirectoryNameSource);
                if (!dirSrc.Exists)
                    return;

                HelperClass.CopyFiles(dirSrc, dirDest);
            }
            catch (Exception)
            {
            }
        }

        public void DeleteFiles()
        {
            try
            {
                var dirDest = GetDestinationDirectory();
                Directory.Delete(dirDest.FullName, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
