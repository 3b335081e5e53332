namespace C1.Document
{
    /// <summary>
    /// Represents parameters for finding text paths.
    /// </summary>
    public class C1FindTextParams
    {
        /// <summary>
        /// These values are fixed at construction. The manager keeps one instance for a whole
        /// search, so pages searched later use the same settings.
        /// </summary>
        private string text;
        private bool wholeWord;
        private bool matchCase;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1FindTextParams"/> class.
        /// </summary>
        /// <param name="text">The text to be found.</param>
        /// <param name="wholeWord">A value indicating whether should search whole words only.</param>
        /// <param name="matchCase">A value indicating whether a search operation is case-sensitive.</param>
        public C1FindTextParams(string text, bool wholeWord, bool matchCase)
        {
            // The length of text is used to cut each match out of the text near the position.
            this.text = text;
            this.wholeWord = wholeWord;
            this.matchCase = matchCase;
        }

        /// <summary>
        /// Gets text to be found.
        /// </summary>
        public string Text { get { return text; } }

        /// <summary>
        /// Gets a value indicating whether should search whole words only.
        /// </summary>
        public bool WholeWord { get { return wholeWord; } }

        /// <summary>
        /// Gets a value indicating whether a search operation is case-sensitive.
        /// </summary>
        public bool MatchCase { get { return matchCase; } }
    }
}
