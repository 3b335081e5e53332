/*
 * Adapts any WinForms control into a condition value editor. When the control implements
 * IConditionValueEditor, calls pass straight to it. Otherwise a public instance "Value" property
 * whose type equals the target type is read or written. Failing that, the control's Text is used,
 * and text read back is converted to the target type.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;


namespace C1.Win.TrueDBGrid
{
	class ConditionEditorWrapper : C1.Win.TrueDBGrid.IConditionValueEditor
	{
		IConditionValueEditor editor;
		Type valueType;
		bool hasValueProperty;
		PropertyInfo valueProperty;
		Control editorControl;

		#region constructor
		public ConditionEditorWrapper(Control control, Type t)
		{
			if(control is IConditionValueEditor)
				editor = (IConditionValueEditor)control;
			EditorControl = control;
			valueType = t;
			// Looked up once here and reused by both SetValue and GetValue.
			valueProperty = EditorControl.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.Public);
			hasValueProperty = valueProperty != null;
		}
		#endregion constructor

		#region IConditionValueEdior Members
		public void SetValue(object value)
		{
			if(editor != null)
				editor.SetValue(value);
			else if(hasValueProperty && valueProperty.CanWrite && valueProperty.PropertyType == valueType)
				valueProperty.SetValue(EditorControl, value, null);
			else
				EditorControl.Text = (value == null) ? string.Empty : value.ToString();
		}

		public object GetValue()
		{
			if(editor != null)
				return editor.GetValue();
			else if(hasValueProperty && valueProperty.CanRead && valueProperty.PropertyType == valueType)
				return valueProperty.GetValue(EditorControl, null);
			return CoerceValue(EditorControl.Text);
		}

		public bool IsDroppedDown
		{
			get
			{
				// Wrapped controls without the interface never report a drop-down.
				return (editor != null) && editor.IsDroppedDown;
			}
		}
		#endregion IConditionValueEdior Members

		#region Properties

		public Control EditorControl
		{
			get
			{
				return editorControl;
			}
			private set
			{
				editorControl = value;
			}
		}

		#endregion Properties

		#region helpers
		private object CoerceValue(string p)
		{
			// With no type, or with object, the raw text is returned unchanged.
			if(valueType == null || valueType == typeof(System.Object))
				return p;
			else if(valueType.IsEnum)
				return Enum.Parse(valueType, p, true);
			else if(valueType == typeof(System.TimeSpan))
				return TimeSpan.Parse(p);
			else return Convert.ChangeType(p, valueType);
		}
		#endregion helpers
	}
}
