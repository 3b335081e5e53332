using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using C1.Util.Win;

namespace C1.Win.Command
{
#if DEMOPRODUCT || TRIALPRODUCT
    internal
#else
    [EditorBrowsable(EditorBrowsableState.Never)]
    public
#endif
    class SysImages
    {
        private SystemGlyph _CheckMarkImage;
        private SystemGlyph _SubmenuArrowImage;
        private SystemGlyph _SubmenuArrowLeftImage;
        private SystemGlyph _DownArrowImage;
        private SystemGlyph _UpArrowImage;

        public SysImages()
        {
            _CheckMarkImage = new SystemGlyph(SystemGlyph.GlyphKind.Check);
            _SubmenuArrowImage = new SystemGlyph(SystemGlyph.GlyphKind.SubmenuArrow);
            _SubmenuArrowLeftImage = new SystemGlyph(SystemGlyph.GlyphKind.SubmenuArrowLeft);
            _DownArrowImage = new SystemGlyph(SystemGlyph.GlyphKind.DownArrow);
            _UpArrowImage = new SystemGlyph(SystemGlyph.GlyphKind.UpArrow);
        }

        public void DrawCheckMark(Graphics g, Color c, Rectangle r)
        {
            _CheckMarkImage.Draw(g, c, r);
        }

        public void DrawSubmenuArrow(Graphics g, Color c, Rectangle r)
        {
            _SubmenuArrowImage.Draw(g, c, r);
        }

        public void DrawSubmenuArrowLeft(Graphics g, Color c, Rectangle r)
        {
            _SubmenuArrowLeftImage.Draw(g, c, r);
        }

        public void DrawDownArrow(Graphics g, Color c, Rectangle r)
        {
            _DownArrowImage.Draw(g, c, r);
        }

        public void DrawUpArrow(Graphics g, Color c, Rectangle r)
        {
            _UpArrowImage.Draw(g, c, r);
        }

        public int DownArrowWidth => _DownArrowImage.BitmapWidth;
    }
}
