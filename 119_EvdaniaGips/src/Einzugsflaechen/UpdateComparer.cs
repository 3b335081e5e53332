/*
 * Orders pipe entries by pipe name and single-inflow entries by name, and writes a list of either
 * kind as semicolon-separated lines to one fixed file in the temp folder. Both Write overloads use
 * the same path, so each call replaces whatever the previous call wrote.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using System.IO;

namespace Evdania.Gips.Einzugsflaechen
{
    public class UpdateComparer : IComparer<KeyValuePair<RohrDO, Tuple<double, double>>>, IComparer<EinzeleinleiterDO>
    {
        public int Compare(KeyValuePair<RohrDO, Tuple<double, double>> x, KeyValuePair<RohrDO, Tuple<double, double>> y)
        {
            // Equal keys, including two null keys, give 0 here, so the following checks see at
            // most one null and put it first.
            if (x.Key == y.Key) return 0;
            if (x.Key == null) return -1;
            if (y.Key == null) return 1;

            return string.Compare(x.Key.Name, y.Key.Name);
        }

        public int Compare(EinzeleinleiterDO x, EinzeleinleiterDO y)
        {
            // A null item is compared through a null name, so it sorts with null-named items ahead
            // of named ones.
            return string.Compare(x?.Name, y?.Name);
        }

        public void Write(List<KeyValuePair<RohrDO, Tuple<double, double>>> list)
        {
            string file = Path.Combine(Path.GetTempPath(), @"UpdateComparerFile.txt");

            if (File.Exists(file))
            {
                File.Delete(file);
            }

            using (StreamWriter writer = new StreamWriter(file))
            {
                list.ForEach(kvp =>
                {
                    // Doubles use the current culture, e.g. name R1 with 1.5 and 2 gives
                    // "R1;1.5;2", or "R1;1,5;2" under German settings.
                    string line = kvp.Key.Name + ";" + kvp.Value.Item1.ToString() + ";" + kvp.Value.Item2.ToString();
                    writer.WriteLine(line);
                });
            }
        }

        public void Write(List<EinzeleinleiterDO> list)
        {
            string file = Path.Combine(Path.GetTempPath(), @"UpdateComparerFile.txt");

            if (File.Exists(file))
            {
                File.Delete(file);
            }

            using (StreamWriter writer = new StreamWriter(file))
            {
                list.ForEach(eel =>
                {
                    // Rohr is written through its string conversion; a null Rohr leaves the last
                    // field empty.
                    string line = eel.Name + ";" + eel.Zufluss.ToString() + ";" + eel.Rohr;
                    writer.WriteLine(line);
                });
            }
        }
    }
}
