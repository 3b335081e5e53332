// Missing from the first commit, written from its callers (049's message grid): the German display
// name of the severity of a check message.
namespace Evdania.Basestructures.Enums
{
    public static class ValidationTypeExtension
    {
        public static string GetDisplayName(ValidationType typ)
        {
            switch (typ)
            {
                case ValidationType.Information: return "Information";
                case ValidationType.Warning: return "Warnung";
                case ValidationType.Fatal: return "Kritischer Fehler";
                default: return "Fehler";
            }
        }
    }
}
