namespace Evdania.Business.Framework
{
    /// <summary>
    /// Kennzeichnet ein Geschäftsobjekt, das Erweiterungen (ExtensionObject) tragen kann; jede Schnittstelle, die
    /// davon abgeleitet ist, steht für eine Erweiterungsklasse gleichen Namens ohne das führende "I".
    /// </summary>
    public interface IExtendedObject
    {
    }
}
