using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;

namespace C1.Win.TreeView
{
	// In order to the nodes are serialized correctly, it is neccessary for them to have properties
	// and 'serializable attributes'. We have also added some convenient properties which can
	// allow the user to edit the nodes at design-time.
	public class C1TreeNodeConverter : TypeConverter
	{
		private ValuePropertyDescriptor	_value;

		public C1TreeNodeConverter()
		{
			_value = new ValuePropertyDescriptor();
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// Starts from the node's own descriptors filtered by the requested attributes, then
			// appends the synthetic Value property so the grid and serializer see it alongside
			// them.
			ArrayList list = new ArrayList(TypeDescriptor.GetProperties(typeof(C1TreeNode), attributes));
			list.Add(_value);
			PropertyDescriptor[] pds = new PropertyDescriptor[list.Count];
			list.CopyTo(pds, 0);
			return new PropertyDescriptorCollection(pds);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		private class ValuePropertyDescriptor : SimplePropertyDescriptor
		{
			/// <summary>
			/// Exposed as a string property named Value on C1TreeNode, backed by the node's
			/// GetValue and SetValue.
			/// </summary>
			public ValuePropertyDescriptor() : base(typeof(C1TreeNode), "Value", typeof(string))
			{
			}

			public override object GetValue(object instance)
			{
				return ((C1TreeNode)instance).GetValue();
			}

			public override void SetValue(object instance, object value)
			{
				((C1TreeNode)instance).SetValue(value);
				// Raising the change notification lets the property grid and designer pick up the
				// new value.
				OnValueChanged(instance, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component)
			{
				// Value is written out only when the node holds one; a null value is left out of
				// the serialized code.
				return ((C1TreeNode)component).GetValue() != null;
			}
		}
	}
}
