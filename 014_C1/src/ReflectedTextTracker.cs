/*
 * Reads the selection of control types it cannot reference directly, through their public
 * SelectionStart and SelectionLength properties via reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

internal class ReflectedTextTracker : ImeTrackerBase
{
	private Control textBox;
	private PropertyInfo selectionStart_Property;
	private PropertyInfo selectionLength_Property;

	public ReflectedTextTracker(Control TextBox)
		: base(TextBox)
	{
		Type controlType = TextBox.GetType();
		textBox = TextBox;
		PropertyInfo property = controlType.GetProperty("SelectionStart", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
		if (property != null && property.PropertyType == typeof(int))
		{
			selectionStart_Property = property;
		}
		else
		{
			// Both must be public instance int properties; otherwise the constructor throws, and
			// FuriganaTracker then runs without a source.
			throw new Exception("Can not get right property info from type.");
		}
		PropertyInfo property2 = controlType.GetProperty("SelectionLength", BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
		if (property2 != null && property2.PropertyType == typeof(int))
		{
			selectionLength_Property = property2;
			return;
		}
		throw new Exception("Can not get right property info from type.");
	}

	protected override int SelectionStart
	{
		get
		{
			if (selectionStart_Property != null && textBox != null)
			{
				int result;
				// A failing reflected read yields 0 rather than propagating into the text-change
				// handlers.
				try
				{
					result = (int)selectionStart_Property.GetValue(textBox, null);
				}
				catch (Exception)
				{
					result = 0;
				}
				return result;
			}
			return 0;
		}
	}

	protected override int SelectionLength
	{
		get
		{
			if (selectionLength_Property != null && textBox != null)
			{
				int result;
				try
				{
					result = (int)selectionLength_Property.GetValue(textBox, null);
				}
				catch (Exception)
				{
					result = 0;
				}
				return result;
			}
			return 0;
		}
	}
}
