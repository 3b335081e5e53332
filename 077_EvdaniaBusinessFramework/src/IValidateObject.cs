namespace Evdania.Business.Framework
{
    /// <summary>
    /// Objekt, das seine Regeln prüfen kann (Geschäftsobjekte und ihre Erweiterungen); die Prüfungen lesen
    /// darüber Werte und den Löschzustand.
    /// </summary>
    public interface IValidateObject
    {
        bool IsDeleted();

        object GetPropertyValue(string property);
    }
}
