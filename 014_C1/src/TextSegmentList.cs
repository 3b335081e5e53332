/*
 * A list of segments whose Text and DisplayText concatenate each segment's value in order; an
 * empty list gives an empty string.
 */
using System;
using System.Text;
using System.Collections.Generic;

class TextSegmentList : List<TextSegment>
{
    public String DisplayText
    {
        get { StringBuilder sb = new StringBuilder(); foreach(TextSegment i in this) sb.Append(i.DisplayText); return sb.ToString(); }
    }

    public String Text
    {
        get { StringBuilder sb = new StringBuilder(); foreach(TextSegment i in this) sb.Append(i.Text); return sb.ToString(); }
    }
}
