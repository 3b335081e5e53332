/*
 * Renames a list of objects from a table of old-name/new-name pairs. ValidateMapping checks the
 * pairs and the current names, then splits the work into two maps. ApplyRenaming applies them in
 * two passes. The first pass gives each object its new name, or a temporary name where that new
 * name is still held by another object. The second pass turns each temporary name into the final
 * one. Any broken rule throws before either pass runs, so nothing is renamed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Win.Input;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms.Properties;

namespace Evdania.Gui.Forms.BatchRenaming
{
    internal class BatchRenamer
    {
        public void ApplyRenaming(List<EvdaniaObjektDO> objectsToRename, EvdaniaKeyValuePair<string, string>[] pairs)
        {
            ValidateMapping(objectsToRename, pairs, out var firstMapping, out var secondMapping);
            RenameIdsForElement(objectsToRename, firstMapping);
            // This pass only touches objects that got a temporary name in the first pass. For
            // example, swapping A and B gives A to tmp and B to A, then tmp to B.
            RenameIdsForElement(objectsToRename, secondMapping);
        }

        private void ValidateMapping(List<EvdaniaObjektDO> objectsToRename, EvdaniaKeyValuePair<string, string>[] pairs, out IDictionary<string, string> firstMapping, out IDictionary<string, string> secondMapping)
        {
            var mapping = new Dictionary<string, string>();
            firstMapping = new Dictionary<string, string>();

            for (int i = 0; i < pairs.Length; i++)
            {
                var pair = pairs[i];
                // An old name may appear only once in the pairs. Row numbers in the message are
                // 1-based.
                if (mapping.ContainsKey(pair.Key))
                {
                    throw new ValidationException(string.Format(Resources.ZweitesVorkommenVonNameInZeile, pair.Key, i+1));
                }
                mapping[pair.Key] = pair.Value;
            }

            for (int i = 0; i < mapping.Count; i++)
            {
                var pair = mapping.ElementAt(i);
                if (pair.Key == string.Empty || pair.Value == string.Empty)
                {
                    throw new ValidationException(string.Format(Resources.LeereZeichenketteInZeile, i+1));
                }
                // Pairs that keep the same name are dropped, so they neither rename anything nor
                // count as a new name below.
                if (pair.Value != pair.Key)
                {
                    firstMapping.Add(pair);
                }
            }

            var originalObjNames = new HashSet<string>();
            foreach (var objectToRename in objectsToRename)
            {
                var currentObjName = objectToRename.Name;
                if (originalObjNames.Contains(currentObjName))
                {
                    throw new ValidationException(string.Format(Resources.NichtEindeutigerNameInDieserTabelle, currentObjName));
                }
                originalObjNames.Add(currentObjName);
            }

            // Old names that match no object are dropped. ToArray lets keys be removed during the
            // loop.
            foreach (var keyToRemove in firstMapping.Keys.ToArray())
            {
                if (!originalObjNames.Contains(keyToRemove))
                {
                    firstMapping.Remove(keyToRemove);
                }
            }

            // These are the names that stay unchanged. A new name may clash neither with these nor
            // with another new name. With objects A and B, mapping only A to B throws, and so does
            // mapping A to C plus B to C.
            var usableObjNames = new HashSet<string>();
            foreach (var currentExistingKey in originalObjNames)
            {
                if (!firstMapping.ContainsKey(currentExistingKey))
                {
                    usableObjNames.Add(currentExistingKey);
                }
            }

            foreach (var currentValue in firstMapping.Values.ToArray())
            {
                if (usableObjNames.Contains(currentValue))
                {
                    throw new ValidationException(string.Format(Resources.SpalteMitDenNeuenNamenEnthaeltDenDoppeltenNamen, currentValue));
                }
                usableObjNames.Add(currentValue);
            }

            secondMapping = new Dictionary<string, string>();
            for (int i = 0; i < firstMapping.Count; i++)
            {
                var currentMapping = firstMapping.ElementAt(i);
                // A new name that an object still holds before renaming is routed through a
                // temporary name. By the check above, that object is itself being renamed. This
                // way the first pass never leaves two objects with the same name.
                if (originalObjNames.Contains(currentMapping.Value))
                {
                    // A default GUID string has 36 characters, so it is always cut to its first
                    // 30.
                    string newGeneratedName = Guid.NewGuid().ToString();
                    if (newGeneratedName.Length > 30)
                    {
                        newGeneratedName = newGeneratedName.Substring(0, 30);
                    }
                    firstMapping[currentMapping.Key] = newGeneratedName;
                    secondMapping[newGeneratedName] = currentMapping.Value;
                }
            }
        }

        private void RenameIdsForElement(List<EvdaniaObjektDO> objectsToRename, IDictionary<string, string> mapping)
        {
            // An empty map returns at once. Otherwise each object whose current name is a key
            // takes the mapped name.
            if (!mapping.Keys.ToArray().Any()) return;
            foreach (var objectToRename in objectsToRename)
            {
                if (!mapping.ContainsKey(objectToRename.Name)) continue;
                objectToRename.Name = mapping[objectToRename.Name];
            }
        }
    }
}
