using System.Windows.Documents;

namespace Evdania.Welcome.ViewModel
{
    /// <summary>
    /// One page of the welcome window: its title, its text and the file of its media.
    /// </summary>
    public class Feature
    {
        public string Title { get; set; }

        public string Description { get; set; }

        /// <summary>The description as a document for the window's rich text box.</summary>
        public FlowDocument DescriptionDocument => new FlowDocument(new Paragraph(new Run(Description ?? string.Empty)));

        public type MediaType { get; set; }

        public string VideoUrl { get; set; }

        public string BitmapUrl { get; set; }

        public string GifUrl { get; set; }
    }
}
