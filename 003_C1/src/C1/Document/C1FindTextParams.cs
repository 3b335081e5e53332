using C1.Interop;

namespace C1.Document
{
    /// <summary>
    /// Search options.
    /// </summary>
    public class C1FindTextParams
    {
        /// <summary>
        /// These are assigned only in the constructor, so the options cannot change while a
        /// background search reads them.
        /// </summary>
        private string _text;
        private bool _wholeWord;
        private bool _matchCase;

        /// <summary>
        /// Creates <see cref="C1FindTextParams"/> instance.
        /// </summary>
        /// <param name="text"> Text to find. </param>
        /// <param name="wholeWord"> Select whether a match must occurs for the whole search text or if the search 
        /// will match a sub string of a larger word. </param>
        /// <param name="matchCase"> Specifies case sensitive search.</param>
        public C1FindTextParams(string text, bool wholeWord, bool matchCase)
        {
            // Stored as given; a null or empty text is not rejected here.
            _text = text;
            _wholeWord = wholeWord;
            _matchCase = matchCase;
        }

        /// <summary>
        /// Gets text to find.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }

        /// <summary>
        /// Gets whether a match must occurs for the whole search text or not.
        /// </summary>
        public bool WholeWord
        {
            get { return _wholeWord; }
        }

        /// <summary>
        /// Gets whether case sensitive search or not.
        /// </summary>
        public bool MatchCase
        {
            get { return _matchCase; }
        }
    }
}
