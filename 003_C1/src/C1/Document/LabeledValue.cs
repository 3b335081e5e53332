using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace C1.Document
{
  /// <summary>
  /// Represents a value together with a label used by the <see cref="C1DocumentSource"/> object.
  /// </summary>
  public class LabeledValue
  {
    object _value;
    string _label;
    Parameter _param;

    /// <summary>
    /// Creates a new instance of the <see cref="LabeledValue"/> class.
    /// </summary>
    /// <param name="value">Value of the item.</param>
    /// <param name="label">Label of the item.</param>
    public LabeledValue(object value, string label)
    {
      _value = value;
      _label = label;
    }

    /// <summary>
    /// Creates a new instance of the <see cref="LabeledValue"/> class owned by a parameter.
    /// </summary>
    /// <param name="param">The owner parameter.</param>
    /// <param name="value">Value of the item.</param>
    /// <param name="label">Label of the item.</param>
    public LabeledValue(Parameter param, object value, string label)
      : this(value, label)
    {
      _param = param;
      if (_param != null)
      {
        ParameterType dt = _param.DataType;
        if (dt == ParameterType.Float && !(_value is double))
          _value = Convert.ChangeType(_value, typeof(double));
        else if (dt == ParameterType.Integer && !(_value is int))
          _value = Convert.ChangeType(_value, typeof(int));
      }
    }

    /// <summary>
    /// Gets value of the item.
    /// </summary>
    public object Value
    {
      get { return _value; }
    }

    /// <summary>
    /// Gets label of the item.
    /// </summary>
    public string Label
    {
      get { return _label; }
    }

    /// <summary>
    /// Gets label of the item.
    /// </summary>
    /// <remarks>It may differ from the label specified to the constructor in the case when the owner parameter is
    /// a date-time, or number, or currency. This allows you to use localized formatting for these properties.</remarks>
    public string Text
    {
      get
      {
        if (_param == null || !string.IsNullOrEmpty(_label))
          return _label;
        else
          return Convert.ToString(_value);
      }
    }
  }

  /// <summary>
  /// Represents a collection of <see cref="LabeledValue"/> items.
  /// </summary>
  public class LabeledValues : ReadOnlyCollection<LabeledValue>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="LabeledValues"/> class.
    /// </summary>
    /// <param name="items">List of items to be added to the collection.</param>
    public LabeledValues(IList<LabeledValue> items)
      : base(items)
    {
    }

    /// <summary>
    /// This method comparing LabeledValue.Value member.
    /// </summary>
    public int IndexOfValue(object value)
    {
      for (int i = 0; i < Count; i++)
      {
        if (Utils.AreObjectsEqual(this[i].Value, value))
          return i;
      }
      return -1;
    }

    /// <summary>
    /// Gets a LabeledValues collection containing no items.
    /// </summary>
    public static readonly LabeledValues Empty = new LabeledValues(new LabeledValue[] { });
  }
}
