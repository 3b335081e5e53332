/*
 * A collection of FragmentControl items, each of which links a RenderInputFragment to a Windows
 * Forms Control and a page index. HostOwner casts the owner to C1DocumentPreviewHandler. Lookups
 * by fragment or by control scan the list in order and return -1 or null when nothing matches.
 * Items are disposed when the collection is cleared or their page is removed. The focused item is
 * held in a separate field, not in the list.
 */
using System;
using System.Collections.Generic;
using C1.FenleVel;
using System.Windows.Forms;

#region RenderInputCollection
internal class RenderInputCollection : OwnedCollection
{
	public RenderInputCollection(ICollectionOwner owner) : base(owner)
	{ }

	protected override void OnClear()
	{
		foreach (FragmentControl c in this)
			c.Dispose();
	}

	public int IndexOfItem(FragmentControl item)
	{
		return InnerList.IndexOf(item);
	}

	public int AddItem(FragmentControl item)
	{
		return base.AddInt(item);
	}

	public int IndexOfFragment(RenderInputFragment fragment)
	{
		for (int i = 0; i < Count; i++)
			if (this[i].Fragment == fragment)
				return i;
		return -1;
	}

	public int IndexOfControl(Control control)
	{
		for (int i = 0; i < Count; i++)
			if (this[i].Control == control)
				return i;
		return -1;
	}

	public FragmentControl FindByFragment(RenderInputFragment fragment)
	{
		int idx = IndexOfFragment(fragment);
		if (idx != -1)
			return this[idx];
		return null;
	}

	public FragmentControl FindByControl(Control control)
	{
		int idx = IndexOfControl(control);
		if (idx != -1)
			return this[idx];
		return null;
	}

	// sort controls by position on the screen and correct their TabIndexes accordingly
	public void ReassignTabIndexes()
	{
		// Items are sorted top to bottom, then left to right within equal Y. For example, controls
		// at (50,10), (5,20) and (0,10) become (0,10), (50,10), (5,20) and get TabIndex 0, 1 and
		// 2.
		InnerList.Sort(TabOrderComparer.Instance);
		for (int i = 0; i < Count; i ++)
			this[i].Control.TabIndex = i;
	}

	public void RemoveByTag(int pageIdx)
	{
		// Matching is by PageIdx. The loop runs backward so that RemoveAt does not shift items it
		// has not yet checked.
		for (int i = Count - 1; i >= 0; i--)
		{
			if (this[i].PageIdx == pageIdx)
			{
				this[i].Dispose();
				RemoveAt(i);
			}
		}
	}

	public C1DocumentPreviewHandler HostOwner
	{
		get { return (C1DocumentPreviewHandler)(object)base.Owner; }
	}

	public FragmentControl CurrentItem
	{
		get { return focused; }
		set { focused = value; }
	}

	public RenderInputFragment CurrentFragment
	{
		get
		{
			// CurrentFragment is null while no item is focused.
			if (focused != null)
				return focused.Fragment;
			return null;
		}
	}

	[System.Runtime.CompilerServices.IndexerName("Index")]
	public new FragmentControl this[int index]
	{
		get
		{
			return (FragmentControl)InnerList[index];
		}
	}

	#region Private data

	FragmentControl focused;

	#region class TabOrderComparer

	private class TabOrderComparer : System.Collections.IComparer
	{
		int System.Collections.IComparer.Compare(object x, object y)
		{
			FragmentControl c1 = (FragmentControl)x,
							c2 = (FragmentControl)y;
			// Control positon
			if (c1.Control.Location.Y == c2.Control.Location.Y)
				return c1.Control.Location.X - c2.Control.Location.X;
			else
				return c1.Control.Location.Y - c2.Control.Location.Y;
		}

		public static TabOrderComparer Instance = new TabOrderComparer();
	}

	#endregion

	#endregion

}
#endregion
