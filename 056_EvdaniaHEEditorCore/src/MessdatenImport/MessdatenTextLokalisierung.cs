/*
 * Builds a lookup from the catalog's display text for each EMessdatenSpaltenTyp value to that
 * value's integer. It returns an empty dictionary when EditorManager.Manager.Katalog is null.
 */
using System;
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core.MessdatenImport
{
    public class MessdatenTextLokalisierung
    {
        public static Dictionary<string, int> LoadLocalizedTargetTablesDict()
        {
            var dict = new Dictionary<string, int>();

            if (EditorManager.Manager.Katalog != null)
            {
                foreach (var value in Enum.GetValues(typeof(ImportExport.MessdatenImport.MessdatenEnums.EMessdatenSpaltenTyp)))
                {
                    var str = EditorManager.Manager.Katalog.GetEnumString(typeof(ImportExport.MessdatenImport.MessdatenEnums.EMessdatenSpaltenTyp), (int)value);

                    // When two values share the same text, the first in enumeration order keeps
                    // the entry.
                    if (!dict.ContainsKey(str))
                    {
                        dict.Add(str, (int)value);
                    }
                }
            }

            return dict;
        }
    }
}
