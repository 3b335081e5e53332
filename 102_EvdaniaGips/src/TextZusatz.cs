// Written for the build from its callers (GipsXData here, 119's drawing code): the structure no part held.
namespace Evdania.Gips
{
    /// <summary>
    /// Was ein GIPS-Text in seinen XDaten über sich trägt: Zusatz- und Beschriftungsnummer, den Einfärbeteil und
    /// ob Lage bzw. Eigenschaften fest sind.
    /// </summary>
    public struct TextZusatz
    {
        public byte ZusatzNr;
        public byte LabelNr;
        public byte ColoringPart;
        public bool StaticPosition;
        public bool StaticProperties;

        public TextZusatz(byte zusatzNr, byte labelNr, byte coloringPart, bool staticPosition, bool staticProperties)
        {
            ZusatzNr = zusatzNr;
            LabelNr = labelNr;
            ColoringPart = coloringPart;
            StaticPosition = staticPosition;
            StaticProperties = staticProperties;
        }
    }
}
