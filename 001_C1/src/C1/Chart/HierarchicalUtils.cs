/*
 * Turns an items source into a tree of TreeItem nodes. When child item paths are given,
 * ParseDataToHierarchical walks nested child collections through ParseItems and ParseItem.
 * Otherwise ParseFlatItems groups flat rows level by level through ParseFlatDataItem, using one
 * name field per level. Both modes read values through DataUtils and shrink copies of the
 * comma-split field lists as they descend, so the lists handed in are left unchanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class HierarchicalUtils
    {
        public static List<TreeItem> ParseDataToHierarchical(object itemsSource, string binding, string bindingName, string childItemsPath)
        {
            List<TreeItem> items = new List<TreeItem>();
            // Names are split here but not trimmed; only the flat path trims each field.
            List<string> bindingNameList = string.IsNullOrEmpty(bindingName) ? new List<string>() : 
                bindingName.Split(',').ToList();
            if (!string.IsNullOrEmpty(childItemsPath))
            {
                List<string> bindingList = childItemsPath.Split(',').ToList();
                items = ParseItems(itemsSource, binding, bindingNameList, bindingList);
            }
            // only items
            else
            {
                items = ParseFlatItems(itemsSource, binding, bindingNameList);
            }
            return items;
        }

        // Parse data sequence with no hierarchy
        public static List<TreeItem> ParseFlatItems(object itemsSource, string binding, List<string> bindingName)
        {
            List<TreeItem> items = new List<TreeItem>();
            IEnumerable collection = itemsSource as IEnumerable;
            if (collection != null)
            {
                foreach (object item in collection)
                {
                    ParseFlatDataItem(items, item, binding, bindingName);
                }
            }
            return items;
        }

        // Parse data sequence which have multiple-levels hierarchy
        public static List<TreeItem> ParseItems(object itemsSource, string binding, List<string> bindingName, List<string> childItemsPath, TreeItem parentItem = null)
        {
            List<TreeItem> items = new List<TreeItem>();
            IEnumerable collection = itemsSource as IEnumerable;
            if (collection != null)
            {
                foreach (object item in collection)
                {
                    TreeItem curItem = ParseItem(item, binding, bindingName, childItemsPath);
                    // ParseItem's multi-name branch passes its node here as parentItem; its
                    // single-name branch passes none and links the children afterwards.
                    if (parentItem != null)
                    {
                        curItem.ParentItem = parentItem;
                    }
                    items.Add(curItem);
                }
            }
            return items;
        }

        private static TreeItem ParseItem(object item, string binding, List<string> bindingName, List<string> childItemsPath)
        {
            var treeItem = new TreeItem { OriginalItem = item };

            List<string> childListPath;
            string firstPath = string.Empty;
            // With one path, that path is reused at every depth. With several, each depth takes
            // the head and hands the rest to its children, working on a copy so sibling items
            // still see the full list.
            firstPath = childItemsPath.First();
            if (childItemsPath.Count > 1)
            {
                childListPath = CopyList(childItemsPath);
                firstPath = RemoveFirstItem(childListPath);
            }
            else
            {
                childListPath = childItemsPath;
                firstPath = childItemsPath.First();
            }

            // has some level items
            if (bindingName.Count > 1)
            {
                // Each level uses up one name field from a copy. Once a single name remains, the
                // other branch applies and reuses that last name at every deeper level.
                List<string> tempNameList = CopyList(bindingName);
                string itemName = RemoveFirstItem(tempNameList);
                treeItem.NameField = itemName;
                treeItem.Name = DataUtils.GetValue(item, itemName) as string;
                var childValue = DataUtils.GetValue(item, firstPath);
                // the last level,binding use for value
                if (tempNameList.Count == 0)
                {
                    treeItem.Value = GetValue(item, binding);
                }
                else if (childValue != null && childValue is IEnumerable)
                {
                    IEnumerable enumerable = childValue as IEnumerable;
                    // An empty child collection makes the node a leaf that carries its own bound
                    // value, the same as a missing or non-enumerable child value.
                    if (enumerable.GetEnumerator().MoveNext())
                    {
                        treeItem.Items = ParseItems(enumerable, binding, tempNameList, childListPath, treeItem);
                    }
                    else
                    {
                        treeItem.Value = GetValue(item, binding);
                    }
                }
                else
                {
                    treeItem.Value = GetValue(item, binding);
                }
            }
            else
            {
                if (bindingName.Count > 0)
                {
                    treeItem.NameField = bindingName.First();
                    treeItem.Name = DataUtils.GetValue(item, treeItem.NameField) as string;
                }
                // Children found here are parsed with the same single name field and then linked
                // back to this node by the loop below. For a leaf, Items is the empty list made by
                // the TreeItem constructor, so the loop does nothing.
                if (DataUtils.GetValue(item, firstPath) is IEnumerable enumerable && enumerable.GetEnumerator().MoveNext())
                {
                    treeItem.Items = ParseItems(enumerable, binding, bindingName, childListPath);
                }
                else
                {
                    treeItem.Value = GetValue(item, binding);
                }
                foreach (TreeItem child in treeItem.Items)
                {
                    child.ParentItem = treeItem;
                }
            }
            return treeItem;
        }

        private static void ParseFlatDataItem(List<TreeItem> items, object item, string binding, List<string> bindingName)
        {
            List<string> tempNameList = CopyList(bindingName);
            // bindingName must hold at least one field, since First throws on an empty list. A row
            // whose name field is not a string, including null, is dropped at this level and at
            // every level below.
            string bnd = RemoveFirstItem(tempNameList).Trim();
            if (!(DataUtils.GetValue(item, bnd) is string itemName))
            {
                return; // skip also items with null it (filtered items)
            }

            // no more level item
            if (tempNameList.Count == 0)
            {
                // At the last level every row becomes its own leaf, so rows with equal names are
                // not merged.
                var treeItem = new TreeItem
                {
                    Name = itemName,
                    NameField = bnd,
                    Value = GetValue(item, binding)
                };
                items.Add(treeItem);
                treeItem.OriginalFlatItems.Add(item);
                return;
            }
            // has some level items
            else
            {
                // Intermediate levels group rows by name. E.g. fields "Region,City" and rows
                // (East, A, 5) and (East, B, 3) give one East node holding both rows in
                // OriginalFlatItems, with children A and B; its Value comes from the first East
                // row only.
                var targetItems = items.Where(bi => bi.Name.Equals(itemName));
                TreeItem targetItem;
                if (targetItems.Any())
                {
                    targetItem = targetItems.First();
                }
                else
                {
                    targetItem = new TreeItem
                    {
                        Name = itemName,
                        NameField = bnd,
                        Value = GetValue(item, binding)
                    };
                    items.Add(targetItem);
                }
                targetItem.OriginalFlatItems.Add(item);
                ParseFlatDataItem(targetItem.Items, item, binding, tempNameList);
            }
        }

        // copy all element in the list
        private static List<string> CopyList(List<string> list)
        {
            // A fresh list lets callers remove the head without touching a list that sibling items
            // still reuse.
            List<string> target = new List<string>();
            list.ForEach((item) =>
            {
                target.Add(item);
            });
            return target;
        }

        private static string RemoveFirstItem(List<string> list)
        {
            string firstItem = list.First();
            list.RemoveAt(0);
            return firstItem;
        }

        private static double GetValue(object item, string binding)
        {
            // A missing value binding, or a value that DataUtils.IsValid rejects, yields 0 rather
            // than an error.
            if (string.IsNullOrEmpty(binding)) { return 0; }
            double result = DataUtils.ToDouble(DataUtils.GetValue(item, binding));
            if (!DataUtils.IsValid(result))
            {
                return 0;
            }
            return result;
        }
    }
}
