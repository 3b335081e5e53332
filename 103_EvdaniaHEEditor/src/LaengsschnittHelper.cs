using System;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// The longitudinal section migrator the editor registers (EvdaniaSystem.GipsLaengsschnittMigrator); no part held
    /// it (085's LaengsschnittHelper is the viewer's section helper). Written from its caller, ExtranSystem's
    /// MigrateGipsLaengsschnittFile ("nimmt die .prjcfg in die DB auf"): a section file of the model is recorded in the
    /// model as a ProjektEinstellgDateiDO (its path relative to the model database), once. The older GIPS section
    /// configurations in the file are not taken over: their migration classes are in no part.
    /// </summary>
    public class LaengsschnittHelper : IGipsLaengsschnittMigrator
    {
        public void MigrateGipsLaengsschnittFile(EvdaniaSystem system, string path)
        {
            if (!(system is ExtranSystem extranSystem) || string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return;
            }
            string ordner = Path.GetDirectoryName(Path.GetFullPath(system.ModelDatabaseName));
            string voll = Path.GetFullPath(path);
            string speicherort = voll.StartsWith(ordner + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)
                ? voll.Substring(ordner.Length + 1)
                : voll;
            bool vorhanden = extranSystem.GetList<ProjektEinstellgDateiDO>().Any(d =>
                string.Equals(d.Speicherort, speicherort, StringComparison.OrdinalIgnoreCase)
                || string.Equals(d.Speicherort, voll, StringComparison.OrdinalIgnoreCase));
            if (!vorhanden)
            {
                extranSystem.AddNew(new ProjektEinstellgDateiDO { Name = Path.GetFileNameWithoutExtension(voll), Speicherort = speicherort });
            }
        }
    }
}
