using System.IO;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    public class DataOutsideOfDb
    {
        /// <summary>
        /// A null or empty path counts as present, since there is nothing to look for.
        /// evdaniaSystem is only used when a path is given.
        /// </summary>
        public static bool CheckExistFile(string filePathRelative, EvdaniaSystem evdaniaSystem)
        {
            if (!string.IsNullOrEmpty(filePathRelative))
            {
                if (!File.Exists(GetFilePathAbsolut(filePathRelative, evdaniaSystem)))
                {
                    return false;
                }
                return true;
            }
            
            return true;
        }

        public static string GetFilePathAbsolut(string filePathRelative, EvdaniaSystem evdaniaSystem)
        {
            if (string.IsNullOrEmpty(filePathRelative))
            {
                return "";
            }

            // Relative paths are resolved against the model database directory. Path.Combine
            // returns an already rooted path unchanged.
            string currentDir = evdaniaSystem.ModelDatabase.DatabaseDirectory;
        
            return Path.Combine(currentDir, filePathRelative);
        }
    }
}
