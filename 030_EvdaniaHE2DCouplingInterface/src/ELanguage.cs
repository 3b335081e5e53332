/*
 * Names two languages, German and English, as enum values.
 */
namespace Evdania.HE2D.CouplingInterface
{
    public enum ELanguage
    {
        German,
        English
    }
}
