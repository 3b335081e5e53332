/*
 * SelectIcon picks EnabledIcon (or ButtonIcons.DefaultEnabled) when checked and DisabledIcon (or
 * DefaultDisabled) when unchecked. It gives a size-less icon the check box size, stores the state
 * and invalidates. Setting either icon property re-runs SelectIcon with the stored state, so the
 * shown icon follows at once. The constructor starts unchecked with the default unchecked icon,
 * and the ButtonElement2 members pass pressed, hot and invalidation straight to the base element.
 */
using System;
using System.Drawing;
using C1.Framework;

/// <summary>
/// Check state element that shows one icon when checked and another when not.
/// <para>For internal use only.</para>
/// </summary>
internal class DefaultButtonState : CheckBoxBase, RadioButtonState, ICheckIconHost, ButtonElement2, IFocusAware, IAppearanceOwner, IDisposable
{
	#region Fields
	/// <summary>
	/// Changed only by SelectIcon; the IsChecked override reads it.
	/// </summary>
	private bool _isChecked;
	private C1Icon _enabledIcon;
	private C1Icon _disabledIcon;
	#endregion

	#region Ctor
	public DefaultButtonState()
	{
		C1Icon icon = ButtonIcons.DefaultDisabled;
		icon.Size = LayoutDefaults.CheckBoxSize;
		SetIcon(icon);
	}
	#endregion

	#region Properties
	/// <summary>
	/// Icon shown in the checked state.
	/// </summary>
	public C1Icon EnabledIcon
	{
		get { return _enabledIcon; }
		set
		{
			if (_enabledIcon != value)
			{
				_enabledIcon = value;
				SelectIcon(_isChecked);
			}
		}
	}

	/// <summary>
	/// Icon shown in the unchecked state.
	/// </summary>
	public C1Icon DisabledIcon
	{
		get { return _disabledIcon; }
		set
		{
			if (_disabledIcon != value)
			{
				_disabledIcon = value;
				SelectIcon(_isChecked);
			}
		}
	}
	#endregion

	#region Methods
	public void SelectIcon(bool isChecked)
	{
		C1Icon icon = EnabledIcon == null ? ButtonIcons.DefaultEnabled : EnabledIcon;
		if (!isChecked)
		{
			icon = DisabledIcon == null ? ButtonIcons.DefaultDisabled : DisabledIcon;
		}
		// An icon with an empty size is resized in place to the check box size before use.
		if (icon.Size.IsEmpty)
		{
			icon.Size = LayoutDefaults.CheckBoxSize;
		}
		SetIcon(icon);
		_isChecked = isChecked;
		Invalidate();
	}
	#endregion

	#region Overrides
	protected override bool IsChecked
	{
		get { return _isChecked; }
	}

	protected override Rectangle GetChildBounds()
	{
		// Uses the first content child's bounds in root coordinates, grown by one DPI-scaled unit
		// on each side, or Rectangle.Empty when there are no children.
		if (ContentPanel.HasChildren)
		{
			Rectangle bounds = ContentPanel.Children[0].GetBounds(Root, true, true);
			int inflate = ScaleToDeviceDPI(1);
			bounds.Inflate(inflate, inflate);
			return bounds;
		}
		return Rectangle.Empty;
	}

	protected override bool IsEllipse
	{
		// Drawn as an ellipse only when there is no text and only the icon is shown.
		get { return string.IsNullOrEmpty(Text) && ShowIconOnly; }
	}
	#endregion

	#region ButtonElement2 members
	bool ButtonElement2.IsPressed
	{
		get { return base.IsPressed; }
		set { base.IsPressed = value; }
	}

	bool ButtonElement2.IsHot
	{
		get { return base.IsHot; }
		set { base.IsHot = value; }
	}

	void ButtonElement2.InvalidateElement()
	{
		Invalidate();
	}
	#endregion
}
