/*
 * Singleton that creates a rain raster repository for a directory and a repository type. The ASCII
 * type needs a year-named subdirectory, and the HDF5 type needs exactly one file with an HDF
 * extension. The factory then sets the repository's time zone, falling back to the system default,
 * and its UTC offset. Every failure path returns null.
 */
using System;
using System.IO;
using System.Linq;
using Evdania.IO.Logger;
using NodaTime;

namespace Evdania.Extran.Data.DataObjects
{
    public sealed class RegenrasterRepositoryFactory
    {
        public static readonly string[] hdf_ext = new[] { ".hdf", ".h5", ".hdf5", ".he5" };
        public static readonly string[] ascii_ext = new[] { ".asc", ".txt" };

        private static readonly RegenrasterRepositoryFactory instance = new RegenrasterRepositoryFactory();

        private RegenrasterRepositoryFactory()
        {
        }

        public static RegenrasterRepositoryFactory Instance
        {
            get
            {
                return instance;
            }
        }

        private RegenrasterRepository CreateASCIIRepository(string directory)
        {
            var years = Directory.EnumerateDirectories(directory).ToArray();
            int year = 0;

            // Only the first enumerated subdirectory is checked, and enumeration order depends on
            // the file system. Its name must parse as a year above 1800 and not after the current
            // one.
            if (years.Length > 0)
            {
                var yearAsString = new DirectoryInfo(years.First()).Name;

                if (int.TryParse(yearAsString, out year)
                    && year > 1800 && year <= DateTime.Now.Year)
                {
                    return new RegenrasterRepositoryASCII(directory);
                }
            }
            
            return null;
        }

        private RegenrasterRepository CreateHDF5Repository(string directory)
        {
            var hdfFiles = Directory.EnumerateFiles(directory)
                                    .Where(filename => hdf_ext.Contains(Path.GetExtension(filename)))
                                    .ToArray();

            if (hdfFiles.Length != 1)
            {
                // only accept a single HDF5 file
                return null;
            }

            // The path is rebuilt from the directory and the file name alone.
            return new RegenrasterRepositoryHDF(Path.Combine(directory, Path.GetFileName(hdfFiles[0])));
        }

        public RegenrasterRepository CreateRepository(string directory, ERegenrasterRepoType type, TimeSpan offsetToUtc, DateTimeZone zone)
        {
            try
            {
                RegenrasterRepository repo = null;
                if (!Directory.Exists(directory))
                {
                    return repo;
                }

                // Any other type value leaves repo null.
                switch (type)
                {
                    case ERegenrasterRepoType.Ascii:
                        repo = CreateASCIIRepository(directory);
                        break;
                    case ERegenrasterRepoType.Hdf5:
                        repo = CreateHDF5Repository(directory);
                        break;
                }
                if (repo != null)
                {
                    if (zone != null)
                    {
                        repo.Zeitbezugssystem = zone;
                    }
                    else
                    {
                        repo.Zeitbezugssystem = DateTimeZoneProviders.Tzdb.GetSystemDefault();
                    }
                    repo.OffsetToUtc = offsetToUtc;
                }
                return repo;
            }
            catch (Exception e)
            {
                // Exceptions, for example from directory enumeration, are logged and turned into a
                // null result.
                Log.Message(e);
                return null;
            }
        }
    }
}
