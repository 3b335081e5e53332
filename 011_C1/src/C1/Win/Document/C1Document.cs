using C1.Document;

namespace C1.Win.Document
{
    /// <summary>
    /// This provides the C1.Win implementation for the <see cref="C1.Document.C1Document" />.
    /// </summary>
    public class C1Document : global::C1.Document.C1Document
    {
        public C1Document()
        {
        }

        /// <summary>
        /// Builds the graphics context from the document's measurement device and printer name,
        /// discarding both out values.
        /// </summary>
        internal GraphicsHolder CreateGraphicsHolder()
        {
            return GraphicsHolder.FromDevice (MeasurementDevice, MeasurementPrinterName, out _, out _);
        }
    }

}
