namespace Evdania.Basestructures
{
    /// <summary>
    /// Program language. The second names stand for the same two values, as the callers use them.
    /// </summary>
    public enum ESprache
    {
        Deutsch = 0,
        Englisch = 1,
        DeutschDeutschland = Deutsch,
        EnglischInternational = Englisch,
        SLanguageDeutsch = Deutsch,
        SLanguageEnglisch = Englisch,
    }
}
