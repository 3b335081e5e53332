using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using C1.Document.Serialization;

namespace C1.Document
{
  /// <summary>
  /// Represents a parameter for a parameterized report.
  /// </summary>
  /// <remarks>
  /// <para>This class extends the <see cref="NamedObject.Name"/> property to specify the "Name" of the parameter when it
  /// is sent to the C1 Web Report Service (the <b>Name</b> property of the
  /// <see cref="C1.Web.Report.Extensions.ParameterInfo"/> structure must match the
  /// <b>Name</b> property of the associated parameter).</para>
  /// <para>The values of ParameterType, Nullable, AllowBlanks, MultiValue, MaxValue, Prompt,
  /// and DefaultValue are set basically by the server and must not be overridden by the client.</para></remarks>
  public class Parameter : NamedObject, IC1Serializable
  {
    #region Flags

    // ** flags
    const int _flagNullable = 0x01;
    const int _flagAllowBlank = 0x02;
    const int _flagMultiValue = 0x04;
    const int _flagHidden = 0x08;
    const bool _defNullable = false;
    const bool _defAllowBlank = false;
    const bool _defMultiValue = false;
    const bool _defHidden = false;
    const ParameterType _defDataType = ParameterType.String;
    const int _defMaxLength = 0;

    #endregion

    #region fields
    int _flags;
    object _val;
    int _maxLen;
    string _prompt;
    ParameterType _dt = _defDataType;
    LabeledValues _vals;
    #endregion


    #region Common serialization
    static readonly PropsTable<Parameter> _propsTable = new PropsTable<Parameter>();

    /// <summary>
    /// Serializes and deserializes the object.
    /// </summary>
    /// <param name="writer">The serialization context.</param>
    void IC1Serializable.Serialize(C1WriterBase writer)
    {
      this.GetPropsTable().Serialize(writer, this);
    }

    /// <summary>
    /// Serializes and deserializes the object.
    /// </summary>
    /// <param name="reader">The deserialization context.</param>
    void IC1Serializable.Deserialize(C1ReaderBase reader)
    {
      this.GetPropsTable().Deserialize(reader, this);
    }

    /// <summary>
    /// Serializes and deserializes the object.
    /// </summary>
    /// <param name="reader">The deserialization context.</param>
    void IC1Serializable.ReadProp(C1ReaderBase reader)
    {
    }

    /// <summary>
    /// Serializes and deserializes the object.
    /// </summary>
    /// <remarks>
    /// Designed mostly for purposes of generalization and easy extension
    /// of the basic output format to different media.
    /// </remarks>
    protected virtual IC1PropsTable GetPropsTable()
    {
      return _propsTable;
    }

    /// <summary>
    /// Serves to wrap the "Name", "Value", "Values", "Nullable", "AllowBlank", "MultiValue",
    /// "Hidden", "Prompt", "ParameterType", "MaxLength" properties.
    /// </summary>
    /// <typeparam name="T">Parameter or its subclass.</typeparam>
    protected class PropsTable<T> : C1PropsTable<T> where T : Parameter
    {
      public PropsTable()
      {
        const string tagName = "Name";
        RegisterProp(tagName,
          (w, o) => { w.WriteIfNotNullOrEmpty(tagName, o.Name); },
          (r, o) => { o.Name = r.ReadString(); });

        const string tagVal = "Value";
        RegisterProp(tagVal,
          (w, o) => { if (!Utils.IsNull(o.Value) && !(o.Value is System.Collections.IList)) w.WriteObject(tagVal, o.Value); },
          (r, o) => { o.Value = r.ReadObject(); });

        const string tagVals = "Values";
        RegisterProp(tagVals,
          (w, o) => { if (o.Value is System.Collections.IList) w.WriteCollection(tagVals, (System.Collections.IList)o.Value); },
          (r, o) =>
            {
              List<object> l = new List<object>();
              r.ReadCollection(l);
              o.Value = l.ToArray();
            });

        const string tagNullable = "Nullable";
        RegisterProp(tagNullable,
          (w, o) => { w.WriteBool(tagNullable, o.Nullable); },
          (r, o) => { o.Nullable = r.ReadBool(); });

        const string tagAllowBlank = "AllowBlank";
        RegisterProp(tagAllowBlank,
          (w, o) => { w.WriteBool(tagAllowBlank, o.AllowBlank); },
          (r, o) => { o.AllowBlank = r.ReadBool(); });

        const string tagMultiValue = "MultiValue";
        RegisterProp(tagMultiValue,
          (w, o) => { w.WriteBool(tagMultiValue, o.MultiValue); },
          (r, o) => { o.MultiValue = r.ReadBool(); });

        const string tagHidden = "Hidden";
        RegisterProp(tagHidden,
          (w, o) => { w.WriteBool(tagHidden, o.Hidden); },
          (r, o) => { o.Hidden = r.ReadBool(); });

        const string tagPrompt = "Prompt";
        RegisterProp(tagPrompt,
          (w, o) => { w.WriteIfNotNullOrEmpty(tagPrompt, o.Prompt); },
          (r, o) => { o.Prompt = r.ReadString(); });

        const string tagDataType = "ParameterType";
        RegisterProp(tagDataType,
          (w, o) => { w.WriteEnum(tagDataType, o.DataType, _defDataType); },
          (r, o) => { o.DataType = r.ReadEnum<ParameterType>(); });

        const string tagMaxLength = "MaxLength";
        RegisterProp(tagMaxLength,
          (w, o) => { w.WriteInt(tagMaxLength, o.MaxLength, _defMaxLength); },
          (r, o) => { o.MaxLength = r.ReadInt(); });
      }
    }
    #endregion

    /// <summary>
    /// Creates a new <see cref="Parameter"/> instance.
    /// </summary>
    public Parameter()
    {
    }

    /// <summary>
    /// Called to notify the object that a property value has changed. Derived classes can override this method to do recalculations,
    /// validate/correct values, etc.
    /// </summary>
    protected virtual void OnPropertyChanged()
    {
    }

    /// <summary>Gets or sets the owner (collection) of the object.</summary>
    public new ParameterCollection Owner
    {
      get { return (ParameterCollection)base.Owner; }
    }

    /// <summary>
    /// Gets the <see cref="C1DocumentSource"/> object that owns the parameter.
    /// </summary>
    public C1DocumentSource DocumentSource
    {
      get
      {
        if (Owner != null)
          return Owner.Owner as C1DocumentSource;
        return null;
      }
    }

    #region public properties
    /// <summary>
    /// Indicates whether the parameter can be null. If true, the parameter will be optional in the UI prompting the user for parameter values.
    /// </summary>
    [DefaultValue(_defNullable)]
    [C1Category("Behavior")]
    [C1Description("Parameter.Nullable", "Indicates whether the parameter can be null. If true, the parameter will be optional in the UI prompting the user for parameter values.")]
    public bool Nullable
    {
      get { return Utils.GetFlag(_flags, _flagNullable); }
      set
      {
        if (Nullable == value)
          return;
        Utils.SetFlag(ref _flags, _flagNullable, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Indicates whether the parameter can be an empty string. Used only if the <see cref="DataType"/> of the parameter is <b>String</b>.
    /// </summary>
    [DefaultValue(_defAllowBlank)]
    [C1Category("Behavior")]
    [C1Description("Parameter.AllowBlank", "Indicates whether the parameter can be an empty string. Used only if the DataType of the parameter is String.")]
    public bool AllowBlank
    {
      get { return Utils.GetFlag(_flags, _flagAllowBlank); }
      set
      {
        if (AllowBlank == value)
          return;
        Utils.SetFlag(ref _flags, _flagAllowBlank, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Indicates whether this parameter can be used to pass multiple values.
    /// </summary>
    [DefaultValue(_defMultiValue)]
    [C1Category("Behavior")]
    [C1Description("Parameter.MultiValue", "Indicates whether this parameter can be used to pass multiple values.")]
    public bool MultiValue
    {
      get { return Utils.GetFlag(_flags, _flagMultiValue); }
      set
      {
        if (MultiValue == value)
          return;
        Utils.SetFlag(ref _flags, _flagMultiValue, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Indicates whether this parameter should be hidden from user interface.
    /// </summary>
    [DefaultValue(_defHidden)]
    [C1Category("Behavior")]
    [C1Description("Parameter.Hidden", "Indicates whether this parameter should be hidden from user interface.")]
    public bool Hidden
    {
      get { return Utils.GetFlag(_flags, _flagHidden); }
      set
      {
        if (Hidden == value)
          return;
        Utils.SetFlag(ref _flags, _flagHidden, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// The prompt shown to the user when asking to enter a value for the parameter.
    /// </summary>
    [DefaultValue(null)]
    [C1Category("Appearance")]
    [C1Description("Parameter.Prompt", "The prompt shown to the user when asking to enter a value for the parameter.")]
    public string Prompt
    {
      get { return _prompt; }
      set
      {
        if (_prompt == value)
          return;
        _prompt = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets a collection of allowed values and their display strings supplied by the server. May be null.
    /// </summary>
    public LabeledValues AllowedValues
    {
      get { return _vals; }
      [EditorBrowsable(EditorBrowsableState.Never)] set { _vals = value; }
    }

    /// <summary>
    /// The value of the parameter.
    /// </summary>
    [DefaultValue(null)]
    [C1Category("Data")]
    [C1Description("Parameter.Value", "The value of the parameter.")]
    public object Value
    {
      get { return _val; }
      set
      {
        if (Utils.AreObjectsEqual(_val, value))
          return;
        _val = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// The data type of the parameter.
    /// </summary>
    [DefaultValue(_defDataType)]
    [C1Category("Data")]
    [C1Description("Parameter.DataType", "The data type of the parameter.")]
    public ParameterType DataType
    {
      get { return _dt; }
      set
      {
        if (_dt == value)
          return;
        _dt = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Specifies the maximum length of a string parameter (0 means unlimited length).
    /// </summary>
    [DefaultValue(_defMaxLength)]
    [C1Category("Appearance")]
    [C1Description("Parameter.MaxLength", "Specifies the maximum length of a string parameter (0 means unlimited length).")]
    public int MaxLength
    {
      get { return _maxLen; }
      set
      {
        if (_maxLen == value)
          return;
        _maxLen = value;
        OnPropertyChanged();
      }
    }
    #endregion

    /// <summary>
    /// Gets a string that is used to render report parameters on the WEB or desktop.
    /// </summary>
    public string Text
    {
      get
      {
        object[] v;
        if (!MultiValue || (v = Value as object[]) == null || AllowedValues == null)
          return Value is object[] ? "" : Value?.ToString();
        return string.Join(";", AllowedValues.Join(v, lv => lv.Value, val => val, (lv, val) => lv.Label));
      }
    }

    #region NamedObject overrides
    /// <summary>
    /// Creates a new instance of the <see cref="Parameter"/> class.
    /// </summary>
    public override object CreateSame()
    {
      return new Parameter();
    }

    /// <summary>
    /// Clones data from specified parameter into the current one. All the existing data is discarded.
    /// </summary>
    /// <param name="source">The source parameter to clone from.</param>
    public override void AssignFrom(object source)
    {
      Parameter src = source as Parameter;
      if (src != null)
      {
        _val = src._val;
        _dt = src._dt;
        _flags = src._flags;
        _prompt = src._prompt;
        _vals = src._vals;
        _maxLen = src._maxLen;
      }
    }
    #endregion

    /// <summary>
    /// This function sets the Value of this parameter to the array containing all the items of its AllowedValues.
    /// If the AllowedValues is null, an attempt to populate it is made first by calling <see cref="C1DocumentSource.ValidateParameters"/>.
    /// </summary>
    public void SelectAllValues()
    {
      if (AllowedValues == null)
        if (DocumentSource != null)
          DocumentSource.ValidateParameters();
      if (AllowedValues == null)
        return;
      object[] vals = new object[AllowedValues.Count];
      for (int i = 0; i < AllowedValues.Count; i++)
        vals[i] = AllowedValues[i].Value;
      this.Value = vals;
    }
  }
}
