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
        // Only a cloneable value gives a new property; otherwise this same instance is returned
        // and shared with the copy.
        if (Value is ICloneable)
            return new CustomProperty { Name = Name, Value = ((ICloneable)Value).Clone() };
        return this;
    }

    public CustomProperty()
    {
    }
}
