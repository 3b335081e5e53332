/*
 * Holds a page number format string as a hidden SpecialInfo subtype. The string is stored and
 * returned exactly as set, with no checks.
 */
namespace C1.Document
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class PageNumberingInfo : SpecialInfo
    {
        private string _format;
        /// <summary>
        /// format string of the page number
        /// </summary>
        public string FormatString
        {
            get
            {
                return _format;
            }
            set
            {
                _format = value;
            }
        }
    }
}
