/// <summary>
/// A plain mutable holder of a name, an optional flag and a message; the constructor defaults to
/// required with an empty message.
/// </summary>
internal class LicenseOptions
{
    private string _name;
    private bool _isOptional;
    private string _message;

    public LicenseOptions(string name, bool isOptional = false, string message = "")
    {
        Name = name;
        IsOptional = isOptional;
        Message = message;
    }

    public string Name { get => _name; set => _name = value; }

    public bool IsOptional { get => _isOptional; set => _isOptional = value; }

    public string Message { get => _message; set => _message = value; }
}
