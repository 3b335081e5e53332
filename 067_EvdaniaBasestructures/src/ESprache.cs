namespace Evdania.Basestructures
{
    /// <summary>
    /// Program language.
    /// </summary>
    public enum ESprache
    {
        Deutsch = 0,
        Englisch = 1,
    }
}
