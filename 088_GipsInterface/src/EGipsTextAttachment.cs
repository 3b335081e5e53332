/*
 * Attachment of single-line text. Values 4 to 12 match EGipsMTextAttachment by name and number, so
 * a cast between the two keeps them, and -1 is Standardwert in both. Links to Mitte (0 to 3) have
 * no counterpart there: casting Links (0) gives NichtGesetzt, and 1 to 3 give unnamed values.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsTextAttachment
    {
        [Description("Standardwert")]
        Standardwert = -1, 

        [Description("Links")]
        Links = 0,

        [Description("Zentrum")]
        Zentrum = 1,

        [Description("Rechts")]
        Rechts = 2,

        [Description("Mitte")]
        Mitte = 3,

        [Description("Oben links")]
        ObenLinks = 4,

        [Description("Oben Zentr.")]
        ObenZentr = 5,

        [Description("Oben rechts")]
        ObenRechts = 6,

        [Description("Mitte links")]
        MitteLinks = 7,

        [Description("Mitte Zentr.")]
        MitteZentr = 8,

        [Description("Mitte rechts")]
        MitteRechts = 9,

        [Description("Unten links")]
        UntenLinks = 10,

        [Description("Unten Zentr.")]
        UntenZentr = 11,

        [Description("Unten rechts")]
        UntenRechts = 12,
    }
}
