using System;

internal class CustomProperty : LinkedCellData, ICloneable
{
    private string name;
    private object value;

    public string Name
    {
        get { return this.name; }
        set { this.name = value; }
    }

    public object Value
    {
        get { return this.value; }
        set { this.value = value; }
    }

    object ICloneable.Clone()
    {
        // A cloneable value is cloned into the new property; otherwise the value itself
        // is shared with the copy.
        if (Value is ICloneable)
            return new CustomProperty { Name = Name, Value = ((ICloneable)Value).Clone() };
        return new CustomProperty { Name = Name, Value = Value };
    }

    public CustomProperty()
    {
    }
}
