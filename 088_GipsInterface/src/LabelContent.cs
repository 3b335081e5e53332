/*
 * Holds one piece of label content with an optional prefix and postfix and a ZU flag; it is the
 * element type of IGipsLabelConfiguration.ListLabelContent.
 */
namespace Gips.Interface
{
    public class LabelContent
    {
        public LabelContent()
        { }

        public LabelContent(string content)
        {
            Content = content;
        }

        public LabelContent(string content, string prefix)
        {
            Content = content;
            Prefix = prefix;
        }

        /// <summary>
        /// The only constructor that sets Postfix and ZU. The others leave Postfix null and ZU
        /// false, and the parameterless one leaves every string null.
        /// </summary>
        public LabelContent(string content, string prefix, string postfix, bool zu)
        {
            Content = content;
            Prefix = prefix;
            Postfix = postfix;
            ZU = zu;
        }

        public string Content { get; set; }
        public string Prefix { get; set; }
        public string Postfix { get; set; }
        public bool ZU { get; set; }
    }
}
