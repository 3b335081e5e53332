/*
 * Stores an arbitrary value as node content, returned by GetContent and shown as text through
 * ToString.
 */
using System;

internal abstract class ValueNodeBase : ContentBase
{
	private object m_value;

	protected ValueNodeBase(TextStyle parent, object value)
		: base(parent)
	{
		Parent2 = value;
	}
	public object Parent2
	{
		get
		{
			return m_value;
		}
		set
		{
			// This is a reference comparison, so two boxed copies of an equal value still count as
			// a change.
			if (m_value != value)
			{
				m_value = value;
				if (HasFixedSize)
					RequestRefresh();
				else
					OnLayoutChanged();
			}
		}
	}

	public override object GetContent()
	{
		return Parent2;
	}

	public override string GetText()
	{
		// A null value gives an empty string.
		if (Parent2 != null)
			return Parent2.ToString();
		else
			return String.Empty;
	}
}
