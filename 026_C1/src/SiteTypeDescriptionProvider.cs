using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using C1.Win.TreeView;

/// <summary>
/// This TypeDescriptionProvider re-uses the standard provider and wraps its descriptor
/// for sited components of this assembly.
/// </summary>
internal sealed class SiteTypeDescriptionProvider : TypeDescriptionProvider
{
	internal SiteTypeDescriptionProvider(TypeDescriptionProvider parent) : base(parent)
	{
	}

	public override ICustomTypeDescriptor GetTypeDescriptor(Type objectType, object instance)
	{
		// Only types from this assembly are wrapped, and only when the instance is a sited
		// component; everything else gets the parent's descriptor unchanged.
		if (objectType.Assembly == typeof(C1TreeView).Assembly)
		{
			IComponent component = instance as IComponent;
			if (component != null && component.Site != null)
			{
				return new SiteTypeDescriptor(base.GetTypeDescriptor(objectType, instance), component);
			}
		}

		return base.GetTypeDescriptor(objectType, instance);
	}
}
