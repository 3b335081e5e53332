/// <summary>
/// Describes one option by key, with an enabled flag and a text value; the constructor defaults the
/// flag to false and the text to an empty string, and all three stay settable afterward.
/// </summary>
internal class ProductOption
{
    private string key;

    private bool enabled;

    private string text;

    public string Key
    {
        get
        {
            return key;
        }
        set
        {
            key = value;
        }
    }

    public bool Enabled
    {
        get
        {
            return enabled;
        }
        set
        {
            enabled = value;
        }
    }

    public string Text
    {
        get
        {
            return text;
        }
        set
        {
            text = value;
        }
    }

    public ProductOption(string a, bool b = false, string c = "")
    {
        Key = a;
        Enabled = b;
        Text = c;
    }
}
