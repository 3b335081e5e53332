using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Gips;
using Gips.Interface;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// How a GIPS label's multiline text attachment becomes the drawing's and back (MTextAttributes): the nine
    /// positions go there and back unchanged; the default is placed top centre and is not given back.
    /// </summary>
    public class MTextAttributesTests
    {
        [Fact]
        public void Neun_Positionen_hin_und_zurueck_Standardwert_oben_mittig()
        {
            var positionen = new[]
            {
                EGipsMTextAttachment.ObenLinks, EGipsMTextAttachment.ObenZentr, EGipsMTextAttachment.ObenRechts,
                EGipsMTextAttachment.MitteLinks, EGipsMTextAttachment.MitteZentr, EGipsMTextAttachment.MitteRechts,
                EGipsMTextAttachment.UntenLinks, EGipsMTextAttachment.UntenZentr, EGipsMTextAttachment.UntenRechts
            };
            foreach (var position in positionen)
                Assert.Equal(position, MTextAttributes.GipsMTextAttachment(MTextAttributes.MTextAttachment(position)));

            Assert.Equal(AttachmentPoint.BottomLeft, MTextAttributes.MTextAttachment(EGipsMTextAttachment.UntenLinks));
            Assert.Equal(AttachmentPoint.TopCenter, MTextAttributes.MTextAttachment(EGipsMTextAttachment.Standardwert));
            Assert.Equal(AttachmentPoint.TopCenter, MTextAttributes.MTextAttachment(EGipsMTextAttachment.NichtGesetzt));
        }
    }
}
