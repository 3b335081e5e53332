using System;
using System.Collections.Generic;
using System.ComponentModel;
#if WINDOWS_UWP
using GrapeCity.Documents.Text;
using Windows.Foundation;
#else
using System.Drawing;
using System.Linq;
#endif
using System.IO;
using System.Net;
#if !WPF
using System.Threading.Tasks;
#endif
using C1.Document.Export;
using C1.Document.Export.Ssrs;
using C1.Ssrs;
using C1.Ssrs.RplReader;
using C1.Ssrs.RplReader.Recs;
using GrapeCity.Documents.Drawing;
using RenderObject = C1.Document.RenderObject;
using Rect = C1.Interop.Rect;
using Thickness = C1.Interop.Thickness;
using Size = C1.Interop.Size;
using ReportExecution = C1.ImportServices.ReportExecution4;

namespace C1.Document
{
    /// <summary>
    /// Represents <see cref="C1DocumentSource"/> that provides connection to SSRS 2010 (or later) report server. Requires SQL Server Reporting Services.
    /// <para />
    /// SSRS version must be 10.3 or later.
    /// </summary>
    [ToolboxItem(false)]
    public class C1SSRSDocumentSource : C1DocumentSource
    {
        private static readonly Dictionary<ByteBool, IconEntry> _ExpandCollapseImages = new Dictionary<ByteBool, IconEntry>()
        {
            { ByteBool.False, new IconEntry { IconSize = new Size(16, 16), ResourceName = "Collapsed.png", Icon = Utils.GetResourceImage(typeof(C1Document).Assembly, "Collapsed.png") } },
            { ByteBool.True,  new IconEntry { IconSize = new Size(16, 16), ResourceName = "Expanded.png",  Icon = Utils.GetResourceImage(typeof(C1Document).Assembly, "Expanded.png") } },
        };
        private static readonly Dictionary<SortType, IconEntry> _SortTypeImages = new Dictionary<SortType, IconEntry>()
        {
            { SortType.None,       new IconEntry { IconSize = new Size(16, 16), ResourceName = "SortNone.png",       Icon = Utils.GetResourceImage(typeof(C1Document).Assembly, "SortNone.png") } },
            { SortType.Ascending,  new IconEntry { IconSize = new Size(16, 16), ResourceName = "SortAscending.png",  Icon = Utils.GetResourceImage(typeof(C1Document).Assembly, "SortAscending.png") } },
            { SortType.Descending, new IconEntry { IconSize = new Size(16, 16), ResourceName = "SortDescending.png", Icon = Utils.GetResourceImage(typeof(C1Document).Assembly, "SortDescending.png") } },
        };

        private static readonly SsrsDocumentFeatures _features = new SsrsDocumentFeatures();

        private C1Document _Document;

        private const string BOOKMARK_LINK = "BOOKMARK_LINK_";
        private const string DOCUMENT_MAP = "DOCUMENT_MAP_";

        private class SsrsParameter : Parameter
        {
            private int _blockChangeNotification;

            public void SuspendNotifications()
            {
                _blockChangeNotification += 1;
            }

            public void ResumeNotifications()
            {
                _blockChangeNotification -= 1;
            }

            public bool NotificationsEnabled
            {
                get { return _blockChangeNotification == 0; }
            }

            protected override void OnPropertyChanged()
            {
                if (!NotificationsEnabled)
                    return;

                var ds = DocumentSource as C1SSRSDocumentSource;
                if (ds != null)
                {
                    ds.Dirty = true;
                    ds._parametersChanged = true;
                }
            }
        }

        private class SsrsDocumentFeatures : C1DocumentSourceFeatures
        {
            public override bool SupportsPaginated
            {
                get { return true; }
            }

            public override bool SupportsNonPaginated
            {
                get { return true; }
            }

            public override bool SupportsTextSearchInPaginatedMode
            {
                get { return false; }
            }

            public override bool SupportsTextSelectionInPaginatedMode
            {
                get { return false; }
            }
        }

        private object _generateLock;
        private object _pagesLock;
        private C1.Ssrs.ReportSession _session;
        private C1.Ssrs.ConnectionOptions _connectionOptions;
        private C1PageSettings _pageSettings;
        private SSRSReportLocationBase _reportLocation;
        private C1KeyedList<int, C1Page> _pages;
        private C1.Ssrs.PageLayout _nonRPLPageLayout;
        private int? _nonRPLDpiX;
        private int? _nonRPLDpiY;
        private PageBuilder _pageBuilder;
        private bool _parametersChanged;

        private class IconEntry
        {
            public Size IconSize;
            public string ResourceName;
            public IImage Icon;
        }

        private struct TablixLayout
        {
            public RenderAreaFragment Area;
            public Tablix Tablix;
            public float[] ColumnOffsets;
            public float[] ColumnWidths;
            public float[] RowOffsets;
            public float[] RowHeights;
        }

        private abstract class RenderContextBase
        {
            public C1SSRSDocumentSource Source;

            protected IconEntry GetOrAddIcon<T>(T keyValue, Dictionary<T, IconEntry> icons)
            {
                IconEntry entry = icons[keyValue];

                lock (PageLock)
                {
                    if (CurrentDocument.Dictionary[entry.ResourceName] == null)
                    {
                        DictionaryItem dd = new DictionaryImage(entry.ResourceName, entry.Icon);
                        CurrentDocument.Dictionary.Add(dd);
                    }
                }

                return entry;
            }

            protected object PageLock
            {
                get { return Source._pagesLock; }
            }

            protected C1Document CurrentDocument
            {
                get { return Source._Document; }
            }
        }

        private class PageBuilder : RenderContextBase
        {
            public C1Page CreatePage(byte[] pageData, C1.Ssrs.PageLayout pageLayout)
            {
                if (Source.IsDisposed)
                    return null;

                C1Page page = new C1Page(Source.Document);
                page.FullWidth = Unit.Convert(pageLayout.PageWidth, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits);
                page.FullHeight = Unit.Convert(pageLayout.PageHeight, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits);
                page.Margins = new Thickness(Unit.Convert(pageLayout.MarginLeft, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                             Unit.Convert(pageLayout.MarginTop, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                             Unit.Convert(pageLayout.MarginRight, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                             Unit.Convert(pageLayout.MarginBottom, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits));

                RenderSection section;
                lock (PageLock)
                {
                    if (CurrentDocument.Body.Sections.Count <= 0)
                    {
                        section = new RenderSection();
                        CurrentDocument.Body.Sections.Add(section);
                    }
                    else
                    {
                        section = CurrentDocument.Body.Sections[0];
                    }
                }

                RenderSectionFragment sectionFragment = new RenderSectionFragment(section);
                sectionFragment.Bounds = new Rect(0, 0, page.FullWidth, page.FullHeight);
                page.Fragments.Add(sectionFragment);

                RenderImage imgObject = new RenderImage();
                imgObject.Position = new C1Position(Unit.Zero, Unit.Zero, new Unit(pageLayout.PageWidth, UnitTypeEnum.Mm), new Unit(pageLayout.PageHeight, UnitTypeEnum.Mm));
                imgObject.Image = GrapeCity.Documents.Drawing.Image.FromBytes(pageData, 0);
                lock (PageLock)
                {
                    section.ChildObjects.Add(imgObject);
                }

                RenderImageFragment imgFragment = new RenderImageFragment(imgObject);
                imgFragment.Bounds = new Rect(0, 0, page.FullWidth, page.FullHeight);
                sectionFragment.ChildFragments.Add(imgFragment);

                return page;
            }
        }

        private class PageRenderer : RenderContextBase, IDisposable
        {
            #region Utility methods

            // Utility method for proccesing ReportItemTypeBase inheritance
            private T FindChildRec<T>(RplContainerRec container, byte recType) where T : RplRec
            {
                T child = container.Children.FindByRecType(recType) as T;

                if (child == null)
                    throw new C1RplImportException(Strings.ChildRecNotFound, container.RecType, recType);

                return child;
            }

            // Utility method for proccesing ReportItemTypeBase inheritance
            private T FindChildRec1<T>(ReportElementBase container, byte recType) where T : RplRec
            {
                T child = container.Children.FindByRecType(recType) as T;

                if (child == null)
                    throw new C1RplImportException(Strings.ChildRecNotFound, container.RecType, recType);

                return child;
            }

            private Rect GetRect(Measurement measurement)
            {
                return new Rect(Unit.Convert(measurement.Left, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                Unit.Convert(measurement.Top, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                Unit.Convert(measurement.Width, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                Unit.Convert(measurement.Height, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits));
            }

            // Utility method for proccesing ReportItemTypeBase inheritance
            private void SetPositionAndBounds(RenderObject renderObject, RenderFragment renderFragment, Measurement measurement)
            {
                renderFragment.Bounds = GetRect(measurement);
                renderObject.Position = new C1Position(new Unit(measurement.Left, UnitTypeEnum.Mm),
                                                       new Unit(measurement.Top, UnitTypeEnum.Mm),
                                                       new Unit(measurement.Width, UnitTypeEnum.Mm),
                                                       new Unit(measurement.Height, UnitTypeEnum.Mm));
            }

            private static C1FontStyle ConvertFontStyle(RplFontStyle value)
            {
                switch (value)
                {
                    case RplFontStyle.Italic: return C1FontStyle.Italic;
                    default: return C1FontStyle.Normal;
                }
            }

            private static DashStyle ConvertBorderStyle(BorderStyle value)
            {
                switch (value)
                {
                    case BorderStyle.None: return DashStyle.None;
                    case BorderStyle.Dashed: return DashStyle.Dash;
                    case BorderStyle.Dotted: return DashStyle.Dot;
                    case BorderStyle.Solid: return DashStyle.Solid;
                    default: return DashStyle.Solid;
                }
            }

            private static C1FontWeight ConvertFontWeight(FontWeight value)
            {
                switch (value)
                {
                    case FontWeight.Bold: return C1FontWeight.Bold;
                    case FontWeight.ExtraBold: return C1FontWeight.ExtraBold;
                    case FontWeight.ExtraLight: return C1FontWeight.ExtraLight;
                    case FontWeight.Heavy: return C1FontWeight.Black;
                    case FontWeight.Light: return C1FontWeight.Light;
                    case FontWeight.Medium: return C1FontWeight.Medium;
                    case FontWeight.SemiBold: return C1FontWeight.DemiBold;
                    case FontWeight.Thin: return C1FontWeight.Thin;
                    default: return C1FontWeight.Normal;
                }
            }

            private static C1TextDecoration ConvertTextDecoration(TextDecoration value)
            {
                switch (value)
                {
                    case TextDecoration.Underline: return C1TextDecoration.Underline;
                    case TextDecoration.LineThrough: return C1TextDecoration.Strikeout;
                    case TextDecoration.Overline: return C1TextDecoration.None;
                    default: return C1TextDecoration.None;
                }
            }

            private static AlignHorzEnum ConvertHorizontalAlignment(TextAlign textAlign, global::C1.Ssrs.RplReader.Recs.TypeCode type)
            {
                switch (textAlign)
                {
                    case TextAlign.Center: return AlignHorzEnum.Center;
                    case TextAlign.Right: return AlignHorzEnum.Far;
                    case TextAlign.General: return type == global::C1.Ssrs.RplReader.Recs.TypeCode.Boolean ||
                                                   type == global::C1.Ssrs.RplReader.Recs.TypeCode.Char ||
                                                   type == global::C1.Ssrs.RplReader.Recs.TypeCode.TimeSpan ||
                                                   type == global::C1.Ssrs.RplReader.Recs.TypeCode.String ? AlignHorzEnum.Near : AlignHorzEnum.Far;
                    default: return AlignHorzEnum.Near;
                }
            }

            private static AlignVertEnum ConvertVerticalAlignment(VerticalAlign value)
            {
                switch (value)
                {
                    case VerticalAlign.Middle: return AlignVertEnum.Center;
                    case VerticalAlign.Bottom: return AlignVertEnum.Bottom;
                    default: return AlignVertEnum.Top;
                }
            }

            private static WritingMode ConvertWritingMode(global::C1.Ssrs.RplReader.Recs.WritingMode value)
            {
                switch (value)
                {
                    case global::C1.Ssrs.RplReader.Recs.WritingMode.Vertical: return WritingMode.VerticalRightToLeft;
                    case global::C1.Ssrs.RplReader.Recs.WritingMode.Rotate270: return WritingMode.VerticalLeftToRight;
                    default: return WritingMode.Horizontal;
                }
            }

            private static bool ConvertDirection(global::C1.Ssrs.RplReader.Recs.Direction value)
            {
                return value == global::C1.Ssrs.RplReader.Recs.Direction.RTL;
            }

            private static Unit ConvertUnit(RplSize value)
            {
                switch (value.Type)
                {
                    case RplSizeType.cm: return new Unit(value.Value, UnitTypeEnum.Cm);
                    case RplSizeType.inch: return new Unit(value.Value, UnitTypeEnum.Inch);
                    case RplSizeType.mm: return new Unit(value.Value, UnitTypeEnum.Mm);
                    case RplSizeType.pc: return new Unit(value.Value, UnitTypeEnum.Pica);
                    case RplSizeType.pt: return new Unit(value.Value, UnitTypeEnum.Point);
                    default: throw new ArgumentException();
                }
            }

            private double ConvertUnit2(RplSize value)
            {
                switch (value.Type)
                {
                    case RplSizeType.cm: return Unit.Convert(value.Value, UnitTypeEnum.Cm, CurrentDocument.MeasurementUnits);
                    case RplSizeType.inch: return Unit.Convert(value.Value, UnitTypeEnum.Inch, CurrentDocument.MeasurementUnits);
                    case RplSizeType.mm: return Unit.Convert(value.Value, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits);
                    case RplSizeType.pc: return Unit.Convert(value.Value, UnitTypeEnum.Pica, CurrentDocument.MeasurementUnits);
                    case RplSizeType.pt: return Unit.Convert(value.Value, UnitTypeEnum.Point, CurrentDocument.MeasurementUnits);
                    default: throw new ArgumentException();
                }
            }

            private static OutlineNode CreateOutlineNode(ReportExecution.DocumentMapNode node)
            {
                OutlineNode outNode = new OutlineNode();
                outNode.Caption = node.Label;
                if (!string.IsNullOrEmpty(node.UniqueName))
                    outNode.LinkTarget = new C1LinkTarget(null, DOCUMENT_MAP + node.UniqueName);
                if (node.Children != null && node.Children.Length > 0)
                    foreach (var n in node.Children)
                        outNode.Children.Add(CreateOutlineNode(n));

                return outNode;
            }

            #endregion

            #region Import ReportItemTypeBase inheritance

            private IImage ImportDynamicSharedProperties(InlineSharedImageDataProperties imageProps)
            {
                if (imageProps == null)
                    return null;

                byte[] imageData = imageProps.GetValue<byte[]>((byte)InlineSharedImageDataPropertiesProperties.c_Value);

                if (imageData == null || imageData.Length == 0)
                    return null;

                imageProps.GetValue<string>((byte)InlineSharedImageDataPropertiesProperties.c_FileExtension);
                imageProps.GetValue<string>((byte)InlineSharedImageDataPropertiesProperties.c_MIMEType);
                imageProps.GetValue<int>((byte)InlineSharedImageDataPropertiesProperties.c_Horizontal);
                imageProps.GetValue<int>((byte)InlineSharedImageDataPropertiesProperties.c_Vertical);
                imageProps.GetValue<float>((byte)InlineSharedImageDataPropertiesProperties.c_Width);
                imageProps.GetValue<float>((byte)InlineSharedImageDataPropertiesProperties.c_Height);
                imageProps.GetValue<ImageRawFormat>((byte)InlineSharedImageDataPropertiesProperties.c_RawFormat);

                return GrapeCity.Documents.Drawing.Image.FromBytes(imageData, 0);
            }

            private class ImageEntry
            {
                public string Name;

                public IImage Image;
            }

            private ImageEntry ImportSharedImage(InlineSharedImageDataProperties value, long offset)
            {
                IImage image = ImportDynamicSharedProperties(value);

                if (image == null)
                    return null;

                ImageEntry imageObj = new ImageEntry()
                {
                    Image = image,
                    Name = string.Format("IMG_{0:X4}_{1:X8}", _pageIndex, offset)
                };

                _sharedImages.Add(offset, imageObj);

                lock (PageLock)
                {
                    CurrentDocument.Dictionary.Add(new DictionaryImage(imageObj.Name, imageObj.Image));
                }

                return imageObj;
            }

            private void ImportImageDataProperties(ImageDataProperties value, out IImage image, out string imageName)
            {
                image = null;
                imageName = null;

                switch (value.ImagePropertiesType)
                {
                    case (byte)ImageDataProperties.ImagePropertiesTypes.UseSharedImageDataProperties:
                        ImageEntry sharedImage;

                        if (_sharedImages.TryGetValue(value.UseSharedImageDataProperties.Offset, out sharedImage))
                        {
                            imageName = sharedImage.Name;
                        }
                        else
                        {
                            sharedImage = ImportSharedImage(value.SharedImageDataProperties.InlineSharedImageDataProperties ?? value.SharedImageDataProperties.NonSharedImageDataProperties, value.SharedImageDataProperties.Offset);

                            if (sharedImage == null)
                                return;

                            imageName = sharedImage.Name;
                        }

                        break;

                    case (byte)ImageDataProperties.ImagePropertiesTypes.NonSharedImageDataProperties:
                        image = ImportDynamicSharedProperties(value.NonSharedImageDataProperties);
                        break;

                    case (byte)ImageDataProperties.ImagePropertiesTypes.InlineSharedImageDataProperties:
                        sharedImage = ImportSharedImage(value.InlineSharedImageDataProperties, value.Offset);

                        if (sharedImage == null)
                            return;

                        imageName = sharedImage.Name;
                        break;
                }
            }

            private static readonly ImageAlign s_BackgroundImageAlign1 = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, true, true);
            private static readonly ImageAlign s_BackgroundImageAlign2 = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, true, false);
            private static readonly ImageAlign s_BackgroundImageAlign3 = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, true);
            private static readonly ImageAlign s_BackgroundImageAlign4 = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
            private static readonly ImageAlign s_ImageAlignAutoSize = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
            private static readonly ImageAlign s_ImageAlignClip = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
            private static readonly ImageAlign s_ImageAlignFit = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, false, false, false);
            private static readonly ImageAlign s_ImageAlignFitProportional = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, true, false, false);

            void ImportBorder(Line border, BorderStyle borderStyle, RplSize borderWidth, Color borderColor)
            {
                border.Style = ConvertBorderStyle(borderStyle);
                border.Width = ConvertUnit2(borderWidth);
                border.Color = borderColor;
            }

            void ImportStyle(StyleProps sharedProps, StyleProps nonSharedProps, Style style)
            {
                BorderStyle allBorderStyle = RplContainerRec.GetValue<BorderStyle>(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderStyle, BorderStyle.None);
                BorderStyle leftBorderStyle = allBorderStyle, topBorderStyle = allBorderStyle, rightBorderStyle = allBorderStyle, bottomBorderStyle = allBorderStyle;
                leftBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderStyleLeft, leftBorderStyle);
                topBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderStyleTop, topBorderStyle);
                rightBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderStyleRight, rightBorderStyle);
                bottomBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderStyleBottom, bottomBorderStyle);

                if (leftBorderStyle == BorderStyle.None && topBorderStyle == BorderStyle.None &&
                    rightBorderStyle == BorderStyle.None && bottomBorderStyle == BorderStyle.None)
                {
                    // Optimization
                    // All is None
                }
                else
                {
                    RplSize allBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderWidth, RplSize.Empty);
                    RplSize leftBorderWidth = allBorderWidth, topBorderWidth = allBorderWidth, rightBorderWidth = allBorderWidth, bottomBorderWidth = allBorderWidth;
                    leftBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderWidthLeft, leftBorderWidth);
                    topBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderWidthTop, topBorderWidth);
                    rightBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderWidthRight, rightBorderWidth);
                    bottomBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderWidthBottom, bottomBorderWidth);

                    if (leftBorderWidth.IsZero() && topBorderWidth.IsZero() &&
                        rightBorderWidth.IsZero() && bottomBorderWidth.IsZero())
                    {
                        // Optimization
                        // All is empty
                    }
                    else
                    {
                        Color allBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderColor, C1.Interop.C1Colors.Black);
                        Color leftBorderColor = allBorderColor, topBorderColor = allBorderColor, rightBorderColor = allBorderColor, bottomBorderColor = allBorderColor;
                        leftBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderColorLeft, leftBorderColor);
                        topBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderColorTop, topBorderColor);
                        rightBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderColorRight, rightBorderColor);
                        bottomBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, (byte)StyleProperties.c_BorderColorBottom, bottomBorderColor);

                        Border border = new Border();

                        ImportBorder(border.Left, leftBorderStyle, leftBorderWidth, leftBorderColor);
                        ImportBorder(border.Top, topBorderStyle, topBorderWidth, topBorderColor);
                        ImportBorder(border.Right, rightBorderStyle, rightBorderWidth, rightBorderColor);
                        ImportBorder(border.Bottom, bottomBorderStyle, bottomBorderWidth, bottomBorderColor);

                        // Set borders
                        style.Borders = border;
                    }
                }
            }

            private void ImportSizeProp(Style style, int propId, RplSize value)
            {
                if (value.IsZero())
                    return;

                style.SetOwnValue(propId, ConvertUnit(value));
            }

            private void ImportTextBoxStyles(StyleProps props, Style style, global::C1.Ssrs.RplReader.Recs.TypeCode type, bool checkBackgroundImage)
            {
                if (props == null)
                    return;

                RplSize paddingLeft = props.GetValue<RplSize>((byte)StyleProperties.c_PaddingLeft);
                RplSize paddingRight = props.GetValue<RplSize>((byte)StyleProperties.c_PaddingRight);
                RplSize paddingTop = props.GetValue<RplSize>((byte)StyleProperties.c_PaddingTop);
                RplSize paddingBottom = props.GetValue<RplSize>((byte)StyleProperties.c_PaddingBottom);

                if (!paddingLeft.IsZero() || !paddingRight.IsZero() || !paddingTop.IsZero() || !paddingBottom.IsZero())
                    style.Padding = new Thickness(ConvertUnit2(paddingLeft), ConvertUnit2(paddingTop),
                                                  ConvertUnit2(paddingRight), ConvertUnit2(paddingBottom));

                // Set the FontStyle
                RplFontStyle fontStyle;
                if (props.TryGetValue(StyleProperties.c_FontStyle, out fontStyle))
                    style.FontStyle = ConvertFontStyle(fontStyle);

                // Set the FontFamily
                string fontName;
                if (props.TryGetValue(StyleProperties.c_FontFamily, out fontName) && !string.IsNullOrEmpty(fontName))
                    style.FontName = fontName;

                // Set the FontSize
                RplSize fontSize;
                if (props.TryGetValue(StyleProperties.c_FontSize, out fontSize))
                    style.FontSize = (float)ConvertUnit(fontSize).Convert(UnitTypeEnum.Point);

                // Set the FontWeight
                FontWeight fontWeight;
                if (props.TryGetValue(StyleProperties.c_FontWeight, out fontWeight))
                    style.FontWeight = ConvertFontWeight(fontWeight);

                // Set the TextDecoration
                TextDecoration textDecoration;
                if (props.TryGetValue(StyleProperties.c_TextDecoration, out textDecoration))
                    style.TextDecoration = ConvertTextDecoration(textDecoration);

                // Set the TextAlign(Horz)
                TextAlign textAlign;
                if (props.TryGetValue(StyleProperties.c_TextAlign, out textAlign))
                    style.TextAlignHorz = ConvertHorizontalAlignment(textAlign, type);

                // Set the VerticalAlign
                VerticalAlign verticalAlign;
                if (props.TryGetValue(StyleProperties.c_VerticalAlign, out verticalAlign))
                    style.TextAlignVert = ConvertVerticalAlignment(verticalAlign);

                // Set the Color
                Color color;
                if (props.TryGetValue(StyleProperties.c_Color, out color))
                    style.ForeColor = color;

                // Set the Direction
                global::C1.Ssrs.RplReader.Recs.Direction direction;
                if (props.TryGetValue(StyleProperties.c_Direction, out direction))
                    style.RightToLeft = ConvertDirection(direction);

                // Set the WritingMode
                global::C1.Ssrs.RplReader.Recs.WritingMode mode;
                if (props.TryGetValue(StyleProperties.c_WritingMode, out mode))
                    style.WritingMode = ConvertWritingMode(mode);

                // Set the Language
                string language;
                if (props.TryGetValue(StyleProperties.c_Language, out language))
                    style.Culture = new System.Globalization.CultureInfo(language);

                // Set the BackgroundImage
                BackgroundImage propValueBin = props.Children.FindByRecType(StyleProperties.c_BackgroundImage) as BackgroundImage;
                if (propValueBin != null && propValueBin.ImageDataProperties != null)
                {
                    IImage image;
                    string imageName;
                    ImportImageDataProperties(propValueBin.ImageDataProperties, out image, out imageName);

                    if (image != null)
                        style.BackgroundImage = image;
                    else if (!string.IsNullOrEmpty(imageName))
                        style.BackgroundImageName = imageName;

                    BackgroundRepeatType repeat = props.GetValue<BackgroundRepeatType>((byte)StyleProperties.c_BackgroundRepeat);

                    switch (repeat)
                    {
                        case BackgroundRepeatType.Repeat:
                            style.BackgroundImageAlign = s_BackgroundImageAlign1;
                            break;

                        case BackgroundRepeatType.RepeatX:
                            style.BackgroundImageAlign = s_BackgroundImageAlign2;
                            break;

                        case BackgroundRepeatType.RepeatY:
                            style.BackgroundImageAlign = s_BackgroundImageAlign3;
                            break;

                        default:
                            style.BackgroundImageAlign = s_BackgroundImageAlign4;
                            break;
                    }
                }

                // Set the BackgroundColor
                Color bkColor;
                if (props.TryGetValue(StyleProperties.c_BackgroundColor, out bkColor))
                    style.BackColor = bkColor;
            }

            // Utility method for proccesing ReportItemTypeBase inheritance
            private void ImportReportItemStyles(ReportItemProperties props, Style style, global::C1.Ssrs.RplReader.Recs.TypeCode type = global::C1.Ssrs.RplReader.Recs.TypeCode.String, bool checkBackgroundImage = false)
            {
                ImportReportItemStyles(props.GetSharedStyle(), props.GetNonSharedStyle(), style, type, checkBackgroundImage);
            }

            // Utility method for proccesing ReportItemTypeBase inheritance
            private void ImportReportItemStyles(ElementStyle shared, ElementStyle nonShared, Style style, global::C1.Ssrs.RplReader.Recs.TypeCode type = global::C1.Ssrs.RplReader.Recs.TypeCode.String, bool checkBackgroundImage = false)
            {
                StyleProps sharedProps = null, nonSharedProps = null;

                if (shared != null)
                {
                    sharedProps = shared.Props;
                    ImportTextBoxStyles(sharedProps, style, type, checkBackgroundImage);
                }

                if (nonShared != null)
                {
                    nonSharedProps = nonShared.Props;
                    ImportTextBoxStyles(nonSharedProps, style, type, checkBackgroundImage);
                }

                ImportStyle(sharedProps, nonSharedProps, style);
            }

            private RenderFragment ImportRectangleToPage(global::C1.Ssrs.RplReader.Recs.Rectangle rect, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderArea rectObject = new RenderArea();

                RenderAreaFragment rectFragment = new RenderAreaFragment(rectObject);
                SetPositionAndBounds(rectObject, rectFragment, measurement);

                parentFragment.RenderObject.ChildObjects.Add(rectObject);
                parentFragment.ChildFragments.Add(rectFragment);

                if (rect.Properties != null)
                {
                    // Set styles and style properties
                    ImportReportItemStyles(rect.Properties, rectObject.Style);

                    // Set the ToolTip
                    rectObject.ToolTip = rect.Properties.GetToolTip();

                    // Set the Name
                    rectObject.Name = BuildObjectName(_pageIndex, rect.Properties.UniqueName);
                }

                foreach (ChildInfo childInfo in rect.GetChildren(ReportElementBase.c_ReportItems))
                {
                    if (childInfo.Child is ReportItem)
                        ImportReportItemToPageNonPaginated((ReportItem)childInfo.Child, childInfo.Measurement, rectFragment);
                }

                return rectFragment;
            }

            private C1LinkTargetBase GetHyperlinkTarget(ActionInfo actionInfo)
            {
                if (actionInfo == null)
                    return null;

                ActionInfoContent content = actionInfo.Children.FindByRecType(ActionInfoRecTypes.c_ActionInfoContent) as ActionInfoContent;

                if (content == null || content.Items == null || content.Items.Length == 0)
                    return null;

                // there is only one Action always
                global::C1.Ssrs.RplReader.Recs.Action action = content.Items[0];

                // set hyperlink
                string ssrsReportLocation = action.GetValue<string>((byte)ActionProperties.c_Drillthrough);

                if (!string.IsNullOrEmpty(ssrsReportLocation))
                {
                    var drillthough = new SSRSDrillthroughReportLocation(_reportServer, _executionID, ssrsReportLocation);
                    return new C1LinkTarget(new SSRSOpenReportAction(drillthough), null);
                }

                // there is only one Action always
                action = content.Items[0];

                string bookmarkHyperlink = action.GetValue<string>((byte)ActionProperties.c_BookmarkLink);

                if (!string.IsNullOrEmpty(bookmarkHyperlink))
                    return new C1LinkTarget(null, BOOKMARK_LINK + bookmarkHyperlink);

                string hyperlink = action.GetValue<string>((byte)ActionProperties.c_Hyperlink);

                if (!string.IsNullOrEmpty(hyperlink))
                    return new C1LinkTargetFile(hyperlink);

                return null;
            }

            private RenderParagraphFragment ImportParagraphToPage(
                Paragraph paragraph, Dictionary<long, TextRun> allTextRuns,
                RenderAreaFragment textRectFragment, Rect rect)
            {
                RenderParagraph paraObject = new RenderParagraph();
                textRectFragment.RenderObject.ChildObjects.Add(paraObject);

                RenderParagraphFragment paraFragment = new RenderParagraphFragment(paraObject);
                paraFragment.Bounds = rect;
                textRectFragment.ChildFragments.Add(paraFragment);

                RplRec paragraphName = paragraph.Properties.GetChild(ParagraphProperties.c_Name);

                if (paragraphName != null)
                    paraObject.Name = BuildObjectName(_pageIndex, ((StringRec)paragraphName).Value);

                // Set styles
                ImportReportItemStyles(paragraph.Properties.GetSharedStyle(), paragraph.Properties.GetNonSharedStyle(), paraObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, true);

                // Set other properties
                RplSize spaceBefore = paragraph.Properties.GetValue(ParagraphProperties.c_SpaceBefore, RplSize.Empty);
                RplSize spaceAfter = paragraph.Properties.GetValue(ParagraphProperties.c_SpaceAfter, RplSize.Empty);

                if (!spaceBefore.IsZero() && !spaceAfter.IsZero())
                    paraObject.Style.Spacing = new Thickness(0, ConvertUnit2(spaceBefore), 0, ConvertUnit2(spaceAfter));

                if (paragraph.Offsets != null)
                    for (int rj = 0; rj < paragraph.Offsets.Length; rj++)
                    {
                        TextRun textRun;

                        if (allTextRuns.TryGetValue(paragraph.Offsets[rj], out textRun))
                        {
                            TextRunProperties textRunProps = textRun.Children.FindByRecType(TextRunPropertiesRecTypes.c_TextRunProperties) as TextRunProperties;

                            if (textRunProps != null)
                            {
                                string text = textRunProps.GetValue(TextRunPropertiesProperties.c_Value, (string)null);

                                if (string.IsNullOrEmpty(text) && paragraph.Offsets.Length == 1)
                                {
                                    // Fix strange case
                                    RenderParagraphText paraTextObject = new RenderParagraphText();
                                    paraTextObject.Text = " ";
                                    paraObject.Content.Add(paraTextObject);

                                    // Set styles
                                    ImportReportItemStyles(
                                        textRunProps.GetSharedStyle(TextRunPropertiesRecTypes.c_TextStyle),
                                        textRunProps.GetNonSharedStyle(TextRunPropertiesRecTypes.c_TextStyle),
                                        paraTextObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String);

                                    // Set the tooltip
                                    paraTextObject.ToolTip = textRunProps.GetValue(TextRunPropertiesProperties.c_ToolTip, (string)null);

                                    // Import the Hyperlink
                                    ActionInfo actionInfo = textRunProps.GetChild(TextRunPropertiesRecTypes.c_ActionInfo) as ActionInfo;

                                    C1LinkTargetBase linkTarget = GetHyperlinkTarget(actionInfo);

                                    if (linkTarget != null)
                                        paraTextObject.Hyperlink = new C1Hyperlink(linkTarget);

                                    break;
                                }
                                else if (!string.IsNullOrEmpty(text))
                                {
                                    RenderParagraphText paraTextObject = new RenderParagraphText();
                                    paraTextObject.Text = text;
                                    paraObject.Content.Add(paraTextObject);

                                    // Set styles
                                    ImportReportItemStyles(
                                        textRunProps.GetSharedStyle(TextRunPropertiesRecTypes.c_TextStyle),
                                        textRunProps.GetNonSharedStyle(TextRunPropertiesRecTypes.c_TextStyle),
                                        paraTextObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, true);

                                    // Set the tooltip
                                    paraTextObject.ToolTip = textRunProps.GetValue(TextRunPropertiesProperties.c_ToolTip, (string)null);

                                    // Import the Hyperlink
                                    ActionInfo actionInfo = textRunProps.GetChild(TextRunPropertiesRecTypes.c_ActionInfo) as ActionInfo;
                                    C1LinkTargetBase linkTarget = GetHyperlinkTarget(actionInfo);

                                    if (linkTarget != null)
                                        paraTextObject.Hyperlink = new C1Hyperlink(linkTarget);
                                }
                            }
                        }
                    }

                return paraFragment;
            }

            private double AutoSizeParagraph(RenderParagraphFragment paraFragment, double newWidth)
            {
                if (!paraFragment.HasText())
                    return 0;

                C1.Document.Util.C1TextLayout paraLayout = _textMeasurement.TextLayout;

                paraFragment.BuildTextLayout(_textMeasurement, paraLayout, newWidth, null, null, true, CurrentDocument.MeasurementUnits);
                paraLayout.MeasureAutoSize();
                Thickness style = paraFragment.RenderObject.Style.Spacing;
                return C1.Document.Util.C1TextMeasurementContextExt.FromPixelsY(_textMeasurement, paraLayout.Height + style.Top + style.Bottom, CurrentDocument.MeasurementUnits);
            }

            private double AutoSizeParagraphWidth(RenderParagraphFragment paraFragment, double newHeight)
            {
                if (!paraFragment.HasText())
                    return 0;

                C1.Document.Util.C1TextLayout paraLayout = _textMeasurement.TextLayout;

                paraFragment.BuildTextLayout(_textMeasurement, paraLayout, null, newHeight, null, true, CurrentDocument.MeasurementUnits);
                paraLayout.MeasureAutoSize();
                return C1.Document.Util.C1TextMeasurementContextExt.FromPixelsY(_textMeasurement, paraLayout.Width, CurrentDocument.MeasurementUnits);
            }

            private Rect GetContentRect(RenderFragment rectFragment)
            {
                Thickness padding = rectFragment.RenderObject.Style.Padding;
                return new Rect(0, 0, rectFragment.Bounds.Width - padding.Left - padding.Right, rectFragment.Bounds.Height - padding.Top - padding.Bottom);
            }

            private RenderFragment ImportRichTextBoxToPage(global::C1.Ssrs.RplReader.Recs.RichTextBox rectTextBox, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderArea rectTextObject = new RenderArea();
                parentFragment.RenderObject.ChildObjects.Add(rectTextObject);

                RenderAreaFragment rectTextFragment = new RenderAreaFragment(rectTextObject);
                SetPositionAndBounds(rectTextObject, rectTextFragment, measurement);
                parentFragment.ChildFragments.Add(rectTextFragment);

                // Set Styles and style properties
                string propTextBoxValue = null;
                var type = global::C1.Ssrs.RplReader.Recs.TypeCode.String;

                if (rectTextBox.Properties != null)
                {
                    propTextBoxValue = rectTextBox.Properties.GetValue(TextBoxProperties.c_Value, (string)null);
                    type = rectTextBox.Properties.GetValue(TextBoxProperties.c_Type, global::C1.Ssrs.RplReader.Recs.TypeCode.String);
                    ImportReportItemStyles(rectTextBox.Properties, rectTextObject.Style, type, false);
                    rectTextObject.ToolTip = rectTextBox.Properties.GetToolTip();
                    rectTextObject.Name = BuildObjectName(_pageIndex, rectTextBox.Properties.UniqueName);
                }

                Rect rect = GetContentRect(rectTextFragment);

                // Set custom states
                var nonShared = rectTextBox.Properties.NonShared?.FindByRecType(TextBoxProperties.c_IsToggleParent) as RplValueRec<ByteBool>;
                if (nonShared != null && nonShared.Value == ByteBool.True)
                {
                    IconEntry expandCollapseImage = GetOrAddIcon(rectTextBox.Properties.GetValue(TextBoxProperties.c_ToggleState, ByteBool.False), _ExpandCollapseImages);

                    RenderImage imgObject = new RenderImage();

                    imgObject.ImageName = expandCollapseImage.ResourceName;
                    imgObject.Style.ImageAlign = ImageAlign.t;
                    imgObject.Position = new C1Position(Unit.Zero, Unit.Zero, new Unit(expandCollapseImage.IconSize.Width, UnitTypeEnum.Dip), new Unit(expandCollapseImage.IconSize.Height, UnitTypeEnum.Dip));
                    imgObject.Hyperlink = new C1Hyperlink(new C1LinkTarget(new SSRSToggleItemAction(rectTextBox.Properties.UniqueName), null));

                    rectTextObject.ChildObjects.Add(imgObject);

                    RenderImageFragment imgFragment = new RenderImageFragment(imgObject);
                    imgFragment.Bounds = new Rect(0, 0, expandCollapseImage.IconSize.Width, expandCollapseImage.IconSize.Height);

                    rectTextFragment.ChildFragments.Add(imgFragment);

                    // Update bounds for the textbox area
                    rect.X += expandCollapseImage.IconSize.Width;
                    rect.Width -= expandCollapseImage.IconSize.Width;
                }

                if (rectTextBox.Properties.GetValue(TextBoxProperties.c_CanSort, ByteBool.False) ==
                    ByteBool.True)
                {
                    // Set the SortNone image
                    SortType sortNone = rectTextBox.Properties.GetValue(TextBoxProperties.c_SortState, SortType.None);
                    IconEntry sortImage = GetOrAddIcon(sortNone, _SortTypeImages);

                    RenderImage imgObject = new RenderImage();

                    imgObject.ImageName = sortImage.ResourceName;
                    imgObject.Style.ImageAlign = ImageAlign.t;
                    imgObject.Position = new C1Position(new Unit(rect.Width - sortImage.IconSize.Width, UnitTypeEnum.Dip), Unit.Zero, new Unit(sortImage.IconSize.Width, UnitTypeEnum.Dip), new Unit(sortImage.IconSize.Height, UnitTypeEnum.Dip));

                    ReportExecution.SortDirectionEnum sortDir;

                    switch (sortNone)
                    {
                        case SortType.Ascending:
                            sortDir = ReportExecution.SortDirectionEnum.Descending;
                            break;

                        case SortType.Descending:
                            sortDir = ReportExecution.SortDirectionEnum.Ascending;
                            break;

                        default:
                            sortDir = ReportExecution.SortDirectionEnum.Ascending;
                            break;
                    }

                    imgObject.Hyperlink = new C1Hyperlink(new C1LinkTarget(new SSRSSortAction(rectTextBox.Properties.UniqueName, sortDir), null));

                    rectTextObject.ChildObjects.Add(imgObject);

                    RenderImageFragment imgFragment = new RenderImageFragment(imgObject);
                    imgFragment.Bounds = new Rect(rect.Width - sortImage.IconSize.Width, 0, sortImage.IconSize.Width, sortImage.IconSize.Height);
                    rectTextFragment.ChildFragments.Add(imgFragment);

                    // Set the textbox area size to special textbox images area
                    rect.Width -= sortImage.IconSize.Height;
                }

                if (string.IsNullOrEmpty(propTextBoxValue))
                {
                    Dictionary<long, TextRun> allTextRuns = new Dictionary<long, TextRun>();
                    List<Paragraph> paragraphs = new List<Paragraph>();

                    foreach (RplRec rec in rectTextBox.Children)
                    {
                        TextRun textRun = rec as TextRun;
                        if (textRun != null)
                            allTextRuns.Add(textRun.Offset, textRun);

                        Paragraph paragraph = rec as Paragraph;
                        if (paragraph != null)
                            paragraphs.Add(paragraph);
                    }

                    if (paragraphs.Count > 0)
                    {
                        if (paragraphs.Count == 1)
                        {
                            ImportParagraphToPage(paragraphs[0], allTextRuns, rectTextFragment, rect);
                        }
                        else if (rectTextObject.Style.WritingMode == C1.Document.WritingMode.Horizontal)
                        {
                            double yTop = rect.Y;

                            foreach (Paragraph paragraph in paragraphs)
                            {
                                RenderParagraphFragment paraFragment = ImportParagraphToPage(
                                    paragraph,
                                    allTextRuns, rectTextFragment, new Rect(rect.X, yTop, rect.Width, 0));

                                paraFragment.Bounds = new Rect(paraFragment.Bounds.X, paraFragment.Bounds.Y, paraFragment.Bounds.Width, AutoSizeParagraph(paraFragment, paraFragment.Bounds.Width));

                                yTop += paraFragment.Bounds.Height;
                            }
                        }
                        else
                        {
                            double xRight = rect.Right;

                            foreach (Paragraph paragraph in paragraphs)
                            {
                                RenderParagraphFragment paraFragment =
                                    ImportParagraphToPage(
                                        paragraph,
                                        allTextRuns, rectTextFragment, new Rect(xRight, rect.Y, 0, rect.Height));

                                double autoSize = AutoSizeParagraphWidth(paraFragment, paraFragment.Bounds.Height);
                                paraFragment.Bounds = new Rect(xRight - autoSize, paraFragment.Bounds.Y, autoSize, rect.Height);

                                xRight -= autoSize;
                            }
                        }
                    }
                }
                else
                {
                    RenderParagraph paraObject = new RenderParagraph();

                    RenderParagraphText paraTextObject = new RenderParagraphText();
                    paraTextObject.Text = propTextBoxValue;

                    paraObject.Content.Add(paraTextObject);

                    RenderParagraphFragment paraFragment;

                    if (rectTextBox.Properties != null)
                    {
                        // Import the Hyperlink
                        ActionInfo actionInfo = rectTextBox.Properties.GetChild(TextBoxProperties.c_Action) as ActionInfo;

                        C1LinkTargetBase linkTarget = GetHyperlinkTarget(actionInfo);

                        if (linkTarget != null)
                            paraObject.Hyperlink = new C1Hyperlink(linkTarget);
                    }

                    rectTextObject.ChildObjects.Add(paraObject);
                    paraFragment = new RenderParagraphFragment(paraObject);
                    paraFragment.Bounds = rect;
                    rectTextFragment.ChildFragments.Add(paraFragment);
                }

                return rectTextFragment;
            }

            private RenderFragment ImportImageToPage(global::C1.Ssrs.RplReader.Recs.Image imgToImport, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderImage imgObject = new RenderImage();
                parentFragment.RenderObject.ChildObjects.Add(imgObject);

                RenderImageFragment imgFragment = new RenderImageFragment(imgObject);
                SetPositionAndBounds(imgObject, imgFragment, measurement);
                parentFragment.ChildFragments.Add(imgFragment);

                if (imgToImport.Properties != null)
                {
                    // Set styles and style properties
                    ImportReportItemStyles(imgToImport.Properties, imgObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, false);

                    // Set the ToolTip
                    imgObject.ToolTip = imgToImport.Properties.GetToolTip();

                    // Set the Name
                    imgObject.Name = BuildObjectName(_pageIndex, imgToImport.Properties.UniqueName);

                    ImageDataProperties imgProps = imgToImport.Properties.GetChild(ImageProperties.c_Image) as ImageDataProperties;

                    if (imgProps != null)
                    {
                        IImage image;
                        string imageName;
                        ImportImageDataProperties(imgProps, out image, out imageName);

                        if (image != null)
                            imgObject.Image = image;
                        else if (!string.IsNullOrEmpty(imageName))
                            imgObject.ImageName = imageName;
                    }

                    SizingType sizingType = imgToImport.Properties.GetValue(ImageProperties.c_Sizing, SizingType.AutoSize);

                    switch (sizingType)
                    {
                        case SizingType.AutoSize:
                            imgObject.Style.ImageAlign = s_ImageAlignAutoSize;
                            break;

                        case SizingType.Clip:
                            imgObject.Style.ImageAlign = s_ImageAlignClip;
                            break;

                        case SizingType.Fit:
                            imgObject.Style.ImageAlign = s_ImageAlignFit;
                            break;

                        case SizingType.FitProportional:
                            imgObject.Style.ImageAlign = s_ImageAlignFitProportional;
                            break;
                    }
                }

                return imgFragment;
            }

            private RenderImageFragment ImportReportItemToPage(ReportItem rect, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderImage imgObject = new RenderImage();
                parentFragment.RenderObject.ChildObjects.Add(imgObject);

                RenderImageFragment imgFragment = new RenderImageFragment(imgObject);
                SetPositionAndBounds(imgObject, imgFragment, measurement);
                parentFragment.ChildFragments.Add(imgFragment);

                if (rect.Properties != null)
                {
                    // Set styles and style properties
                    ImportReportItemStyles(rect.Properties, imgObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, false);

                    // Set the ToolTip
                    imgObject.ToolTip = rect.Properties.GetToolTip();

                    // Set the Name
                    imgObject.Name = BuildObjectName(_pageIndex, rect.Properties.UniqueName);

                    DynamicImageData imgProps = rect.Properties.GetChild(ReportItemPropertiesBaseRecTypes.c_DynamicImageData) as DynamicImageData;

                    if (imgProps != null && imgProps.Data != null && imgProps.Data.Length > 0)
                    {
                        IImage image = GrapeCity.Documents.Drawing.Image.FromBytes(imgProps.Data, 0);
                        imgObject.Image = image;
                    }
                }

                return imgFragment;
            }

            private RenderFragment ImportTablixCellBaseToPage(TablixCellBase tablixRecCell, int rowIndex, TablixLayout context)
            {
                long dataElementId = tablixRecCell.GetValue<long>(TablixCellBase.c_TablixCell_DataElementId);

                if (dataElementId <= 0)
                    return null;

                ReportItem dataElement;

                if (!context.Tablix.ReportItems.TryGetValue(dataElementId, out dataElement))
                    return null;

                int columnIndex = tablixRecCell.GetValue<int>(TablixCellBase.c_TablixCell_ColumnIndex);

                if (columnIndex < 0)
                    return null;

                if (rowIndex < 0)
                {
                    rowIndex = tablixRecCell.GetValue<int>(TablixCellBase.c_TablixCell_RowIndex);
                    if (rowIndex < 0)
                        return null;
                }

                int colSpan = tablixRecCell.GetValue<int>(TablixCellBase.c_TablixCell_ColSpan);
                if (colSpan <= 0)
                    return null;

                int rowSpan = tablixRecCell.GetValue<int>(TablixCellBase.c_TablixCell_RowSpan);
                if (rowSpan <= 0)
                    return null;

                Measurement measurement = new Measurement();
                measurement.Left = context.ColumnOffsets[columnIndex];
                measurement.Top = context.RowOffsets[rowIndex];
                measurement.Width = 0;
                measurement.Height = 0;

                for (int i = 0; i < colSpan; i++)
                    measurement.Width += context.ColumnWidths[columnIndex + i];

                for (int i = 0; i < rowSpan; i++)
                    measurement.Height += context.RowHeights[rowIndex + i];

                RenderFragment cellFragment = ImportReportItemToPageNonPaginated(dataElement, measurement, context.Area);

                if (cellFragment == null)
                    return null;

                global::C1.Ssrs.RplReader.Recs.ItemState cellSate = tablixRecCell.GetValue<global::C1.Ssrs.RplReader.Recs.ItemState>(TablixCellBase.c_TablixCell_CellState);
                cellFragment.IsLeftEdge = (cellSate & global::C1.Ssrs.RplReader.Recs.ItemState.OmitLeft) == 0;
                cellFragment.IsTopEdge = (cellSate & global::C1.Ssrs.RplReader.Recs.ItemState.OmitTop) == 0;
                cellFragment.IsRightEdge = (cellSate & global::C1.Ssrs.RplReader.Recs.ItemState.OmitRight) == 0;
                cellFragment.IsBottomEdge = (cellSate & global::C1.Ssrs.RplReader.Recs.ItemState.OmitBottom) == 0;

                return cellFragment;
            }

            private RenderFragment ImportTablixCornersAndHeadersToPage(TablixRowColumnHeader cellRecRaw, TablixLayout context)
            {
                return ImportTablixCellBaseToPage(cellRecRaw, -1, context);
            }

            private RenderFragment ImportTablixCellsToPage(TablixBodyCell cellRecRaw, int rowIndex, TablixLayout context)
            {
                return ImportTablixCellBaseToPage(cellRecRaw, rowIndex, context);
            }

            private RenderFragment ImportTablixToPage(ReportItem tablixRecRaw, Measurement measurement, RenderContainerFragment parentFragment)
            {
                var cxt = new TablixLayout();
                cxt.Tablix = (Tablix)tablixRecRaw;

                RenderArea tablixObject = new RenderArea();

                parentFragment.RenderObject.ChildObjects.Add(tablixObject);

                cxt.Area = new RenderAreaFragment(tablixObject);
                SetPositionAndBounds(tablixObject, cxt.Area, measurement);
                parentFragment.ChildFragments.Add(cxt.Area);

                if (cxt.Tablix.Properties != null)
                {
                    // Set styles and style properties
                    ImportReportItemStyles(cxt.Tablix.Properties, tablixObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, false);

                    // Set the ToolTip
                    tablixObject.ToolTip = tablixRecRaw.Properties.GetToolTip();

                    // Set the Name
                    tablixObject.Name = BuildObjectName(_pageIndex, tablixRecRaw.Properties.UniqueName);
                }

                if (cxt.Tablix.Structure == null)
                    return cxt.Area;

                if (cxt.Tablix.Structure.ColumnsWidths != null)
                {
                    cxt.ColumnWidths = new float[cxt.Tablix.Structure.ColumnsWidths.Items.Length];
                    cxt.ColumnOffsets = new float[cxt.Tablix.Structure.ColumnsWidths.Items.Length];

                    for (int i = 0; i < cxt.ColumnWidths.Length; i++)
                    {
                        cxt.ColumnWidths[i] = cxt.Tablix.Structure.ColumnsWidths.Items[i].Width;

                        if(i > 0)
                            cxt.ColumnOffsets[i] = cxt.ColumnOffsets[i - 1] + cxt.ColumnWidths[i - 1];
                    }
                }
                else
                {
                    cxt.ColumnWidths = new float[0];
                    cxt.ColumnOffsets = new float[0];
                }

                if (cxt.Tablix.Structure.RowHeights != null)
                {
                    cxt.RowHeights = new float[cxt.Tablix.Structure.RowHeights.Items.Length];
                    cxt.RowOffsets = new float[cxt.Tablix.Structure.RowHeights.Items.Length];
                    for (int i = 0; i < cxt.RowHeights.Length; i++)
                    {
                        cxt.RowHeights[i] = cxt.Tablix.Structure.RowHeights.Items[i].Height;

                        if(i > 0)
                            cxt.RowOffsets[i] = cxt.RowOffsets[i - 1] + cxt.RowHeights[i-1];
                    }
                }
                else
                {
                    cxt.RowHeights = new float[0];
                    cxt.RowOffsets = new float[0];
                }

                GetContentRect(cxt.Area);

                // Process cells
                string bookmark = null;

                for (int i = 0; i < cxt.Tablix.Structure.Rows.Count; i++)
                {
                    TablixRow row = cxt.Tablix.Structure.Rows[i];

                    for (int j = 0; j < row.Children.Count; j++)
                    {
                        TablixCorner corner = row.Children[j] as TablixCorner;

                        if (corner != null)
                        {
                            ImportTablixCellBaseToPage(corner, -1, cxt);
                            continue;
                        }

                        TablixRowColumnHeader header = row.Children[j] as TablixRowColumnHeader;

                        if (header != null)
                        {
                            ImportTablixCornersAndHeadersToPage(header, cxt);

                            StringRec bookmarkRec = header.Children.FindByRecType(TablixRowColumnHeaderRecTypes.c_TablixRowColumnHeader_Bookmark) as StringRec;

                            if (bookmarkRec != null)
                                bookmark = bookmarkRec.Value;

                            continue;
                        }

                        TablixBodyRowCells tablixBodyRowCell = row.Children[j] as TablixBodyRowCells;

                        if (tablixBodyRowCell != null)
                        {
                            TablixBodyRow tablixBodyRow;
                            if (cxt.Tablix.BodyRows.TryGetValue(tablixBodyRowCell.Offset, out tablixBodyRow))
                            {
                                foreach (TablixBodyCell cell in tablixBodyRow.Cells)
                                {
                                    RenderFragment fragment = ImportTablixCellsToPage(cell, tablixBodyRow.RowIndex, cxt);
                                    if (fragment != null && bookmark != null)
                                    {
                                        fragment.RenderObject.Name = BuildObjectName(_pageIndex, bookmark);
                                        bookmark = null;
                                    }
                                }
                            }
                        }
                    }
                }

                return cxt.Area;
            }

            private RenderFragment ImportSubReportToPage(ReportItem subRepRecRaw, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderArea subRepObject = new RenderArea();
                parentFragment.RenderObject.ChildObjects.Add(subRepObject);

                RenderAreaFragment subRepFragment = new RenderAreaFragment(subRepObject);
                SetPositionAndBounds(subRepObject, subRepFragment, measurement);
                parentFragment.ChildFragments.Add(subRepFragment);

                if (subRepRecRaw.Properties != null)
                {
                    // Set styles and style properties
                    ImportReportItemStyles(subRepRecRaw.Properties, subRepObject.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, false);

                    // Set the ToolTip
                    subRepObject.ToolTip = subRepRecRaw.Properties.GetToolTip();

                    // Set the Name
                    subRepObject.Name = BuildObjectName(_pageIndex, subRepRecRaw.Properties.UniqueName);
                }

                foreach (ChildInfo childInfo in subRepRecRaw.GetChildren(BodyAreaElementRecTypes.c_ReportItems))
                {
                    BodyElement bodyElement = childInfo.Child as BodyElement;

                    if (bodyElement != null)
                        ImportBodyElementToPage(bodyElement, childInfo.Measurement, subRepFragment);
                }

                return subRepFragment;
            }

            private RenderFragment ImportDataShapeToPage(ReportItem dataShapeRecRaw, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderArea dataShapeObject = new RenderArea();
                parentFragment.RenderObject.ChildObjects.Add(dataShapeObject);

                RenderAreaFragment dataShapeFragment = new RenderAreaFragment(dataShapeObject);
                SetPositionAndBounds(dataShapeObject, dataShapeFragment, measurement);
                parentFragment.ChildFragments.Add(dataShapeFragment);

                // Set the ToolTip
                if (dataShapeRecRaw.Properties != null)
                {
                    dataShapeObject.ToolTip = dataShapeRecRaw.Properties.GetToolTip();
                }

                return dataShapeFragment;
            }

            private RenderFragment ImportReportItemToPageNonPaginated(ReportItem reportItemRecRaw, Measurement measurement, RenderAreaFragment parentFragment)
            {
                RenderFragment fragment;

                if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.Rectangle)
                    fragment = ImportRectangleToPage((global::C1.Ssrs.RplReader.Recs.Rectangle)reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.RichTextBox)
                    fragment = ImportRichTextBoxToPage((global::C1.Ssrs.RplReader.Recs.RichTextBox)reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.Image)
                    fragment = ImportImageToPage((global::C1.Ssrs.RplReader.Recs.Image)reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.Map)
                    fragment = ImportReportItemToPage(reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.Chart)
                    fragment = ImportReportItemToPage(reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.GaugePanel)
                    fragment = ImportReportItemToPage(reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.Tablix)
                    fragment = ImportTablixToPage((Tablix)reportItemRecRaw, measurement, parentFragment);
                else if (reportItemRecRaw is global::C1.Ssrs.RplReader.Recs.SubReport)
                    fragment = ImportSubReportToPage(reportItemRecRaw, measurement, parentFragment);
                else
                    fragment = ImportDataShapeToPage(reportItemRecRaw, measurement, parentFragment);

                return fragment;
            }

            private void ImportBodyElementToPage(BodyElement bodyElement, Measurement measurement, RenderContainerFragment parentFragment)
            {
                RenderArea bodyItemObject = new RenderArea();
                parentFragment.RenderObject.ChildObjects.Add(bodyItemObject);

                RenderAreaFragment bodyItemFragment = new RenderAreaFragment(bodyItemObject);
                SetPositionAndBounds(bodyItemObject, bodyItemFragment, measurement);
                parentFragment.ChildFragments.Add(bodyItemFragment);

                SectionElementProperties bodyElementProps = bodyElement.GetProperties();

                if (bodyElementProps != null)
                    ImportReportItemStyles(bodyElementProps.GetSharedStyle(SectionElementPropertiesRecTypes.c_Element), bodyElementProps.GetNonSharedStyle(SectionElementPropertiesRecTypes.c_Element), bodyItemObject.Style);

                foreach (ChildInfo childInfo in bodyElement.GetChildren(ReportElementBase.c_ReportItems))
                {
                    ReportItem repObj = childInfo.Child as ReportItem;

                    if (repObj != null)
                        ImportReportItemToPageNonPaginated(repObj, childInfo.Measurement, bodyItemFragment);
                }
            }

            private void ImportSectionElementToPage(SectionElementBase sectionElement, RenderAreaFragment backgroundFragment)
            {
                SectionElementProperties bodyElementProps = sectionElement.GetProperties();

                if (bodyElementProps != null)
                    ImportReportItemStyles(bodyElementProps.GetSharedStyle(SectionElementPropertiesRecTypes.c_Element), bodyElementProps.GetNonSharedStyle(SectionElementPropertiesRecTypes.c_Element), backgroundFragment.RenderObject.Style);

                foreach (ChildInfo childInfo in sectionElement.GetChildren(ReportElementBase.c_ReportItems))
                {
                    ReportItem repObj = childInfo.Child as ReportItem;

                    if (repObj != null)
                        ImportReportItemToPageNonPaginated(repObj, childInfo.Measurement, backgroundFragment);
                }
            }

            private C1Page ImportPageContent(PageContent_10_3 pageContent)
            {
                _sharedImages.Clear();

                // parse recordset
                global::C1.Ssrs.RplReader.Recs.Page recPage;
                Measurements recMeasurements;

                recPage = FindChildRec1<global::C1.Ssrs.RplReader.Recs.Page>(pageContent, PageContentRecTypes.c_Page);
                recMeasurements = pageContent.Children.FindByRecType(PageContentRecTypes.c_Measurements) as Measurements;

                // get/calc page bounds
                int indMsmnt = 0;
                BodyAreaElement recBodyArea = FindChildRec1<BodyAreaElement>(pageContent, PageContentRecTypes.c_BodyArea);
                Measurement msmnt_body = Measurement.Empty;

                if (recBodyArea != null)
                {
                    msmnt_body = recMeasurements.Items[indMsmnt];
                    indMsmnt++;
                }

                PageHeaderElement recPageHeader = recPage.Children.FindByRecType(PageRecTypes.c_Header) as PageHeaderElement;
                Measurement msmnt_header = Measurement.Empty;

                if (recPageHeader != null)
                {
                    msmnt_header = recMeasurements.Items[indMsmnt];
                    indMsmnt++;
                }

                PageFooterElement recPageFooter = recPage.Children.FindByRecType(PageRecTypes.c_Footer) as PageFooterElement;
                Measurement msmnt_footer = Measurement.Empty;

                if (recPageFooter != null)
                {
                    msmnt_footer = recMeasurements.Items[indMsmnt];
                    indMsmnt++;
                }

                float pageWidth = Math.Max(Math.Max(msmnt_body.Left + msmnt_body.Width,
                                                    msmnt_header.Left + msmnt_header.Width),
                                                    msmnt_footer.Left + msmnt_footer.Width);

                float pageHeight = msmnt_body.Height + msmnt_header.Height + msmnt_footer.Height;

                // render data
                C1Page page = new C1Page(Source.Document);
                page.FullWidth = Unit.Convert(pageWidth, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits);
                page.FullHeight = Unit.Convert(pageHeight, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits);

                RenderSection section = new RenderSection();
                RenderSectionFragment sectionFragment = new RenderSectionFragment(section);
                lock (PageLock)
                    CurrentDocument.Body.Sections.Add(section);

                PageProperties recPageProps = recPage.Children.FindByRecType(PageRecTypes.c_Properties) as PageProperties;
                if (recPageProps != null)
                {
                    global::C1.Ssrs.RplReader.Recs.Style pageBackColorStyle = recPageProps.Children.FindByRecType(PagePropertiesRecTypes.c_Style) as global::C1.Ssrs.RplReader.Recs.Style;

                    if (pageBackColorStyle != null)
                    {
                        RenderArea pageBackColorRenderArea = new RenderArea();
                        pageBackColorRenderArea.Position = new C1Position(Unit.Zero, Unit.Zero, new Unit(pageWidth, UnitTypeEnum.Mm), new Unit(pageHeight, UnitTypeEnum.Mm));
                        section.PageLayouts.Default.Watermark = pageBackColorRenderArea;
                        RenderAreaFragment watermarkFragment = new RenderAreaFragment(pageBackColorRenderArea);
                        watermarkFragment.Bounds = new Rect(0, 0, Unit.Convert(pageWidth, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits), Unit.Convert(pageHeight, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits));
                        page.Fragments.Add(watermarkFragment);
                        StyleProps watermarkStyleProps = pageBackColorStyle.GetProps();
                        ImportTextBoxStyles(watermarkStyleProps, pageBackColorRenderArea.Style, global::C1.Ssrs.RplReader.Recs.TypeCode.String, false);
                        ImportStyle(watermarkStyleProps, null, pageBackColorRenderArea.Style);
                    }
                }

                double y = 0;

                // draw header
                if (recPageHeader != null)
                {
                    Rect pageHeaderRect = new Rect(msmnt_header.Left, y, msmnt_header.Width, msmnt_header.Height);

                    RenderArea pageHeaderObject = new RenderArea();

                    pageHeaderObject.Position = new C1Position(new Unit(pageHeaderRect.X, UnitTypeEnum.Mm), new Unit(pageHeaderRect.Y, UnitTypeEnum.Mm),
                                                               new Unit(pageHeaderRect.Width, UnitTypeEnum.Mm), new Unit(pageHeaderRect.Height, UnitTypeEnum.Mm));

                    section.PageLayouts.Default.PageHeader = pageHeaderObject;

                    RenderAreaFragment pageHeaderFragment = new RenderAreaFragment(pageHeaderObject);
                    pageHeaderFragment.Bounds = new Rect(Unit.Convert(pageHeaderRect.Left, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                         Unit.Convert(pageHeaderRect.Top, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                         Unit.Convert(pageHeaderRect.Width, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                         Unit.Convert(pageHeaderRect.Height, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits));

                    page.Fragments.Add(pageHeaderFragment);

                    // render data
                    ImportSectionElementToPage(recPageHeader, pageHeaderFragment);

                    y += msmnt_header.Height;
                }

                // draw body
                if (recBodyArea != null)
                {
                    sectionFragment.Bounds = new Rect(Unit.Convert(msmnt_body.Left, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                      Unit.Convert(y, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                      Unit.Convert(msmnt_body.Width, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                      Unit.Convert(msmnt_body.Height, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits));

                    foreach (ChildInfo childInfo in recBodyArea.GetChildren(BodyAreaElementRecTypes.c_ReportItems))
                    {
                        BodyElement bodyElement = childInfo.Child as BodyElement;

                        if (bodyElement != null)
                            ImportBodyElementToPage(bodyElement, childInfo.Measurement, sectionFragment);
                    }

                    page.Fragments.Add(sectionFragment);

                    y += msmnt_body.Height;
                }

                // draw footer
                if (recPageFooter != null)
                {
                    Rect pageFooterRect = new Rect(msmnt_footer.Left, y, msmnt_footer.Width, msmnt_footer.Height);

                    RenderArea pageFooterObject = new RenderArea();

                    pageFooterObject.Position = new C1Position(new Unit(pageFooterRect.X, UnitTypeEnum.Mm), new Unit(pageFooterRect.Y, UnitTypeEnum.Mm),
                                                               new Unit(pageFooterRect.Width, UnitTypeEnum.Mm), new Unit(pageFooterRect.Height, UnitTypeEnum.Mm));

                    section.PageLayouts.Default.PageFooter = pageFooterObject;

                    RenderAreaFragment pageFooterFragment = new RenderAreaFragment(pageFooterObject);
                    pageFooterFragment.Bounds = new Rect(Unit.Convert(pageFooterRect.Left, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                         Unit.Convert(pageFooterRect.Top, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                         Unit.Convert(pageFooterRect.Width, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits),
                                                         Unit.Convert(pageFooterRect.Height, UnitTypeEnum.Mm, CurrentDocument.MeasurementUnits));

                    page.Fragments.Add(pageFooterFragment);

                    // render data
                    ImportSectionElementToPage(recPageFooter, pageFooterFragment);
                }
                _sharedImages.Clear();
                return page;
            }
            #endregion

            public void Dispose()
            {
                Dispose(true);

                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (_textMeasurement != null)
                    {
                        _textMeasurement.Dispose();
                        _textMeasurement = null;
                    }
                }
            }

            private Dictionary<long, ImageEntry> _sharedImages = new Dictionary<long, ImageEntry>();

            private string _reportServer;
            private string _executionID;
            private int _pageIndex;

            private C1.Document.Util.C1TextMeasurementContext _textMeasurement = new C1.Document.Util.C1TextMeasurementContext();

            ~PageRenderer()
            {
                Dispose(false);
            }

            public C1Page RenderPage(string reportServer, string executionID, int pageIndex, byte[] pageDataRaw)
            {
                _reportServer = reportServer;
                _executionID = executionID;

                PageContentBase pageData;

                using (MemoryStream rplStream = new MemoryStream(pageDataRaw))
                {
                    IReaderLog logger = null;
                    C1.Ssrs.RplReader.RplReader rplReader = new C1.Ssrs.RplReader.RplReader(rplStream, logger);
                    pageData = rplReader.ReadPage();
                }

                if (pageData == null)
                    throw new ArgumentException();

                _pageIndex = pageIndex;

                if (pageData is PageContent_10_3)
                    return ImportPageContent((PageContent_10_3)pageData);

                throw new NotSupportedException();
            }

            public static void AddOutlines(C1SSRSDocumentSource reportSource, ReportExecution.DocumentMapNode dmRec)
            {
                if (dmRec == null)
                    return;

                lock (reportSource._pagesLock)
                {
                    reportSource.Document.Outlines.Add(CreateOutlineNode(dmRec));
                }
            }
        }

        internal static string BuildObjectName(int pageIndex, string originalKey)
        {
            if (string.IsNullOrEmpty(originalKey))
                return null;

            return string.Format("{0}_{1}", pageIndex, originalKey);
        }

        /// <summary>
        /// CsvExportProvider.
        /// </summary>
        static public readonly CsvExportProvider CsvExportProvider = new CsvExportProvider();
        /// <summary>
        /// BmpExportProvider.
        /// </summary>
        static public readonly BmpExportProvider BmpExportProvider = new BmpExportProvider();
        /// <summary>
        /// EmfExportProvider.
        /// </summary>
        static public readonly EmfExportProvider EmfExportProvider = new EmfExportProvider();
        /// <summary>
        /// GifExportProvider.
        /// </summary>
        static public readonly GifExportProvider GifExportProvider = new GifExportProvider();
        /// <summary>
        /// JpegExportProvider.
        /// </summary>
        static public readonly JpegExportProvider JpegExportProvider = new JpegExportProvider();
        /// <summary>
        /// PngExportProvider.
        /// </summary>
        static public readonly PngExportProvider PngExportProvider = new PngExportProvider();
        /// <summary>
        /// TiffExportProvider.
        /// </summary>
        static public readonly TiffExportProvider TiffExportProvider = new TiffExportProvider();
        /// <summary>
        /// ExcelExportProvider.
        /// </summary>
        static public readonly ExcelExportProvider ExcelExportProvider = new ExcelExportProvider();
        /// <summary>
        /// WordExportProvider.
        /// </summary>
        static public readonly WordExportProvider WordExportProvider = new WordExportProvider();
        /// <summary>
        /// XlsxExportProvider.
        /// </summary>
        static public readonly XlsxExportProvider XlsxExportProvider = new XlsxExportProvider();
        /// <summary>
        /// DocxExportProvider.
        /// </summary>
        static public readonly DocxExportProvider DocxExportProvider = new DocxExportProvider();
        /// <summary>
        /// MhtmlExportProvider.
        /// </summary>
        static public readonly MhtmlExportProvider MhtmlExportProvider = new MhtmlExportProvider();

        /// <summary>
        /// SvgExportProvider.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        static public readonly SvgExportProvider SvgExportProvider = new SvgExportProvider();

        public C1SSRSDocumentSource()
        {
            bu.Validate();
        }

        protected override C1Document CreateDocument()
        {
            return new C1Document
            {
                CompatibilityOptions =
                {
                    BordersMode = BordersModeEnum.Rdl,
                    UseGdiCompatibleTextLayout = true
                }
            };
        }

        private void PageSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Dirty = true;
        }

        private bool OpenSession(IExecutionContext context)
        {
            if (DocumentLocation == null)
                throw new Exception(Strings.DocumentLocationNotSpecified);

            if (!string.IsNullOrEmpty(_session.ExecutionID) &&
                _session.ReportServer == DocumentLocation.ReportServer &&
                _session.ReportAddress.Equals(DocumentLocation.CreateAddress()))
                return false;

            _session.SetConnectionOptions(DocumentLocation.ReportServer, _connectionOptions);
            _session.Open(DocumentLocation.CreateAddress(), context.CancellationToken);
            LoadParameters(_session.Parameters);

            if (PageSettings == null)
                PageSettings = new C1PageSettings();

            PageSettings.PropertyChanged -= PageSettings_PropertyChanged;
            PageSettings.Width = new Unit(_session.DefaultPageLayout.PageWidth, UnitTypeEnum.Mm);
            PageSettings.Height = new Unit(_session.DefaultPageLayout.PageHeight, UnitTypeEnum.Mm);
            PageSettings.LeftMargin = new Unit(_session.DefaultPageLayout.MarginLeft, UnitTypeEnum.Mm);
            PageSettings.TopMargin = new Unit(_session.DefaultPageLayout.MarginTop, UnitTypeEnum.Mm);
            PageSettings.RightMargin = new Unit(_session.DefaultPageLayout.MarginRight, UnitTypeEnum.Mm);
            PageSettings.BottomMargin = new Unit(_session.DefaultPageLayout.MarginBottom, UnitTypeEnum.Mm);
            PageSettings.PropertyChanged += PageSettings_PropertyChanged;
            return true;
        }

        private ReportExecution.ParameterTypeEnum ConvertParameterType(ParameterType type)
        {
            switch (type)
            {
                case ParameterType.Boolean: return ReportExecution.ParameterTypeEnum.Boolean;
                case ParameterType.DateTime: return ReportExecution.ParameterTypeEnum.DateTime;
                case ParameterType.Float: return ReportExecution.ParameterTypeEnum.Float;
                case ParameterType.Integer: return ReportExecution.ParameterTypeEnum.Integer;
                case ParameterType.String: return ReportExecution.ParameterTypeEnum.String;
                default: throw new ArgumentException();
            }
        }

        private bool TryParseParameterValue(string text, ParameterType type, out object value)
        {
            return _session.TryParameterValueFromString(text, ConvertParameterType(type), out value);
        }

        private string ParameterValueToString(object value)
        {
            return _session.ParameterValueToString(value);
        }

        private void UpdateParameter(SsrsParameter parameter, ReportExecution.ReportParameter reportParameter)
        {
            parameter.SuspendNotifications();
            try
            {
                parameter.Nullable = reportParameter.Nullable;
                parameter.AllowBlank = reportParameter.AllowBlank;
                parameter.Hidden = !reportParameter.PromptUser || string.IsNullOrEmpty(reportParameter.Prompt);
                parameter.MultiValue = reportParameter.MultiValue;

                switch (reportParameter.Type)
                {
                    case ReportExecution.ParameterTypeEnum.Boolean:
                        parameter.DataType = ParameterType.Boolean;
                        break;
                    case ReportExecution.ParameterTypeEnum.DateTime:
                        parameter.DataType = ParameterType.DateTime;
                        break;
                    case ReportExecution.ParameterTypeEnum.Float:
                        parameter.DataType = ParameterType.Float;
                        break;
                    case ReportExecution.ParameterTypeEnum.Integer:
                        parameter.DataType = ParameterType.Integer;
                        break;
                    default:
                        parameter.DataType = ParameterType.String;
                        break;
                }

                if (reportParameter.DefaultValues != null && reportParameter.DefaultValues.Length != 0)
                {
                    object[] defaultValues = new object[reportParameter.DefaultValues.Length];
                    for (int i = 0; i < reportParameter.DefaultValues.Length; i++)
                        TryParseParameterValue(reportParameter.DefaultValues[i], parameter.DataType, out defaultValues[i]);

                    if (parameter.MultiValue)
                        parameter.Value = defaultValues;
                    else
                        parameter.Value = defaultValues[0];
                }

                parameter.Prompt = string.IsNullOrEmpty(reportParameter.Prompt) ? reportParameter.Name : reportParameter.Prompt;

                if (reportParameter.ValidValues != null && reportParameter.ValidValues.Length != 0)
                {
                    List<LabeledValue> allowedValues = new List<LabeledValue>();
                    foreach (ReportExecution.ValidValue validValue in reportParameter.ValidValues)
                    {
                        object value;
                        if (!TryParseParameterValue(validValue.Value, parameter.DataType, out value))
                            value = null;
                        allowedValues.Add(new LabeledValue(parameter, value, validValue.Label));
                    }
                    parameter.AllowedValues = new LabeledValues(allowedValues);
                    return;
                }

                if (reportParameter.ValidValuesQueryBased)
                {
                    parameter.AllowedValues = LabeledValues.Empty;
                    return;
                }

                parameter.AllowedValues = null;
            }
            finally
            {
                parameter.ResumeNotifications();
            }
        }

        private void LoadParameters(IList<ReportExecution.ReportParameter> reportParameters)
        {
            Parameters.Clear();
            if (reportParameters == null || reportParameters.Count <= 0)
                return;

            foreach (ReportExecution.ReportParameter reportParameter in reportParameters)
            {
                SsrsParameter parameter = new SsrsParameter();
                parameter.Name = reportParameter.Name;
                UpdateParameter(parameter, reportParameter);
                Parameters.Add(parameter);
            }
        }

        private ReportExecution.ParameterValue[] GetParameterValues(Dictionary<Parameter, object> values)
        {
            List<ReportExecution.ParameterValue> result = new List<ReportExecution.ParameterValue>();
            foreach (KeyValuePair<Parameter, object> pair in values)
            {
                ReportExecution.ReportParameter reportParameter = _session.Parameters.FirstOrDefault(p => p.Name == pair.Key.Name);
                if (reportParameter != null && !reportParameter.PromptUser)
                    continue;

                if (pair.Key.MultiValue)
                {
                    Array array = pair.Value as Array;
                    if (array != null)
                    {
                        for (int i = 0; i < array.GetLength(0); i++)
                            result.Add(new ReportExecution.ParameterValue { Name = pair.Key.Name, Value = ParameterValueToString(array.GetValue(i)) });
                    }
                }
                else
                {
                    result.Add(new ReportExecution.ParameterValue { Name = pair.Key.Name, Value = ParameterValueToString(pair.Value) });
                }
            }
            return result.ToArray();
        }

        private void UpdateParametersFromSession(Dictionary<Parameter, object> values, List<ParameterValidationError> errors)
        {
            for (int i = 0; i < Parameters.Count; i++)
            {
                Parameter parameter = Parameters[i];
                ReportExecution.ReportParameter reportParameter = _session.Parameters.FirstOrDefault(
                    p => string.Compare(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase) == 0);

                if (reportParameter == null)
                    continue;

                if (reportParameter.State == ReportExecution.ParameterStateEnum.MissingValidValue)
                {
                    object value = null;
                    if (values != null)
                        values.TryGetValue(parameter, out value);

                    string message = string.IsNullOrEmpty(reportParameter.ErrorMessage)
                        ? string.Format(Strings.ParameterInvalidValue, parameter.Prompt, parameter.DataType,
                                        Utils.IsNull(value) ? Strings.Null : value,
                                        Utils.IsNull(value) ? Strings.Null : value.GetType().FullName)
                        : reportParameter.ErrorMessage;
                    errors.Add(new ParameterValidationError(parameter, value, message));
                }

                UpdateParameter((SsrsParameter)parameter, reportParameter);
            }
        }

        internal override bool GetDefPaginated()
        {
            return false;
        }

        internal override bool IsExportAllowed()
        {
            return base.IsExportAllowed() && DocumentLocation != null;
        }

        internal object SyncRoot
        {
            get { return _generateLock; }
        }

        protected override List<C1Page> Pages
        {
            get { return _pages.ToList(); }
        }

        protected void ResetDocumentLocation()
        {
            DocumentLocation = null;
        }

        protected bool ShouldSerializeDocumentLocation()
        {
            return DocumentLocation != null;
        }

        protected bool ShouldSerializeConnectionOptions()
        {
            return _connectionOptions.ShouldSerialize();
        }

        protected override void Init()
        {
            base.Init();
            _connectionOptions = new C1.Ssrs.ConnectionOptions();
            _session = new C1.Ssrs.ReportSession();
            _pagesLock = new object();
            _generateLock = new object();
            _Document = CreateDocument();
            _pages = new C1KeyedList<int, C1Page>();
            _pageBuilder = new PageBuilder { Source = this };
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalClearContent()
        {
            lock (_pagesLock)
            {
                _Document = CreateDocument();
                _pages.Clear();
            }
        }

        internal override void InternalDispose()
        {
            _session.Dispose();
        }

        private bool TryConvertValue(Parameter parameter, object value, out object result, out string error)
        {
            result = null;
            error = null;
            double number;

            switch (parameter.DataType)
            {
                case ParameterType.Boolean:
                    if (value is bool)
                    {
                        result = value;
                        return true;
                    }
                    error = string.Format(Strings.ParameterInvalidValue, parameter.Name, parameter.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                    return false;

                case ParameterType.DateTime:
                case ParameterType.Time:
                case ParameterType.Date:
                    if (value is DateTime)
                    {
                        result = value;
                        return true;
                    }
                    error = string.Format(Strings.ParameterInvalidValue, parameter.Name, parameter.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                    return false;

                case ParameterType.Float:
                    if (!Utils.TryAsNumber(value, out number))
                    {
                        error = string.Format(Strings.ParameterInvalidValue, parameter.Name, parameter.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                        return false;
                    }
                    result = number;
                    return true;

                case ParameterType.Integer:
                    if (!Utils.TryAsNumber(value, out number))
                    {
                        error = string.Format(Strings.ParameterInvalidValue, parameter.Name, parameter.DataType, value, value == null ? Strings.Null : value.GetType().Name);
                        return false;
                    }
                    result = (int)number;
                    return true;

                default:
                    result = value == null ? string.Empty : value.ToString();
                    if (!parameter.AllowBlank && string.IsNullOrEmpty((string)result))
                    {
                        error = string.Format(Strings.ParameterCanNotBeEmpty, parameter.Name);
                        return false;
                    }
                    return true;
            }
        }

        private bool TryConvertParameterValue(Parameter parameter, object value, out object result, out string error)
        {
            result = null;
            error = null;

            if (Utils.IsEmpty(value) && !parameter.Nullable)
            {
                error = string.Format(Strings.ParameterCanNotBeNull, parameter.Name);
                return false;
            }

            if (value == null)
                return true;

            if (!(value is Array))
                return TryConvertValue(parameter, value, out result, out error);

            Array array = (Array)value;
            int count = array.GetLength(0);
            object[] items = new object[count];
            for (int i = 0; i < count; i++)
            {
                if (!TryConvertValue(parameter, array.GetValue(i), out items[i], out error))
                    return false;
            }
            result = items;
            return true;
        }

        private void CollectParameterValues(out Dictionary<Parameter, object> values, List<ParameterValidationError> errors)
        {
            values = new Dictionary<Parameter, object>();
            foreach (Parameter parameter in Parameters)
            {
                object value = null;
                string error;
                if (!TryConvertParameterValue(parameter, parameter.Value, out value, out error))
                    errors.Add(new ParameterValidationError(parameter, parameter.Value, error));
                values.Add(parameter, value);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context)
        {
            try
            {
                Dictionary<Parameter, object> values;
                CollectParameterValues(out values, errors);
                errors.Clear();

                if (OpenSession(context))
                {
                    UpdateParametersFromSession(null, errors);
                }
                else
                {
                    _session.RefreshParameters(GetParameterValues(values), context.CancellationToken);
                    UpdateParametersFromSession(values, errors);
                }
            }
            catch (C1.Ssrs.SecurityException ex)
            {
                throw new SecurityException(ex.Path, ex);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalGenerate(IExecutionContext context)
        {
            lock (_pagesLock)
            {
                _Document = CreateDocument();
                _pages.Clear();
            }

            try
            {
                if (!OpenSession(context) && _parametersChanged && Parameters.Count > 0)
                {
                    Dictionary<Parameter, object> values;
                    List<ParameterValidationError> errors = new List<ParameterValidationError>();
                    CollectParameterValues(out values, errors);
                    if (errors.Count > 0)
                        throw new Exception(Strings.SSRSInvalidParameters);

                    _session.ApplyParameterValues(GetParameterValues(values), context.CancellationToken);
                    _parametersChanged = false;

                    UpdateParametersFromSession(values, errors);
                    if (errors.Count > 0)
                        throw new Exception(Strings.SSRSInvalidParameters);
                }

                _Document.Body.Style.FontName = "Arial";
                _Document.Body.Style.FontSize = 10f;
                _Document.DocumentInfo.Title = _session.ReportPath;

                if (Paginated)
                {
                    if (PageSettings != null)
                    {
                        _nonRPLPageLayout = new C1.Ssrs.PageLayout();
                        _nonRPLPageLayout.PageWidth = PageSettings.Width.Convert(UnitTypeEnum.Mm);
                        _nonRPLPageLayout.PageHeight = PageSettings.Height.Convert(UnitTypeEnum.Mm);
                        _nonRPLPageLayout.MarginLeft = PageSettings.LeftMargin.Convert(UnitTypeEnum.Mm);
                        _nonRPLPageLayout.MarginTop = PageSettings.TopMargin.Convert(UnitTypeEnum.Mm);
                        _nonRPLPageLayout.MarginRight = PageSettings.RightMargin.Convert(UnitTypeEnum.Mm);
                        _nonRPLPageLayout.MarginBottom = PageSettings.BottomMargin.Convert(UnitTypeEnum.Mm);
                    }
                    _nonRPLDpiX = 96;
                    _nonRPLDpiY = 96;

                    // search the last page on a logarithmic scale
                    int low = 1;
                    int high = 10000000;
                    double logLow = 0;
                    double logHigh = Math.Log(high);
                    int step = 0;

                    while (low <= high)
                    {
                        int pageNumber = (int)(Math.Exp((logLow + logHigh) * 0.5) + 0.1);
                        byte[] pageData = _session.GetContent(pageNumber - 1, 1, C1.Ssrs.ReportSession.ReportFormat.Emf, _nonRPLPageLayout, _nonRPLDpiX, _nonRPLDpiY, context.CancellationToken);

                        if (pageData == null || pageData.Length == 0)
                        {
                            high = pageNumber - 1;
                            logHigh = Math.Log(high);
                        }
                        else
                        {
                            low = pageNumber + 1;
                            logLow = Math.Log(low);

                            C1Page page = _pageBuilder.CreatePage(pageData, _nonRPLPageLayout);
                            if (page == null)
                                break;

                            lock (_pagesLock)
                            {
                                page.Owner = this;
                                page.PageIndex = pageNumber - 1;
                                _pages.Add(page);
                            }

                            if (pageNumber > PageCount)
                            {
                                PageCount += pageNumber - PageCount;
                                FirePageCountChanged();
                            }

                            OnPagesLoaded(pageNumber - 1, 1);
                        }

                        step++;
                        IExecutionContextExt.LongOperationThrowIfCancelled(context, Utils.d(step));
                    }
                }
                else
                {
                    byte[] pageData = _session.GetContent(0, 1, C1.Ssrs.ReportSession.ReportFormat.Rpl, null, null, null, context.CancellationToken);
                    IExecutionContextExt.LongOperationThrowIfCancelled(context, 0.2);

                    if (pageData == null || pageData.Length == 0)
                        return;

                    string executionID = _session.ExecutionID;
                    string reportServer = DocumentLocation.ReportServer;

                    C1Page page;
                    using (PageRenderer renderer = new PageRenderer { Source = this })
                    {
                        page = renderer.RenderPage(reportServer, executionID, 0, pageData);
                    }
                    IExecutionContextExt.LongOperationThrowIfCancelled(context, 0.3);

                    ReportExecution.DocumentMapNode documentMap = _session.GetDocumentMap(context.CancellationToken);
                    IExecutionContextExt.LongOperationThrowIfCancelled(context, 0.6);

                    int pageCount = _session.GetPageCount(C1.Ssrs.ReportSession.ReportFormat.Rpl, null, context.CancellationToken);
                    IExecutionContextExt.LongOperationThrowIfCancelled(context, 0.8);

                    lock (_pagesLock)
                    {
                        page.Owner = this;
                        page.PageIndex = 0;
                        _pages.Add(page);
                    }

                    PageCount++;
                    FirePageCountChanged();
                    OnPagesLoaded(0, 1);
                    IExecutionContextExt.LongOperationThrowIfCancelled(context, 0.9);

                    if (pageCount > 1)
                    {
                        PageCount = pageCount;
                        FirePageCountChanged();
                    }

                    PageRenderer.AddOutlines(this, documentMap);
                }
            }
            catch (C1.Ssrs.SecurityException ex)
            {
                throw new SecurityException(ex.Path, ex);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected internal override C1Page InternalGetPage(int pageIndex, IExecutionContext context)
        {
            if (pageIndex < 0)
                throw new ArgumentException();

            C1Page page;
            if (_pages.TryGetValue(pageIndex, out page))
                return page;

            if (Paginated)
            {
                byte[] pageData;
                try
                {
                    pageData = _session.GetContent(pageIndex, 1, C1.Ssrs.ReportSession.ReportFormat.Emf, _nonRPLPageLayout, _nonRPLDpiX, _nonRPLDpiY, context.CancellationToken);
                }
                catch (C1.Ssrs.SecurityException ex)
                {
                    throw new SecurityException(ex.Path, ex);
                }

                if (pageData != null && pageData.Length != 0)
                    page = _pageBuilder.CreatePage(pageData, _nonRPLPageLayout);
            }
            else
            {
                byte[] pageData;
                try
                {
                    pageData = _session.GetContent(pageIndex, 1, C1.Ssrs.ReportSession.ReportFormat.Rpl, null, null, null, context.CancellationToken);
                }
                catch (C1.Ssrs.SecurityException ex)
                {
                    throw new SecurityException(ex.Path, ex);
                }

                if (pageData != null && pageData.Length != 0)
                {
                    using (PageRenderer renderer = new PageRenderer { Source = this })
                    {
                        page = renderer.RenderPage(DocumentLocation.ReportServer, _session.ExecutionID, pageIndex, pageData);
                    }
                }
            }

            if (page != null)
            {
                lock (_pagesLock)
                {
                    page.Owner = this;
                    page.PageIndex = pageIndex;
                    _pages.Add(page);
                }
                OnPagesLoaded(pageIndex, 1);
            }

            return page;
        }

        private C1BookmarkPosition GetBookmarkPosition(C1.Ssrs.ReportPosition position, IExecutionContext context)
        {
            if (position == null)
                return null;

            C1Page page;
            lock (_pagesLock)
            {
                _pages.TryGetValue(position.PageIndex, out page);
            }

            if (page == null)
                InternalGetPage(position.PageIndex, context);

            lock (_pagesLock)
            {
                Rect bounds = Rect.Empty;
                string name = BuildObjectName(position.PageIndex, position.ReportItemID);

                _pages.TryGetValue(position.PageIndex, out page);
                if (page == null)
                    return null;

                RenderObject renderObject = _Document.FindRenderObject(name);
                if (renderObject != null)
                {
                    List<RenderFragment> fragments = new List<RenderFragment>();
                    foreach (C1Page loadedPage in _pages)
                    {
                        if (loadedPage.HasFragments)
                        {
                            loadedPage.Fragments.GetRenderObjectFragments(renderObject, fragments);
                            if (fragments.Count > 0)
                            {
                                bounds = fragments[0].GetPageBounds();
                                break;
                            }
                        }
                    }
                }

                return new C1BookmarkPosition(position.PageIndex, bounds);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context)
        {
            try
            {
                C1.Ssrs.ReportPosition position;
                string bookmark = ((C1LinkTarget)linkTarget).Bookmark;

                if (bookmark.StartsWith(BOOKMARK_LINK))
                    position = _session.NavigateBookmark(bookmark.Substring(BOOKMARK_LINK.Length), context.CancellationToken);
                else if (bookmark.StartsWith(DOCUMENT_MAP))
                    position = _session.NavigateDocumentMap(bookmark.Substring(DOCUMENT_MAP.Length), context.CancellationToken);
                else
                    return null;

                return GetBookmarkPosition(position, context);
            }
            catch (C1.Ssrs.SecurityException ex)
            {
                throw new SecurityException(ex.Path, ex);
            }
        }

        private C1BookmarkPosition ExecuteSort(string sortItemID, ReportExecution.SortDirectionEnum direction, IExecutionContext context)
        {
            try
            {
                C1.Ssrs.ReportPosition position = _session.Sort(sortItemID, direction, true, context.CancellationToken);
                ResetPageCount();
                InternalGenerate(context);
                return GetBookmarkPosition(position, context);
            }
            catch (C1.Ssrs.SecurityException ex)
            {
                throw new SecurityException(ex.Path, ex);
            }
        }

        private C1BookmarkPosition ExecuteToggle(string toggleID, IExecutionContext context)
        {
            try
            {
                if (_session.ToggleItem(toggleID, context.CancellationToken))
                {
                    ResetPageCount();
                    InternalGenerate(context);
                }
                return null;
            }
            catch (C1.Ssrs.SecurityException ex)
            {
                throw new SecurityException(ex.Path, ex);
            }
        }

        private void ExecuteOpenReport(SSRSReportLocationBase location, IExecutionContext context)
        {
            try
            {
                ResetPageCount();
                DocumentLocation = location;
                InternalGenerate(context);
            }
            catch (C1.Ssrs.SecurityException ex)
            {
                throw new SecurityException(ex.Path, ex);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context)
        {
            SSRSToggleItemAction toggleAction = action as SSRSToggleItemAction;
            if (toggleAction != null)
                return ExecuteToggle(toggleAction.ToggleID, context);

            SSRSSortAction sortAction = action as SSRSSortAction;
            if (sortAction != null)
                return ExecuteSort(sortAction.SortItemID, sortAction.Direction, context);

            SSRSOpenReportAction openAction = action as SSRSOpenReportAction;
            if (openAction != null)
            {
                ExecuteOpenReport(openAction.Location, context);
                return null;
            }

            return null;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalExport(ExportFilter exporter, IExecutionContext context)
        {
            exporter.Export(context);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void InternalPrint(C1PrintOptions options, IExecutionContext context)
        {
            throw new NotSupportedException();
        }

        public override ExportProvider[] SupportedExportProviders
        {
            get
            {
                return new ExportProvider[]
                {
                    DocxExportProvider, XlsxExportProvider, WordExportProvider, ExcelExportProvider, MhtmlExportProvider,
                    CsvExportProvider, BmpExportProvider, GifExportProvider, JpegExportProvider, PngExportProvider
                };
            }
        }

        public override bool IsGenerateAllowed()
        {
            return base.IsGenerateAllowed() && DocumentLocation != null;
        }

        public new void Generate()
        {
            base.Generate();
        }

        public new IAsyncActionWithProgress<double> GenerateAsyncEx()
        {
            return base.GenerateAsyncEx();
        }

        public new Task GenerateAsync()
        {
            return base.GenerateAsync();
        }

        public new List<ParameterValidationError> ValidateParameters()
        {
            return base.ValidateParameters();
        }

        public new IAsyncOperationWithProgress<List<ParameterValidationError>, double> ValidateParametersAsyncEx()
        {
            return base.ValidateParametersAsyncEx();
        }

        public new Task<List<ParameterValidationError>> ValidateParametersAsync()
        {
            return base.ValidateParametersAsync();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1DocumentSourceContext GetContext()
        {
            if (_session == null || string.IsNullOrEmpty(_session.ExecutionID))
                return null;

            return new SessionReportSourceContext(new SSRSSessionReportLocation(_session.ReportServer, _session.ExecutionID));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SetContext(C1DocumentSourceContext context)
        {
            SessionReportSourceContext sessionContext = (SessionReportSourceContext)context;
            if (sessionContext == null)
            {
                DocumentLocation = null;
                return;
            }
            DocumentLocation = sessionContext.ReportLocation;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override C1Page GetLoadedPage(int pageIndex)
        {
            lock (_pagesLock)
            {
                if (_pages == null)
                    return null;

                C1Page page;
                _pages.TryGetValue(pageIndex, out page);
                return page;
            }
        }

        [DefaultValue((string)null)]
        [C1Description("C1SSRSDocumentSource.Language", "Gets or sets language used in the SSRS session.")]
        public System.Globalization.CultureInfo Language
        {
            get { return _session.Language; }
            set { _session.Language = value; }
        }

        public override C1DocumentSourceFeatures Features
        {
            get { return _features; }
        }

        public override string DocumentName
        {
            get
            {
                if (_Document != null)
                    return _Document.DocumentInfo.Title;
                return null;
            }
        }

        public override C1Document Document
        {
            get { return _Document; }
        }

        [Browsable(false)]
        public C1.Ssrs.ReportSession ReportSession
        {
            get { return _session; }
        }

        public override NetworkCredential Credential
        {
            get { return _connectionOptions.Credential; }
            set { _connectionOptions.Credential = value; }
        }

        public override C1PageSettings PageSettings
        {
            get { return _pageSettings; }
            set
            {
                if (ReferenceEquals(_pageSettings, value))
                    return;

                if (_pageSettings != null)
                    _pageSettings.PropertyChanged -= PageSettings_PropertyChanged;

                _pageSettings = value;

                if (_pageSettings != null)
                    _pageSettings.PropertyChanged += PageSettings_PropertyChanged;

                Dirty = true;
            }
        }

        [C1Category("SSRS")]
        [C1Description("C1SSRSDocumentSource.DocumentLocation", "Specifies location of the SSRS report.")]
        public SSRSReportLocationBase DocumentLocation
        {
            get { return _reportLocation; }
            set
            {
                if (object.Equals(_reportLocation, value))
                    return;

                _reportLocation = value;
                Dirty = true;
            }
        }

        [C1Category("SSRS")]
        [C1Description("C1SSRSDocumentSource.ConnectionOptions", "Specifies SSRS connection options.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public C1.Ssrs.ConnectionOptions ConnectionOptions
        {
            get { return _connectionOptions; }
        }
    }
}
