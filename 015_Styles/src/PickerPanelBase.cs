/*
 * A scrollable panel of color buttons with single selection. AddItem puts each item both in Items
 * and in the content element's children and subscribes to its press event. A press on an item
 * reaches SetSelected, which moves the pressed look from the old selection to the new one and
 * raises SelectionChanged2. FinalizeUI unsubscribes all items and restores registry properties
 * once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using C1.Framework;
using C1.Win.Themes;

internal abstract partial class PickerPanelBase<T, STYLE> : ScrollBarPanel, IElementList<T>, IChangeNotifier,
	IStyledElement, IFontPickerHost, IColorPicker
	where T : Element, IColorButton where STYLE : BaseC1FrameworkStyle
{
	private T selected = null;
	private EventHandler SelectionChanged = null;
	
	public event EventHandler SelectionChanged2
	{
		add { SelectionChanged += value; }
		remove { SelectionChanged -= value; }
	}
	/// <summary>
	/// Ignores out-of-range indexes and selects without raising the change event.
	/// </summary>
	public void SelectItemAt( int index )
	{
		if ( ( index < 0 ) || ( index >= Items.Count ) )
			return;
		T item = Items[ index ];
		SetSelected( item, false );			
	}
	public int SelectedIndex
	{
		get
		{
			// Gives -1 when nothing is selected or the selected item is no longer in Items.
			return Items.IndexOf( SelectedItem );
		}
		set
		{
			if ( ( value >= 0 ) && ( value < Items.Count ) )
				SelectedItem = Items[ value ];
		}
	}
	public T SelectedItem
	{
		get
		{
			return selected;
		}
		set
		{
			SetSelected( value, true );
		}
	}
	/// <summary>
	/// With ignoreIfExists false, reselecting the current item does nothing. With it true, as for
	/// item presses, pressing the selected item clears its hot and pressed flags, sets it pressed
	/// again and still notifies. Passing null clears the selection.
	/// </summary>
	protected internal void SetSelected( T item, bool notify, bool ignoreIfExists = false )
	{
		if ( ( !ignoreIfExists ) && ( this.selected == item ) )
			return;
		else if ( this.selected != null )
		{
			this.selected.IsHot = false;
			this.selected.IsPressed = false;
		}
		this.selected = item;
		if ( this.selected != null )
			this.selected.IsPressed = true;
		if ( notify )
			OnSelectionChanged( this, EventArgs.Empty );
	}

	protected IList<T> Items
	{
		get;
		private set;
	} = new List<T>();
	
	protected PickerPanelBase()
	{
	}
	public void AddItem( T item )
	{
		// Duplicate items are ignored, which keeps them from being added to the children twice or
		// subscribed twice.
		if ( !Items.Contains( item ) )
		{
			Items.Add( item );
			ContentElement.Children.Add( item );
			AttachItem( item );
		}
	}
	public void ScrollSelectedIntoView()
	{
		this.ScrollablePanel.ScrollIntoView( SelectedItem );
	}

	#region IStyledElement Members
	public virtual void ApplyStyle( BaseStyle style, int dpi )
	{
		var selectStyle = ExtractStyle( style );
		// The extracted style is cast through object to BaseStyle so that each item's ApplyStyle
		// can accept it; each item then extracts its own style from it.
		ColorListHelper.ForEach( Items, e=>e.ApplyStyle( ( BaseStyle )( object )selectStyle, dpi ) );
	}
	Style IStyledElement.ElementStyle
	{
		get
		{
			return Style;
		}
		set
		{
			Style = value;
		}
	}
	#endregion

	public bool IsFinalized
	{
		get;
		private set;
	}
	protected override void FinalizeUI()
	{
		// The flag makes repeated calls do nothing, so items are never unsubscribed twice and the
		// original properties are restored only once.
		if ( !IsFinalized )
		{
			IsFinalized = true;
			base.FinalizeUI();
			ColorListHelper.ForEach( Items, DetachItem );
			ColorPickerRegistry.RestoreOriginalProperties( this );
		}
	}

	protected virtual void AttachItem( T item )
	{
		( ( IColorButton )item ).Pressed2 += HandleItemSelected;
	}
	protected virtual void DetachItem( T item )
	{
		( ( IColorButton )item ).Pressed2 -= HandleItemSelected;
	}
	protected void OnSelectionChanged( object sender, EventArgs e )
	{
		if ( SelectionChanged != null )
			SelectionChanged( this, e );
	}
	protected void HandleItemSelected( object sender, EventArgs e )
	{
		// The sender must be an item of type T, since it is cast directly.
		SetSelected( ( T )sender, true, true );
	}
}
