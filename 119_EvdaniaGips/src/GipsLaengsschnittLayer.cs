/*
 * Enumerates the Laengsschnitt layer kinds, numbered 0 to 11 in declaration order, from Legende to
 * HintergrundLaengsschnitt.
 */
namespace Evdania.Gips
{
    public enum GipsLaengsschnittLayer
    {
        Legende,
        Annotation,
        GraphGanglinie,
        GraphKanten,
        GraphKnoten,
        GraphStruktur,
        GraphText,
        GraphSchraffur,
        SchriftbandText,
        SchriftbandSchraffur,
        SchriftbandStruktur,
        HintergrundLaengsschnitt
    }
}
