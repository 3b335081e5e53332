/*
 * Collection editor that creates only C1TreeColumn items. When the edited collection belongs to a
 * C1TreeView, each new column gets the localized default column name as both its Name and
 * HeaderText.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace C1.Win.TreeView.Design
{
	/// <summary>
	/// Summary description for ColumnCollectionEditor.
	/// </summary>
	internal class ColumnCollectionEditor : CollectionEditor
	{
		public ColumnCollectionEditor(Type type)
		  : base(type)
		{

		}

		protected override Type CreateCollectionItemType()
		{
			return typeof(C1TreeColumn);
		}


		protected override Type[] CreateNewItemTypes()
		{
			Type[] itemTypes = new Type[1];
			itemTypes[0] = typeof(C1TreeColumn);
			return itemTypes;
		}

		protected override object CreateInstance(Type itemType)
		{
			object item = base.CreateInstance(itemType);
			C1TreeColumn c = item as C1TreeColumn;
            // Default naming applies only when Context exists and its Instance is a C1TreeView;
            // otherwise the base-created item is returned as it is.
            if (c != null && Context != null && Context.Instance is C1TreeView)
			{
                c.Name = Localization.DesignStrings.NewColName;
                c.HeaderText = Localization.DesignStrings.NewColName;
			}
			return item;
		}
	}
}
