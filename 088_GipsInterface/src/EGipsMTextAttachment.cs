/*
 * Attachment points for multiline text. Values 4 to 12 form a grid of rows Oben, Mitte, Unten and
 * columns links, Zentr., rechts, so value = 4 + 3 × row + column; Mitte rechts is 4 + 3 + 2 = 9.
 * Standardwert (-1) and NichtGesetzt (0) carry no caption, and no member uses 1 to 3.
 */
using System.ComponentModel;

namespace Gips.Interface
{
    public enum EGipsMTextAttachment
    {
        Standardwert = -1,

        NichtGesetzt = 0,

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
