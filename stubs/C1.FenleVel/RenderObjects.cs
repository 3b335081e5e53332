// Stand-in for the print document's render objects (outside code, no part holds it): the objects the program
// puts into a document (areas, text, paragraphs, images, lines, empty space, table of contents), their sizes,
// page breaks and layout changes, and the outline. Laid out by LayoutEngine.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;

namespace C1.FenleVel
{
    public enum BreakEnum { None, Page }

    public enum StackingRulesEnum { BlockTopToBottom, BlockLeftToRight, InlineLeftToRight }

    public enum SplitBehaviorEnum { Auto, Never }

    public enum TextPositionEnum { Normal, Superscript, Subscript }

    public enum PageNumberingChangeModeEnum { None, StartFromValue, Set }

    public abstract class RenderObject
    {
        protected RenderObject()
        {
            Children = new RenderObjectCollection(this);
        }

        public string Name { get; set; }
        public Style Style { get; set; } = new Style();
        /// <summary>Width; not set: the parent's width (side by side: the content's).</summary>
        public Unit Width { get; set; }
        /// <summary>Height; not set or auto: the content's.</summary>
        public Unit Height { get; set; }
        internal RenderObject Parent { get; set; }
        public RenderObjectCollection Children { get; }
        public StackingRulesEnum Stacking { get; set; }
        /// <summary>Never: the object is not split across pages but moves whole to the next page.</summary>
        public SplitBehaviorEnum SplitVertBehavior { get; set; }
        public BreakEnum BreakBefore { get; set; }
        public BreakEnum BreakAfter { get; set; }
        /// <summary>A new page with another page layout before this object.</summary>
        public LayoutChangeNewPage LayoutChangeBefore { get; set; }
        public PageNumberingChange PageNumberingChange { get; set; }
    }

    public class RenderObjectCollection : Collection<RenderObject>
    {
        private readonly RenderObject _owner;

        internal RenderObjectCollection(RenderObject owner)
        {
            _owner = owner;
        }

        protected override void InsertItem(int index, RenderObject item)
        {
            item.Parent = _owner;
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, RenderObject item)
        {
            item.Parent = _owner;
            base.SetItem(index, item);
        }
    }

    public class RenderArea : RenderObject
    {
    }

    public class RenderEmpty : RenderObject
    {
    }

    public class RenderText : RenderObject
    {
        /// <summary>The text; "[PageNo]" and "[PageCount]" show the page's number and the number of pages.</summary>
        public string Text { get; set; }
    }

    /// <summary>Text made of runs, each normal, raised or lowered.</summary>
    public class RenderParagraph : RenderObject
    {
        public ParagraphContent Content { get; } = new ParagraphContent();
    }

    public class ParagraphContent
    {
        internal readonly List<KeyValuePair<string, TextPositionEnum>> Runs = new List<KeyValuePair<string, TextPositionEnum>>();

        public void AddText(string text)
        {
            AddText(text, TextPositionEnum.Normal);
        }

        public void AddText(string text, TextPositionEnum position)
        {
            if (!string.IsNullOrEmpty(text))
                Runs.Add(new KeyValuePair<string, TextPositionEnum>(text, position));
        }
    }

    public class RenderImage : RenderObject
    {
        public RenderImage()
        {
        }

        public RenderImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; set; }
    }

    /// <summary>A line from (X1, Y1) to (X2, Y2) inside the object, drawn with Style.ShapeLine.</summary>
    public class RenderLine : RenderObject
    {
        public LinePoints Line { get; } = new LinePoints();
    }

    public class LinePoints
    {
        public Unit X1 { get; set; }
        public Unit Y1 { get; set; }
        /// <summary>Not set: the object's right edge.</summary>
        public Unit X2 { get; set; }
        public Unit Y2 { get; set; }
    }

    /// <summary>A table of contents: one line per entry with the page number of the entry's object.</summary>
    public class RenderToc : RenderObject
    {
        internal readonly List<TocItem> Items = new List<TocItem>();

        public void AddItem(string text, RenderObject target, int level)
        {
            Items.Add(new TocItem { Text = text, Target = target, Level = level });
        }

        internal class TocItem
        {
            public string Text;
            public RenderObject Target;
            public int Level;
        }
    }

    public class LayoutChangeNewPage
    {
        /// <summary>True: the layout holds for the object alone; the pages after it return to the one before.</summary>
        public bool Nested { get; set; }
        public PageLayout PageLayout { get; set; }
    }

    public class PageNumberingChange
    {
        public PageNumberingChange(PageNumberingChangeModeEnum mode, int value)
        {
            Mode = mode;
            Value = value;
        }

        internal PageNumberingChangeModeEnum Mode { get; }
        internal int Value { get; }
    }

    /// <summary>An entry of the document's outline pointing at an object.</summary>
    public class OutlineNode
    {
        public OutlineNode(string caption, RenderObject location)
        {
            Caption = caption;
            Location = location;
        }

        internal string Caption { get; }
        internal RenderObject Location { get; }
        public OutlineNodeCollection Children { get; } = new OutlineNodeCollection();
    }

    public class OutlineNodeCollection : Collection<OutlineNode>
    {
        public OutlineNode Add(string caption, RenderObject location)
        {
            var node = new OutlineNode(caption, location);
            Add(node);
            return node;
        }
    }
}
