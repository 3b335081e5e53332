using C1.Document.Util;
using GrapeCity.Documents.Drawing;

namespace C1.Document
{
    /// <summary>
    /// <see cref="RenderFragment"/> for <see cref="RenderImage"/>.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class RenderImageFragment : RenderFragment
    {
        /// <summary>
        /// Initializes a new instance of the RenderImageFragment class.
        /// </summary>
        public RenderImageFragment(RenderImage renderObject)
          : base(renderObject) { }

        /// <summary>
        /// Draws the fragment's own content, and if this is
        /// a full-fledged fragment (not internally connected)
        /// this method will draw child fragments in their locations.
        /// </summary>
        protected override void DrawContent(C1Graphics graphics, ref FragmentDrawParams fdp)
        {
            // Nothing is drawn when the content box is empty, so a fragment with zero width or
            // height never reaches DrawImage.
            if (fdp.ContentBoundsPx.IsEmpty)
                return;

            IImage gdimg = RenderObject.Image;
            // A paragraph without an image draws nothing. That is not an error.
            if (gdimg != null)
            {
                var ia = RenderObject.Style.ImageAlign;
                // The same content rectangle is passed as both the destination and the bounds. The
                // style's ImageAlign decides how the image fits inside it.
                graphics.DrawImage(gdimg, fdp.ContentBoundsPx, fdp.ContentBoundsPx, ia);
            }
        }

        /// <summary>
        /// Creates a new <see cref="RenderFragment"/> that is
        /// "connected to" same logical element.
        /// </summary>
        /// <returns></returns>
        public override RenderFragment CreateSame()
        {
            return new RenderImageFragment(RenderObject);
        }


        /// <summary>
        /// Gets <see cref="RenderImage"/> value that was used to create this
        /// <see cref="RenderFragment"/>.
        /// </summary>
        public new RenderImage RenderObject
        {
            get { return (RenderImage)base.RenderObject; }
        }
    }
}
