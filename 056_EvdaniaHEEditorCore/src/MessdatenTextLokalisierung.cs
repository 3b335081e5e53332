/*
 * Builds a lookup from the localized display text of each EMessdatenSpaltenTyp value to that
 * value's integer, using the catalog held by EditorManager.Manager.
 */
using System;
using System.Collections.Generic;
using Evdania.ImportExport.MessdatenImport;
using Evdania.ImportExport.MessdatenImport.MessdatenEnums;

namespace Evdania.HE_Editor.Core
{
    public class MessdatenTextLokalisierung
    {

        /// <summary>
        /// Lädt ein Wörterbuch mit den lokalisierten Zielparametern.
        /// Key = Übersetzter Ziel-Name
        /// Value = Referenz auf das Element in MessdatenEnums.EMessdatenSpaltenTyp
        /// </summary>
        /// <returns>Dictionary</returns>
        public static Dictionary<string, int> LoadLocalizedTargetTablesDict()
        {
            var localizedDictionary = new Dictionary<string, int>();
            // Without a catalog the dictionary is returned empty rather than null.
            if (EditorManager.Manager.Katalog != null)
            {
                foreach (var enumElement in Enum.GetValues(typeof(EMessdatenSpaltenTyp)))
                {
                    var enumString =
                        EditorManager.Manager.Katalog.GetEnumString(typeof(EMessdatenSpaltenTyp), (int)enumElement);
                    // If two values translate to the same text, only the first one enumerated is
                    // kept. Enum.GetValues yields values in ascending order, so if values 3 and 7
                    // share a text, 3 is kept.
                    if (!localizedDictionary.ContainsKey(enumString))
                        localizedDictionary.Add(enumString, (int)enumElement);
                }
            }
            return localizedDictionary;
        }
    }
}
