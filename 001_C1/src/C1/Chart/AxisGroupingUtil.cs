using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
	/// <summary>
	/// A utility that helps the users to prepare Axis Grouping. 
	/// Users do not need to use this utility.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class AxisGroupingUtil
	{
		internal static object GetItemValue(object obj, string binding)
		{
			return DataUtils.GetValue(obj, binding); 
		}
		/// <summary>
		/// Utility method for axis grouping. Users do not need to use.
		/// </summary>
		/// <param name="itemsSource">Items to be grouped</param>
		/// <param name="bindingX">Name of the binding path for the X axis.</param>
		/// <param name="binding">Name of the binding path for getting the values.</param>
		/// <param name="groupNames">Names of the group that are separated by ","</param>
		/// <param name="childItemsPath">name of the path to the child collection</param>
		/// <param name="setttingAction">action in which results will be used.</param>
		public static void PrepareHierarchicalItems(object itemsSource, string bindingX, string binding, string groupNames, string childItemsPath, Action<object, List<IEnumerable<DoubleRange>>> setttingAction)
		{
			IEnumerable<TreeItem> hierarchicalitem = null;
			IEnumerable<TreeItem> treeItems = null;
			// Union drops duplicate names and appends bindingX as the deepest level unless
			// groupNames already holds it. Example: "Region,Country" with "Product" gives
			// "Region,Country,Product".
			IEnumerable<string> bindings = groupNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Union(new string[]{ bindingX });
			string groupnames = string.Join(",", bindings);
			// Get Hierarchical items
			if (childItemsPath == null)
			{
				treeItems = GetTreeItems(itemsSource, binding, groupnames);
				// Collects the items of the deepest level, whose NameField matches the last
				// binding.
				hierarchicalitem = GetTreeItems(treeItems, bindings.LastOrDefault());
			}
			else
			{
				hierarchicalitem = GetTreeItems(HierarchicalUtils.ParseDataToHierarchical(itemsSource, binding, groupnames, childItemsPath), bindings.LastOrDefault());
				// Rebuilds parent Items so they hold only the collected leaves, then returns the
				// top level.
				treeItems = GetChangedTreeItems(hierarchicalitem);
			}
			// original items
			var items = hierarchicalitem.Select(p => p.OriginalItem);
			// One range list per level, deepest level first.
			List<IEnumerable<DoubleRange>> itemsSources = GetItemsSources(treeItems, bindings);
			
			if (setttingAction != null)
			{
				setttingAction(items, itemsSources);
			}

		}

		/// <summary>
		/// Divide items into smaller collections according to given name, value pair.
		/// </summary>
		private static Dictionary<object, List<object>> SeperateByName(System.Collections.IEnumerable items, Func<object, object> func)
		{
			// Items with a null key are dropped. If no item has a key, the method returns null
			// rather than an empty dictionary.
			var dic = new Dictionary<object, List<object>>();
			foreach (var item in items)
			{
				var key = func(item);
				if (key != null)
				{
					//on duplicate key, push all into same key.
					if (dic.Keys.Contains(key))
					{
						dic[key].Add(item);
					}
					else
					{
						dic.Add(key, new List<object>());
						dic[key].Add(item);
					}
				}
			}
			if (!dic.Any())
				return null;
			return dic;
		}

		/// <summary>
		/// convert given items to a tree structure.
		/// </summary>
		private static List<TreeItem> GetTreeItems(object items, string binding, string groupNames, TreeItem parent = null)
		{
			string[] groupnames = groupNames.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			List<TreeItem> list = new List<TreeItem>();
			if (groupnames.Any())
			{
				var first = groupnames.FirstOrDefault();
				var gpitems = items as System.Collections.IEnumerable;
				if (gpitems == null && items is IListSource)
				{
					gpitems = ((IListSource)items).GetList();
				}
				if (gpitems != null)
				{
					var groupeditems = SeperateByName(gpitems, p => GetItemValue(p, first));
					if (groupeditems != null)
					{
						foreach (var kv in groupeditems)
						{
							if (kv.Key != null)
							{
								var treeItem = new TreeItem()
								{
									NameField = first,
									Name = kv.Key.ToString(),
									Value = kv.Value.Sum(p => DataUtils.ToDouble(GetItemValue(p, binding))),
									OriginalItem = kv.Value.FirstOrDefault(),
									ParentItem = parent,
								};
								// The last level keeps its groups even though their Items are
								// null. Inner levels drop a group whose nested grouping found
								// nothing.
								if (groupnames.Count() <= 1)
								{
									treeItem.Items = GetTreeItems(kv.Value, binding, string.Join(",", groupnames.Skip(1)), treeItem);
									list.Add(treeItem);
								}
								else
								{
									treeItem.Items = GetTreeItems(kv.Value, binding, string.Join(",", groupnames.Skip(1)), treeItem);
									if (treeItem.Items != null)
									{
										list.Add(treeItem);
									}
									//nested group
								}
							}
						}
					}
				}
			}
			
			// Returns null, not an empty list, when no group was formed, so callers must handle
			// null.
			if( !list.Any())
				return null;
			return list;
		}
		private static List<IEnumerable<DoubleRange>> GetItemsSources(IEnumerable<TreeItem> treeItems, IEnumerable<string> bindings)
		{
			List<IEnumerable<DoubleRange>> itemsSources = new List<IEnumerable<DoubleRange>> ();
			// parent items doubleranges
			Dictionary<TreeItem, DoubleRange> parentItems = new Dictionary<TreeItem, DoubleRange>();
			// binding.reverse : last binding must be converted into double range first.
			// ex : countryName is X axis value, its last binding always.
			foreach (var axis in bindings.Reverse())
			{
				// Leaves get min = max = their index. A parent spans the smallest min to the
				// largest max of its children. Example: A and B under P1, C under P2 gives A[0,0],
				// B[1,1], C[2,2], P1[0,1], P2[2,2].
				var items = GetTreeItems(treeItems, axis).ToArray();

				Dictionary<TreeItem, DoubleRange> ds = new Dictionary<TreeItem, DoubleRange>();
				for (int i = 0; i < items.Length; i++)
				{
					var item = items[i];
					// A parent with no children in the previous level keeps its own index as its
					// range.
					var parentitemcontainsitem = parentItems.Where(p => p.Key.ParentItem == item);
					var min = (double)i;
					var max = (double)i;
					if (parentitemcontainsitem.Any())
					{
						min = parentitemcontainsitem.Min(p => p.Value.Min);
						max = parentitemcontainsitem.Max(p => p.Value.Max);
					}
					DoubleRange newDoubleRange = new DoubleRange(item.Name, min, max);
					ds.Add(item, newDoubleRange);
				}
				itemsSources.Add(ds.Values);
				//replace
				parentItems = ds;
			}
			return itemsSources;
		}

		private static IEnumerable<TreeItem> GetTreeItems(IEnumerable<TreeItem> treeitems, string axis)
		{
			var list = new List<TreeItem>();
			if (treeitems != null)
			{
				foreach (var item in treeitems)
				{
					if (item.NameField == axis)
					{
						list.Add(item);
					}
					else
					{
						// If a node is not at the requested level, the method descends into the
						// children of every node in the list at once and returns. This assumes all
						// nodes in one list sit at the same depth.
						var checkToNestItems = treeitems.Where(p => p.Items != null && p.Items.Any());
						if (checkToNestItems.Any())
						{
							List<TreeItem> childItemsList = new List<TreeItem>();
							foreach (var childItems in checkToNestItems.Select(p => p.Items))
							{
								childItemsList.AddRange(childItems);
							}
							return GetTreeItems(childItemsList, axis);
						}
					}
				}
			}
			return list;
		}

		private static IEnumerable<TreeItem> GetChangedTreeItems(IEnumerable<TreeItem> treeitems)
		{
			var treelist = new List<TreeItem>();

			foreach (var item in treeitems)
			{
				if (item.ParentItem != null)
				{
					if (!treelist.Contains(item.ParentItem))
					{
						// On the first visit, a parent's existing children are cleared and
						// replaced by the items passed in, so the shared tree is changed in place.
						item.ParentItem.Items.Clear();
						item.ParentItem.Items.Add(item);
						treelist.Add(item.ParentItem);
					}
					else
					{
						item.ParentItem.Items.Add(item);
					}
				}

			}
			if (treelist.Any())
			{
				// Climbs one level per call until no item has a parent.
				return GetChangedTreeItems(treelist);
			}
			return treeitems;
		}

	}
}
