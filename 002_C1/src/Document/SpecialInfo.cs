namespace C1.Document
{
    /// <summary>
    /// base class of ignored special info
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class SpecialInfo
    {

    }
}
