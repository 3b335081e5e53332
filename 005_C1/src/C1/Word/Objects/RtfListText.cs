/*
 * Represents the number or bullet prefix of one list paragraph, worked out from a list template
 * level and the list items that come before it. The constructor takes the current list id and
 * level from the document's ReadListId and ReadListLevel, and the setters write them back, so
 * items created in order share that state. ComputeListNumbers counts earlier RtfListText items in
 * the same container to build one counter per level. FormatListText then substitutes those
 * counters into the level's percent text in the level's numbering style, and GetPrefix,
 * RefreshContent, WriteRtf and WriteText build on these two steps.
 */
using System;
using System.Text;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using C1.Util;
using System.Collections.Generic;

namespace C1.Word.Objects
{
    /// <summary>
    /// Represent list text of paragraph item in list.
    /// </summary>
    public class RtfListText : RtfParagraph, IParagraphContent
    {
        /// <summary>
        /// Cached formatted text, filled lazily by Init. It stays null while no matching template
        /// level is found.
        /// </summary>
        string _listText;
        /// <summary>
        /// None also marks ListType as not yet computed, so the ListType getter calls Init again
        /// while it holds None.
        /// </summary>
        RtfListType _listType = RtfListType.None;
        /// <summary>
        /// -1 means no level or list is set yet. The constructor overwrites both fields from the
        /// document when a parent is given.
        /// </summary>
        int _listLevel = -1;
        int _listId = -1;

        internal RtfListText(RtfObject parentObject)
            : base(parentObject)
        {
            if (parentObject != null)
            {
                _listLevel = parentObject.Document.ReadListLevel;
                _listId = parentObject.Document.ReadListId;
            }
        }

        /// <summary>
        /// Gets or sets list id  of paragraph list. Defaul value is -1
        /// </summary>
        public int ListId
        {
            get { return _listId; }
            set
            {
                // Setting an id lower than the current one resets the level field to 0, so going
                // from id 5 to id 3 leaves ListLevel at 0. The document's ReadListLevel is not
                // changed by this reset.
                if (_listId > value)
                {
                    _listLevel = 0;
                }
                // The id is also stored as the document's ReadListId, which the next RtfListText
                // constructor picks up.
                Document.ReadListId = _listId = value;

            }
        }
        /// <summary>
        /// Gets or sets number of level from list.
        /// </summary>
        public int ListLevel
        {
            get { return _listLevel; }
            set { Document.ReadListLevel = _listLevel = value; }
        }


        private void Init()
        {
            // Looks up the template and level. When either is missing or ListLevel is out of
            // range, the cached fields keep their values, so the lookup repeats on the next read.
            var rtfListTable = Document.RtfDocument.ListTable;
            if (rtfListTable != null && rtfListTable.Count > 0)
            {
                RtfListTemplate listTemplate = rtfListTable.FindTemplateById(ListId);
                if (listTemplate != null && ListLevel >=0 && ListLevel < listTemplate.Count)
                {
                    RtfListLevel level = listTemplate[ListLevel];

                    int[] numbers = ComputeListNumbers(rtfListTable, level);
                    _listText = FormatListText(level, numbers);
                    _listType = level.ListType;
                }
            }

        }
        /// <summary>
        /// Gets list text in paragraph.
        /// </summary>
        public string ListText
        {
            get
            {
                if (_listText == null)
                {
                    Init();
                }
                return _listText;
            }
        }
        /// <summary>
        /// Gets list type of paragraph.
        /// </summary>
        public RtfListType ListType
        {
            get
            {
                if (_listType == RtfListType.None)
                {
                    Init();
                }
                return _listType;
            }
        }

        /// <summary>
        /// Returns one counter for each level from 0 to the item's own level, where a ListLevel
        /// below 0 counts as 0. Counters start at 0 for ancestor levels and at 1 for the own level,
        /// and each earlier list text in the nearest IRtfContent ancestor then adjusts them.
        /// </summary>
        internal int[] ComputeListNumbers(RtfListTable rtfListTable, RtfListLevel rtflistLevel = null)
        {
            var  listType = RtfListType.None;
            var  level = Math.Max(0, ListLevel);
            List<int> numbers;
            if (rtfListTable != null && rtfListTable.Count > 0)
            {
                var  t = rtfListTable.FindTemplateById(ListId);
                // A level passed in by the caller wins; otherwise it is looked up in the template
                // for ListId. Its ListType is what earlier items are compared against, and with no
                // level it stays None.
                if (t != null && level < t.Count && rtflistLevel == null)
                {
                    rtflistLevel = t[level];
                }
                if (rtflistLevel != null)
                {
                    listType = rtflistLevel.ListType;
                }
            }
            numbers = new List<int>(level + 1);
            RtfObject a = this;
            for (int i = 0; i < level + 1; i++)
            {
                numbers.Add(i >= level ? 1 : 0);
            }
            // An item with no IRtfContent ancestor is compared with nothing, so at level 1 it
            // returns {1, 1} after the final loop.
            var p = a.ParagraphOwner;
            if (p != null)
            {
                a = p.FindAncestor(typeof(IRtfContent));
                if (a != null)
                {
                    // Set to false on reaching this item, which stops the scan. The break below
                    // only leaves the current paragraph's content.
                    bool get = true;
                    foreach (var o in (IRtfContent) a)
                    {
                        if (get && o is RtfParagraph)
                            foreach (var temp in ((RtfParagraph) o).Content)
                            {
                                var listText = temp as RtfListText;
                                if (listText != null)
                                {
                                    if (listText == this)
                                    {
                                        get = false;
                                        break;
                                    }
                                    var t = rtfListTable.FindTemplateById(listText.ListId);
                                    if (t != null)
                                    {
                                        var levelText = t[Math.Max(0, listText.ListLevel)];
                                        // An earlier item counts when it sits at this level or a
                                        // shallower one, or when its level has the same ListType
                                        // as this one.
                                        if (listText.ListLevel <= level || levelText.ListType == listType)
                                        {
                                            var l = Math.Max(0, listText.ListLevel);
                                            // When the earlier item has the same list and the same
                                            // type, its counter goes up and every deeper counter
                                            // resets: to 1 for the own level and to 0 for
                                            // ancestors in between. For example, at level 1 with
                                            // every level Arabic, the start is {0, 1}. An earlier
                                            // level-0 item gives {1, 1}, and two earlier level-1
                                            // items give {1, 3}, so this item shows 3.
                                            if (listText.ListId == ListId && levelText.ListType == listType && l < numbers.Count)
                                            {
                                                numbers[l]++;
                                                for (int i = l + 1; i < numbers.Count; i++)
                                                {
                                                    numbers[i] = i >= level ? 1 : 0;
                                                }
                                            }
                                            else
                                                if ((int) levelText.ListType < (int) listType)
                                                {
                                                    // Otherwise, when the earlier level's ListType has a
                                                    // lower enum value, the counters from its level down
                                                    // are all set to 1.
                                                    for (int i = l; i < numbers.Count; i++)
                                                    {
                                                        numbers[i] = 1;
                                                    }
                                                }

                                        }
                                    }
                                }
                            }
                    }
                }
            }
            // Ancestor counters still at 0 become 1, while the last counter, for the own level, is
            // left as counted.
            for (int i = 0; i < numbers.Count - 1; i++)
            {
                if (numbers[i] == 0)
                    numbers[i]++;
            }
            return numbers.ToArray();
        }

        /// <summary>
        /// Finds the template whose ShapeKey equals ListId and counts through its levels to
        /// position ListLevel. It returns null when no template or position matches, and it uses
        /// this item's document when none is given.
        /// </summary>
        internal RtfListLevel FindListLevel(C1WordDocument doc= null)
        {
            if (doc == null)
            {
                doc = Document;
            }
            var rtfListTable = doc.RtfDocument.ListTable;
            if (rtfListTable != null)
            {

                foreach (RtfListTemplate item in rtfListTable)
                {
                    if (ListId == item.ShapeKey)
                    {
                        int i = 0;
                        foreach (RtfListLevel levelItem in item)
                        {

                            if (ListLevel == i)
                            {
                                return levelItem;
                            }
                            i++;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Rebuilds this paragraph's content as the formatted number followed by the separator
        /// chosen by LevelChar: nothing, a space or a tab. The template is matched by ShapeKey, as
        /// in FindListLevel.
        /// </summary>
        internal void RefreshContent(C1WordDocument doc= null, bool numbersToX = false)
        {
            if (doc == null)
            {
                doc = Document;
            }

            var rtfListTable = doc.RtfDocument.ListTable;

            var numbers = ComputeListNumbers(rtfListTable);

            if(rtfListTable != null)
                foreach (RtfListTemplate item in rtfListTable)
                {
                    if (ListId == item.ShapeKey)
                    {
                        // arr holds the ancestor counters, which are every entry of numbers except
                        // the last.
                        int lvlCount = 0;
                        var arr = new List<int>();
                        for (int i = 0; i < numbers.Length-1; i++)
                            arr.Add(numbers[i]);

                        foreach (RtfListLevel levelItem in item)
                        {

                            if (ListLevel == lvlCount)
                            {
                                // Old content is removed only once the own level is found; with no
                                // match, the paragraph keeps its content.
                                Content.Clear();
                                for (int i = 0; i < arr.Count; i++)
                                    numbers[i] = arr[i];
                                    
                                var listString = new RtfString(this) {Text = FormatListText(levelItem, numbers)};
                                Content.Add(listString);
                                switch (levelItem.LevelChar)
                                {
                                    case RtfListLevelChar.Nothing:
                                        break;
                                    case RtfListLevelChar.Space:
                                        Content.Add(new RtfString(" "));
                                        break;
                                    case RtfListLevelChar.Tab:
                                        Content.Add(new RtfString("\t"));
                                        break;
                                }

                                break;
                            }

                            // Walking from level 0 down to the own level, an ancestor level whose
                            // StartAt is above 1 has its counter replaced by that StartAt. With
                            // numbers {2, 3} and a level-0 StartAt of 5, marker %1 then shows 5.
                            if (arr.Count > lvlCount && levelItem.StartAt > 1)
                            {
                                    arr[lvlCount] = levelItem.StartAt;
                            }
                            lvlCount++;

                        }
  
                    }
                }
        }

        /// <summary>
        /// Builds an upper-case Roman numeral by taking the largest value that fits and recursing
        /// on the rest, so 1994 becomes M, CM, XC, IV, giving MCMXCIV. Values outside 1 to 3999
        /// give an empty string.
        /// </summary>
        private static string GetLevelNumberToString(int number)
        {
            if (number >0 && number<4000)
            {

            if (number >= 1000) return "M" + GetLevelNumberToString(number - 1000);
            if (number >= 900) return "CM" + GetLevelNumberToString(number - 900);
            if (number >= 500) return "D" + GetLevelNumberToString(number - 500);
            if (number >= 400) return "CD" + GetLevelNumberToString(number - 400);
            if (number >= 100) return "C" + GetLevelNumberToString(number - 100);
            if (number >= 90) return "XC" + GetLevelNumberToString(number - 90);
            if (number >= 50) return "L" + GetLevelNumberToString(number - 50);
            if (number >= 40) return "XL" + GetLevelNumberToString(number - 40);
            if (number >= 10) return "X" + GetLevelNumberToString(number - 10);
            if (number >= 9) return "IX" + GetLevelNumberToString(number - 9);
            if (number >= 5) return "V" + GetLevelNumberToString(number - 5);
            if (number >= 4) return "IV" + GetLevelNumberToString(number - 4);
            if (number >= 1) return "I" + GetLevelNumberToString(number - 1);
            }
            return string.Empty;
        }

        

        /// <summary>
        /// Copies LevelText and replaces each '%' followed by digits n with counter n, which is
        /// numbers[n-1], or 1 when n is 0 or beyond the counters. A '%' without digits is copied,
        /// and every marker uses this level's ListType, not the ListType of the level it refers to.
        /// </summary>
        internal static string FormatListText(RtfListLevel nlv, int[] numbers)
        {
            StringBuilder strb = new StringBuilder();
            var levelText = nlv.LevelText;
            // cnt is the number of '%' signs; StartAt is applied only to the marker whose number
            // equals the count of counters, which is the item's own level.
            var cnt = levelText.Split(new[] { '%' }).Length-1;

            for (int i = 0; i < levelText.Length; i++)
            {
                var cS = levelText[i];
                if (cS == '%')
                {
                    
                    var sb = new StringBuilder();
                    while (i+1 < levelText.Length && Char.IsDigit(levelText, i+1))
                    {
                        i++;
                        sb.Append(levelText[i]);
                    }
                    if (sb.Length==0)
                    {
                        strb.Append(cS);
                        continue;
                    }
                    var lvl = Int32.Parse(sb.ToString());
                    string s1 = string.Empty;
                    int value = lvl > 0 && numbers.Length >= lvl ? numbers[lvl - 1] : 1;
                    // Only the marker for the last counter, the own level, is shifted by StartAt
                    // minus 1, with a StartAt below 1 treated as 1. With "%1.%2.", numbers {1, 3}
                    // and StartAt 5, %1 gives 1 and %2 gives 5+3-1=7, so the Arabic output is
                    // "1.7.".
                    value = Math.Max(1, numbers.Length == lvl ? nlv.StartAt : 1) + value - 1;
                    switch ((RtfListType)nlv.ListType)
                    {
                        case RtfListType.ArabicNumeral:
                            s1 = value.ToString();
                            break;
                        case RtfListType.Bullet:
                            s1= "·";
                            break;
                        case RtfListType.CardinalTextNumber:
                            s1=NumberToText(value, true);
                            break;
                        case RtfListType.LowerLetter:
                            // Letters count from 'a', so value 3 gives "c"; upper letters work the
                            // same from 'A'.
                            s1 = new string((char) ('a' + (value - 1)), 1 );
                            break;
                        case RtfListType.LowerRomanNumeral:
                            s1 = GetLevelNumberToString(value).ToLower();
                            break;
                        case RtfListType.OrdinalNumber:
                            s1 = value.ToString();
                            break;
                        case RtfListType.OrdinalTextNumber:
                            s1 = NumberToText(value);
                            break;
                        case RtfListType.UpperLetter:
                            s1 = new string((char) ('A' + (value - 1)), 1);
                            break;
                        case RtfListType.UpperRomanNumeral:
                            s1 = GetLevelNumberToString(value);
                            break;
                        case RtfListType.Zero2ArabicNumeral:
                            // Zero-padded styles use fixed widths. ZeroArabicNumeral pads 7 to
                            // "07", and the Zero2, Zero3 and Zero4 styles pad to 3, 4 and 5
                            // digits.
                            s1 = value.ToString("D3");
                            break;
                        case RtfListType.Zero3ArabicNumeral:
                            s1= value.ToString("D4");
                            break;
                        case RtfListType.Zero4ArabicNumeral:
                            s1 = value.ToString("D5");
                            break;
                        case RtfListType.ZeroArabicNumeral:
                            s1 = value.ToString("D2");
                            break;
                    }
                    // A type with no case above appends nothing for the marker.
                    strb.AppendFormat("{0}", s1);
                }
                else
                    strb.Append(cS);
            }
            return strb.ToString();
        }
        /// <summary>
        /// Convert number to text.
        /// </summary>
        /// <param name="number">Number</param>
        /// <param name="firstUpper">First character uppercase</param>
        /// <returns>String</returns>
        public static String NumberToText(int number, bool firstUpper = false)
        {
            // Builds English words recursively by millions, thousands and hundreds, then joins the
            // remainder with "and", so 1234 gives "one thousand two hundred and thirty-four".
            // Negative values get a "minus " prefix. firstUpper is passed to every recursive call
            // and upper-cases the first char whenever a remainder below 100 is left.
            if (number == 0)
                return "zero";

            if (number < 0)
                return "minus " + NumberToText(Math.Abs(number),firstUpper);

            string words = "";

            if ((number / 1000000) > 0)
            {
                words += NumberToText(number / 1000000, firstUpper) + " million ";
                number %= 1000000;
            }
            if ((number / 1000) > 0)
            {
                words += NumberToText(number / 1000, firstUpper) + " thousand ";
                number %= 1000;
            }
            if ((number / 100) > 0)
            {
                words += NumberToText(number / 100, firstUpper) + " hundred ";
                number %= 100;
            }
            if (number > 0)
            {
                if (words != "")
                    words += "and ";

                var unitsMap = new[] { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
                var tensMap = new[] { "zero", "ten", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

                if (number < 20)
                    words += unitsMap[number];
                else
                {
                    words += tensMap[number / 10];
                    if ((number % 10) > 0)
                        words += "-" + unitsMap[number % 10];
                }
                if (firstUpper)
                {
                    words = words.Substring(0, 1).ToUpper() + words.Substring(1);
                }
            }
            return words;
        }

        /// <summary>
        /// Writes a listtext group holding the prefix run and then a tab in that same run's
        /// formatting. When no prefix can be built, it writes the base paragraph content instead.
        /// ls and ilvl are written after the group only when ListId is above 0.
        /// </summary>
        internal override void WriteRtf(RtfWriter writer)
        {
            writer.BeginGroup();
            writer.WriteKeyword("listtext");
            RtfString s = GetPrefix();
            if (s != null)
            {
                s.WriteRtf(writer);
                s.Text = "\t";
                s.WriteRtf(writer);
            }
            else
            {
                base.WriteRtf(writer);
            }
            writer.EndGroup();
            if (ListId > 0)
            {
                if (_listId >= 0)
                {
                    writer.WriteControlWord("ls", _listId);
                }
                if (_listLevel >= 0)
                {
                    writer.WriteControlWord("ilvl", _listLevel);
                }
            }
        }

        internal override void ReadXml(XmlReader reader)
        {
            
        }

        internal override void WriteXml(XmlWriter writer)
        {
            string xmlns = "http://schemas.microsoft.com/office/word/2003/wordml";
            writer.WriteStartElement("aml", "annotation", xmlns);
            writer.WriteEndElement();
        }

        internal override void ReadText(System.IO.TextReader reader)
        {
            
        }

        /// <summary>
        /// Follows the same order as WriteRtf in plain text. Without a prefix, the cached _listText
        /// is written as a line instead.
        /// </summary>
        internal override void WriteText(System.IO.TextWriter writer)
        {
            RtfString ret = GetPrefix();
            if (ret != null)
            {
                ret.WriteText(writer);
                ret.Text = "\t";
                ret.WriteText(writer);
            }
            else
            {
                writer.WriteLine(_listText);
            }
        }


        /// <summary>
        /// Gets pefix for list member
        /// </summary>
        /// <returns>RtfString which contain prefix for list member</returns>
        public RtfString GetPrefix()
        {
            // Clones the level's formatting run and fills it with the formatted number. A default
            // font and a black colour are treated as unset, so the clone then takes the owning
            // paragraph's font and fore colour. It returns null when the template is missing or
            // ListLevel is out of range.
            RtfListTable rtfListTable = Document.RtfDocument.ListTable;

            RtfListTemplate listTemplate = rtfListTable.FindTemplateById(ListId);
            if (listTemplate != null && ListLevel >= 0 && ListLevel < listTemplate.Count)
            {
                Font font = Document.DefaultFont;
                RtfListLevel level = listTemplate[ListLevel];
                RtfString temp = level.ShapeKey.Clone() as RtfString;
                if (ParagraphOwner != null)
                {
                    if (font.Equals(temp.Font))
                    {
                        temp.Font = ParagraphOwner.Font;
                    }
                    if (RtfColor.IsBlack(temp.ForeColor))
                    {
                        temp.ForeColor = ParagraphOwner.ForeColor;
                    }
                }
                temp.Text = FormatListText(level, ComputeListNumbers(rtfListTable, level));
                return temp;
            }
            return null;
        }
    }
}
