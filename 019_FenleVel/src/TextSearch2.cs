/*
 * Finds up to maxCount start indices of pattern within a window of text. It scans forward from
 * start or backward from it, and can ignore case by lowercasing both strings. It can also keep
 * only matches with no letter or digit on either side.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal class TextSearch2
{
    public static int[] FindOccurrences(string pattern, string text, int start, int count, int maxCount, bool forward, bool matchCase, bool wholeWord)
    {
        var result = new List<int>();

        if (!matchCase)
        {
            pattern = pattern.ToLower();
            text = text.ToLower();
        }

        // Int32.MaxValue means "to the end of the text"; replacing it also keeps start + count
        // from overflowing.
        if (count == Int32.MaxValue)
            count = text.Length;

        if (forward)
        {
            int end = Math.Min(text.Length, start + count);
            int pos = start;

            for (int i = 0; i < maxCount; i++)
            {
                int index = text.IndexOf(pattern, pos, end - pos);

                if (index < 0)
                    break;

                if (!wholeWord || IsWholeWord(pattern, text, index))
                    result.Add(index);

                // The next search starts after this match, so "aa" in "aaa" yields only index 0.
                pos = index + pattern.Length;
            }
        }
        else
        {
            // The window runs from start down to end + 1. For start 9 and count 4, end is 5, and
            // LastIndexOf looks back 4 characters from 9. The floor of -1 lets the search reach
            // index 0.
            int end = Math.Max(-1, start - count);
            int pos = start;

            for (int i = 0; i < maxCount && pos >= 0; i++)
            {
                int index = text.LastIndexOf(pattern, pos, pos - end);

                if (index < 0)
                    break;

                if (!wholeWord || IsWholeWord(pattern, text, index))
                    result.Add(index);

                pos = index - 1;
            }
        }

        return result.ToArray();
    }

    public static bool IsWholeWord(string pattern, string text, int index)
    {
        // A match at either edge of the text has no neighbour on that side, so that side always
        // passes.
        if (index > 0 && char.IsLetterOrDigit(text, index - 1))
            return false;

        if (index + pattern.Length < text.Length && char.IsLetterOrDigit(text, index + pattern.Length))
            return false;

        return true;
    }
}
