// Stand-in for the print document C1PrintDocument (outside code: 006 holds the product's class, which rests
// on a document model no part holds): a body of render objects, a style, page layouts (page settings, header,
// footer, watermark) and an outline; Generate() lays the body out on pages (LayoutEngine), Export() hands the
// pages to an export provider. Only the members the program's callers use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using C1.FenleVel.Export;

[assembly: InternalsVisibleTo("C1.Win.FenleVel")]

namespace C1.FenleVel
{
    public class C1PrintDocument : Component, ISupportInitialize
    {
        /// <summary>
        /// The product's constructor asks its licensing engine (LicenseHelper.TryValidate), which does not throw
        /// and marks an unlicensed document; no licence exists here, so every document is marked.
        /// </summary>
        internal readonly bool isLegacyFormat = true;

        public C1PrintDocument()
        {
            Body = new RenderArea();
            PageLayouts = new PageLayouts();
            Style = new Style { Font = new Font("Arial", 10f) };
        }

        public RenderArea Body { get; }
        public Style Style { get; set; }
        public PageLayouts PageLayouts { get; }

        /// <summary>The layout of the document's pages (the default page layout).</summary>
        public PageLayout PageLayout
        {
            get => PageLayouts.Default;
            set => PageLayouts.Default = value;
        }

        public OutlineNodeCollection Outlines { get; } = new OutlineNodeCollection();
        public C1PageCollection Pages { get; } = new C1PageCollection();
        public DocumentInfo DocumentInfo { get; } = new DocumentInfo();
        public UnitTypeEnum DefaultUnit { get; set; } = UnitTypeEnum.Document;
        public EmfType EmfType { get; set; } = EmfType.EmfPlusDual;
        public bool ThrowExceptionOnError { get; set; }

        /// <summary>Raised when Generate has made the pages.</summary>
        internal event EventHandler Generated;

        /// <summary>Empties the document: body, outline and pages.</summary>
        public void Clear()
        {
            Body.Children.Clear();
            Outlines.Clear();
            Pages.List.Clear();
        }

        /// <summary>Lays the body out on pages.</summary>
        public void Generate()
        {
            using (var engine = new LayoutEngine(this))
                Pages.Set(engine.Run());
            Generated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>A length in the given unit.</summary>
        public double ConvertUnit(Unit value, UnitTypeEnum unitType)
        {
            return value.ToPoints() / Unit.PointsPer(unitType);
        }

        /// <summary>Writes the document (generated first if it has no pages) to a file through the provider.</summary>
        public void Export(string fileName, ExportProvider exportProvider, OutputRange range, bool showOptions)
        {
            if (Pages.Count == 0)
                Generate();
            exportProvider.Export(this, fileName, range ?? OutputRange.All);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class DocumentInfo
    {
        public string Creator { get; set; }
    }

    /// <summary>The pages to output: all, or from one page number to another (1-based).</summary>
    public class OutputRange
    {
        public static readonly OutputRange All = new OutputRange(1, int.MaxValue);

        internal OutputRange(int fromPage, int toPage)
        {
            FromPage = fromPage;
            ToPage = toPage;
        }

        internal int FromPage { get; }
        internal int ToPage { get; }
    }

    public class PageLayouts
    {
        public PageLayout Default { get; set; } = new PageLayout { PageSettings = new C1PageSettings() };
    }

    /// <summary>What a page looks like: its page settings, header and footer, and a watermark behind the content.</summary>
    public class PageLayout
    {
        public C1PageSettings PageSettings { get; set; }
        public RenderObject PageHeader { get; set; }
        public RenderObject PageFooter { get; set; }
        public RenderObject Watermark { get; set; }

        /// <summary>A copy with its own page settings; header, footer and watermark are shared.</summary>
        public PageLayout Clone()
        {
            var copy = (PageLayout)MemberwiseClone();
            copy.PageSettings = PageSettings?.Clone();
            return copy;
        }
    }

    /// <summary>A page length of the page settings.</summary>
    public class PageUnit
    {
        public PageUnit(Unit value) { AsUnit = value; }
        public Unit AsUnit { get; }
        public static implicit operator PageUnit(string text) => new PageUnit(new Unit(text));
        public static implicit operator PageUnit(Unit value) => new PageUnit(value);
        public override string ToString() => AsUnit.ToString();
    }

    /// <summary>Paper, orientation and margins.</summary>
    public class C1PageSettings
    {
        internal C1PageSettings()
        {
        }

        /// <param name="landscape">Orientation.</param>
        /// <param name="paperKind">The paper.</param>
        /// <param name="flag">Kept from the designer's call; the stand-in asks no printer and does not use it.</param>
        public C1PageSettings(bool landscape, PaperKind paperKind, bool flag, string leftMargin, string topMargin, string rightMargin, string bottomMargin)
        {
            Landscape = landscape;
            PaperKind = paperKind;
            LeftMargin = leftMargin;
            TopMargin = topMargin;
            RightMargin = rightMargin;
            BottomMargin = bottomMargin;
        }

        public bool Landscape { get; set; }
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public PageUnit LeftMargin { get; set; } = "2cm";
        public PageUnit TopMargin { get; set; } = "2cm";
        public PageUnit RightMargin { get; set; } = "2cm";
        public PageUnit BottomMargin { get; set; } = "2cm";

        /// <summary>Width of the paper (upright).</summary>
        public PageUnit Width => new Unit(PaperSize.Width, UnitTypeEnum.Mm);

        /// <summary>Height of the paper (upright).</summary>
        public PageUnit Height => new Unit(PaperSize.Height, UnitTypeEnum.Mm);

        private SizeF PaperSize
        {
            get
            {
                switch (PaperKind)
                {
                    case PaperKind.A3: return new SizeF(297, 420);
                    case PaperKind.A5: return new SizeF(148, 210);
                    case PaperKind.Letter: return new SizeF(215.9f, 279.4f);
                    case PaperKind.Legal: return new SizeF(215.9f, 355.6f);
                    default: return new SizeF(210, 297);
                }
            }
        }

        /// <summary>Page size in points as printed (turned when landscape).</summary>
        internal SizeF PageSizePoints
        {
            get
            {
                float w = (float)Width.AsUnit.ToPoints(), h = (float)Height.AsUnit.ToPoints();
                return Landscape ? new SizeF(h, w) : new SizeF(w, h);
            }
        }

        internal C1PageSettings Clone() => (C1PageSettings)MemberwiseClone();
    }
}
