/*
 * Report items keyed by their property Name. TryGetValue returns false until an item with a
 * non-null name is added, because the lookup dictionary stays null until then.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace C1.Ssrs.RplReader.Recs
{
	public class ReportItemCollection : KeyedCollection<string, ReportItem>
	{
		public bool TryGetValue(string name, out ReportItem ri)
		{
			if (Dictionary == null)
			{
				ri = null;
				return false;
			}
			return Dictionary.TryGetValue(name, out ri);
		}

		protected override string GetKeyForItem(ReportItem item)
		{
			return item.Properties == null ? null : item.Properties.Name;
		}
	}

}
