/*
 * Converts one page of RPL bytes from the report server into render objects and positioned
 * fragments of the owner's C1Document. ReadPage parses the bytes, RenderPage10_3 stacks header,
 * body and footer, and RenderReportItem sends each report item to a type-specific renderer that
 * may recurse for rectangles, tables and subreports. Every renderer adds an object to its parent's
 * object tree and a fragment to the parent fragment, placing both from the item's millimetre
 * measurement. Styles merge shared then non-shared properties, and images are cached per page by
 * record offset and registered in the document dictionary under the owner's page lock.
 */
using C1.Document.Util;
using C1.Ssrs.RplReader;
using C1.Ssrs.RplReader.Recs;
using GrapeCity.Documents.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace C1.Document
{
    partial class C1SSRSDocumentSource
    {
        /// <summary>
        /// Builds a single C1Page from RPL bytes. ReadPage must run first, because it stores the
        /// server, execution id and page index that link targets, image names and item names depend
        /// on. The builder owns a text measurer, so callers wrap it in using, as InternalGenerate
        /// and InternalGetPage do.
        /// </summary>
        private class ReportDocumentBuilder : DocumentBuilderBase, IDisposable
        {
            /// <summary>
            /// Pairs an extracted image with the dictionary name it was registered under, so later
            /// references to the same shared image reuse that name.
            /// </summary>
            private class ImageEntry
            {
                public string ImageName;
                public IImage Image;
            }

            /// <summary>
            /// Grid of one table. Widths and heights come straight from the table structure, and
            /// offsets are running sums of them, all in the table's own millimetre coordinates. The
            /// struct is copied on each call, but the copies share the same arrays.
            /// </summary>
            private struct TablixLayout
            {
                public RenderAreaFragment Area;
                public Ssrs.RplReader.Recs.Tablix Tablix;
                public float[] ColumnOffsets;
                public float[] ColumnWidths;
                public float[] RowOffsets;
                public float[] RowHeights;
            }

            string _reportServer;
            string _executionId;
            int _pageIndex;
            /// <summary>
            /// Keyed by the RPL record offset of a shared image. It is filled while one page
            /// renders and cleared at the start and end of RenderPage10_3.
            /// </summary>
            Dictionary<long, ImageEntry> _EmbeddedImages = new Dictionary<long, ImageEntry>();
            /// <summary>
            /// Reused for every paragraph measurement on the page and released in Dispose.
            /// </summary>
            C1.Document.Util.C1TextMeasurementContext _textMeasurer;

            public ReportDocumentBuilder()
            {                
                _textMeasurer = new Document.Util.C1TextMeasurementContext();
            }

            /// <summary>
            /// Passes false, so the finalizer releases nothing; only an explicit Dispose frees the
            /// measurer.
            /// </summary>
            ~ReportDocumentBuilder()
            {
                Dispose(false);
            }

            protected virtual void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (_textMeasurer != null)
                    {
                        _textMeasurer.Dispose();
                        _textMeasurer = null;
                    }
                }
            }

            /// <summary>
            /// Returns the child of the wanted record type, or throws C1RplImportException naming
            /// both record types, so callers never receive null. A child with the right type code
            /// but of another class counts as missing.
            /// </summary>
            static T AssertChildRec<T>(RplContainerRec rec, byte recType) where T : RplRec
            {
                var childRec = rec.Children.FindByRecType(recType) as T;
                if (childRec == null)
                    throw new C1RplImportException(Strings.ChildRecNotFound, rec.RecType, recType);
                return childRec;
            }

            /// <summary>
            /// Same lookup for report elements, whose children are reached through a different base
            /// type.
            /// </summary>
            static T AssertChildRec<T>(ReportElementBase rec, byte recType) where T : RplRec
            {
                var childRec = rec.Children.FindByRecType(recType) as T;
                if (childRec == null)
                    throw new C1RplImportException(Strings.ChildRecNotFound, rec.RecType, recType);
                return childRec;
            }

            /// <summary>
            /// RPL positions are millimetres, and each of the four values is converted separately
            /// into the document's measurement units, so 25.4 mm becomes 1 when the document uses
            /// inches.
            /// </summary>
            Interop.Rect MeasurementToRect(Measurement meas)
            {
                return new Interop.Rect(
                        Unit.Convert(meas.Left, UnitTypeEnum.Mm, Owner.Document.MeasurementUnits),
                        Unit.Convert(meas.Top, UnitTypeEnum.Mm, Owner.Document.MeasurementUnits),
                        Unit.Convert(meas.Width, UnitTypeEnum.Mm, Owner.Document.MeasurementUnits),
                        Unit.Convert(meas.Height, UnitTypeEnum.Mm, Owner.Document.MeasurementUnits));
            }

            /// <summary>
            /// The fragment takes the converted bounds, while the render object keeps the raw
            /// millimetre position. Both describe the same box and must be changed together.
            /// </summary>
            void ApplyMeasurement(RenderObject container, RenderFragment fragment, Measurement meas)
            {
                fragment.Bounds = MeasurementToRect(meas);
                container.Position = new C1Position(
                    new Unit(meas.Left, UnitTypeEnum.Mm),
                    new Unit(meas.Top, UnitTypeEnum.Mm),
                    new Unit(meas.Width, UnitTypeEnum.Mm),
                    new Unit(meas.Height, UnitTypeEnum.Mm));
            }

            /// <summary>
            /// Only italic is carried over; every other RPL style renders upright.
            /// </summary>
            static C1FontStyle GetFontStyle(RplFontStyle style)
            {
                if (style == RplFontStyle.Italic)
                    return C1FontStyle.Italic;
                else
                    return C1FontStyle.Normal;
            }

            /// <summary>
            /// Any border style not listed falls back to a solid line, so an unrecognized style
            /// still draws instead of vanishing.
            /// </summary>
            static DashStyle GetDashStyle(BorderStyle style)
            {
                switch (style)
                {
                    case BorderStyle.None: return DashStyle.None;
                    case BorderStyle.Dashed: return DashStyle.Dash;
                    case BorderStyle.Dotted: return DashStyle.Dot;
                    case BorderStyle.Solid: return DashStyle.Solid;
                    default: return DashStyle.Solid;
                }
            }

            /// <summary>
            /// Heavy maps to Black and SemiBold to DemiBold; weights not listed, normal among them,
            /// become Normal.
            /// </summary>
            static C1FontWeight GetFontWeight(Ssrs.RplReader.Recs.FontWeight weight)
            {
                switch (weight)
                {
                    case Ssrs.RplReader.Recs.FontWeight.Bold: return C1FontWeight.Bold;
                    case Ssrs.RplReader.Recs.FontWeight.ExtraBold: return C1FontWeight.ExtraBold;
                    case Ssrs.RplReader.Recs.FontWeight.ExtraLight: return C1FontWeight.ExtraLight;
                    case Ssrs.RplReader.Recs.FontWeight.Heavy: return C1FontWeight.Black;
                    case Ssrs.RplReader.Recs.FontWeight.Light: return C1FontWeight.Light;
                    case Ssrs.RplReader.Recs.FontWeight.Medium: return C1FontWeight.Medium;
                    case Ssrs.RplReader.Recs.FontWeight.SemiBold: return C1FontWeight.DemiBold;
                    case Ssrs.RplReader.Recs.FontWeight.Thin: return C1FontWeight.Thin;
                    default: return C1FontWeight.Normal;
                }
            }

            /// <summary>
            /// Overline has no counterpart here and, like unknown values, renders without
            /// decoration.
            /// </summary>
            static C1TextDecoration GetTextDecoration(Ssrs.RplReader.Recs.TextDecoration decoration)
            {
                switch (decoration)
                {
                    case Ssrs.RplReader.Recs.TextDecoration.Underline: return C1TextDecoration.Underline;
                    case Ssrs.RplReader.Recs.TextDecoration.LineThrough: return C1TextDecoration.Strikeout;
                    case Ssrs.RplReader.Recs.TextDecoration.Overline: return C1TextDecoration.None;
                    default: return C1TextDecoration.None;
                }
            }

            /// <summary>
            /// Center and Right map directly. General alignment depends on the value's type:
            /// Boolean, Char, TimeSpan and String align near, and every other type, such as numbers
            /// and dates, aligns far, so General with a Decimal value gives Far. Left and anything
            /// unrecognized give Near.
            /// </summary>
            static AlignHorzEnum GetAlignHorz(Ssrs.RplReader.Recs.TextAlign align, Ssrs.RplReader.Recs.TypeCode codeType)
            {
                switch (align)
                {
                    case Ssrs.RplReader.Recs.TextAlign.Center: return AlignHorzEnum.Center;
                    case Ssrs.RplReader.Recs.TextAlign.Right: return AlignHorzEnum.Far;
                    case Ssrs.RplReader.Recs.TextAlign.General:
                        switch(codeType)
                        {
                            case Ssrs.RplReader.Recs.TypeCode.Boolean:
                            case Ssrs.RplReader.Recs.TypeCode.Char:
                            case Ssrs.RplReader.Recs.TypeCode.TimeSpan:
                            case Ssrs.RplReader.Recs.TypeCode.String:
                                return AlignHorzEnum.Near;
                            default:
                                return AlignHorzEnum.Far;
                        }
                    default: return AlignHorzEnum.Near;
                }
            }

            /// <summary>
            /// Middle becomes Center and Bottom stays Bottom; Top and unknown values give Top.
            /// </summary>
            static AlignVertEnum GetAlignVert(Ssrs.RplReader.Recs.VerticalAlign align)
            {
                switch (align)
                {
                    case Ssrs.RplReader.Recs.VerticalAlign.Middle:
                        return AlignVertEnum.Center;
                    case Ssrs.RplReader.Recs.VerticalAlign.Bottom:
                        return AlignVertEnum.Bottom;
                    default:
                        return AlignVertEnum.Top;
                }
            }

            /// <summary>
            /// Vertical text maps to right-to-left vertical writing and Rotate270 to left-to-right
            /// vertical writing; every other mode is horizontal.
            /// </summary>
            static WritingMode GetWritingMode(Ssrs.RplReader.Recs.WritingMode mode)
            {
                switch (mode)
                {
                    case Ssrs.RplReader.Recs.WritingMode.Vertical:
                        return WritingMode.VerticalRightToLeft;
                    case Ssrs.RplReader.Recs.WritingMode.Rotate270:
                        return WritingMode.VerticalLeftToRight;
                    default:
                        return WritingMode.Horizontal;
                }
            }

            static bool GetRightToLeft(Ssrs.RplReader.Recs.Direction direction)
            {
                return direction == Ssrs.RplReader.Recs.Direction.RTL;
            }

            /// <summary>
            /// Keeps the size in its own unit, for style values that carry a unit. A size type
            /// other than the five handled throws ArgumentException.
            /// </summary>
            static Unit RplSizeToUnit(RplSize size)
            {
                switch (size.Type)
                {
                    case RplSizeType.cm: return new Unit(size.Value, UnitTypeEnum.Cm);
                    case RplSizeType.inch: return new Unit(size.Value, UnitTypeEnum.Inch);
                    case RplSizeType.mm: return new Unit(size.Value, UnitTypeEnum.Mm);
                    case RplSizeType.pc: return new Unit(size.Value, UnitTypeEnum.Pica);
                    case RplSizeType.pt: return new Unit(size.Value, UnitTypeEnum.Point);
                    default: throw new ArgumentException();
                }
            }

            /// <summary>
            /// Converts to a bare number in document units, used for padding, spacing and border
            /// widths; 12 pt becomes 1/6 when the document uses inches. Unknown size types throw
            /// ArgumentException.
            /// </summary>
            double RplSizeToDoc(RplSize size)
            {
                switch (size.Type)
                {
                    case RplSizeType.cm: return Unit.Convert(size.Value, UnitTypeEnum.Cm, Owner.Document.MeasurementUnits);
                    case RplSizeType.inch: return Unit.Convert(size.Value, UnitTypeEnum.Inch, Owner.Document.MeasurementUnits);
                    case RplSizeType.mm: return Unit.Convert(size.Value, UnitTypeEnum.Mm, Owner.Document.MeasurementUnits);
                    case RplSizeType.pc: return Unit.Convert(size.Value, UnitTypeEnum.Pica, Owner.Document.MeasurementUnits);
                    case RplSizeType.pt: return Unit.Convert(size.Value, UnitTypeEnum.Point, Owner.Document.MeasurementUnits);
                    default: throw new ArgumentException();
                }
            }

            /// <summary>
            /// Builds the outline tree recursively. A node with a unique name links to a bookmark
            /// made of the document-map prefix plus that name, which InternalGetLinkTargetPosition
            /// later strips and sends to the server. Nodes without one get a caption only.
            /// </summary>
            static OutlineNode MapDocumentMapNode(C1.ImportServices.ReportExecution4.DocumentMapNode node)
            {
                var res = new OutlineNode();
                res.Caption = node.Label;
                if (!string.IsNullOrEmpty(node.UniqueName))
                    res.LinkTarget = new C1LinkTarget(null, C1SSRSDocumentSource._C1_DOCUMENT_MAP_PREFIX + node.UniqueName);
                if (node.Children != null && node.Children.Length > 0)
                {
                    foreach (var child in node.Children)
                        res.Children.Add(MapDocumentMapNode(child));
                }
                return res;
            }

            /// <summary>
            /// Returns null when the property block is missing or holds no bytes, so callers can
            /// fall back to a named image. Otherwise the bytes at index 2 are decoded through the
            /// owner.
            /// </summary>
            IImage ExtractImage(Ssrs.RplReader.Recs.InlineSharedImageDataProperties props)
            {
                if (props == null)
                    return null;
                var data = props.GetValue<byte[]>(2);
                if (data == null || data.Length == 0)
                    return null;
                props.GetValue<string>(0);
                props.GetValue<string>(1);
                props.GetValue<int>(3);
                props.GetValue<int>(4);
                props.GetValue<float>(5);
                props.GetValue<float>(6);
                props.GetValue<ImageRawFormat>(7);
                return Owner.IImageFromObject(data);
            }

            /// <summary>
            /// The name encodes page index and offset in hex, so page 2 with offset 0x1A3 yields
            /// "IMG_0002_000001A3". The entry is cached by offset and added to the document
            /// dictionary under the page lock, since other page loads share that document.
            /// Dictionary.Add throws on a duplicate key, so an offset must be extracted only once
            /// per page.
            /// </summary>
            ImageEntry ExtractImageInt(Ssrs.RplReader.Recs.InlineSharedImageDataProperties ds, long offset)
            {
                var img = ExtractImage(ds);
                if (img == null)
                    return null;

                var part = new ImageEntry();
                part.Image = img;
                part.ImageName = string.Format("IMG_{0:X4}_{1:X8}", this._pageIndex, offset);
                _EmbeddedImages.Add(offset, part);

                lock (LockObject)
                    RenderDocument.Dictionary.Add(new Document.DictionaryImage(part.ImageName, part.Image));

                return part;
            }

            /// <summary>
            /// Produces either an image object or a dictionary image name, never both. Type 0 is
            /// inline shared data, registered and named. Type 1 is non-shared data, returned as an
            /// object without caching. Type 2 refers to a shared image: a cache hit by offset gives
            /// the stored name, otherwise the embedded shared definition is extracted, inline data
            /// first. Any other type leaves both outputs null.
            /// </summary>
            void ExtractImage(ImageDataProperties props, out IImage image, out string imageName)
            {
                image = null;
                imageName = null;
                ImageEntry part;
                switch (props.ImagePropertiesType)
                {
                    case 0: // inline data
                        part = ExtractImageInt(props.InlineSharedImageDataProperties, props.Offset);
                        if (part == null)
                            return;
                        imageName = part.ImageName;
                        break;
                    case 1:
                        image = ExtractImage(props.NonSharedImageDataProperties);
                        break;
                    case 2:
                        if (_EmbeddedImages.TryGetValue(props.UseSharedImageDataProperties.Offset, out part))
                        {
                            imageName = part.ImageName;
                            break;
                        }
                        part = ExtractImageInt(props.SharedImageDataProperties.InlineSharedImageDataProperties != null ? props.SharedImageDataProperties.InlineSharedImageDataProperties : props.SharedImageDataProperties.NonSharedImageDataProperties, props.SharedImageDataProperties.Offset);
                        if (part == null)
                            return;
                        imageName = part.ImageName;
                        break;
                }
            }

            /// <summary>
            /// Copies one side's dash style, its width in document units and its color onto a
            /// border line.
            /// </summary>
            void ApplyBorder(Line line, BorderStyle style, RplSize width, System.Drawing.Color color)
            {
                line.Style = GetDashStyle(style);
                line.Width = RplSizeToDoc(width);
                line.Color = color;
            }

            /// <summary>
            /// Property ids hold defaults and per-side overrides: style 5, with 6 left, 7 right, 8
            /// top, 9 bottom; width 10, with 11 to 14; color 0, with 1 to 4. Each side falls back
            /// to the default, and color finally to black. Each value is looked up across both
            /// blocks. When all four sides are None, or all four widths are zero, the method
            /// returns early and any borders already on the style stay in place.
            /// </summary>
            void ApplyBorders(StyleProps sharedProps, StyleProps nonSharedProps, Style style)
            {
                var defaultStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, 5, BorderStyle.None);
                var leftBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, 6, defaultStyle);
                var topBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, 8, defaultStyle);
                var bottomBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, 9, defaultStyle);
                var rightBorderStyle = RplContainerRec.GetValue(sharedProps, nonSharedProps, 7, defaultStyle);
                if (leftBorderStyle == BorderStyle.None &&
                    topBorderStyle == BorderStyle.None &&
                    rightBorderStyle == BorderStyle.None &&
                    bottomBorderStyle == BorderStyle.None)
                    return;
                var defaultWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, 10, RplSize.Empty);
                var leftBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, 11, defaultWidth);
                var topBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, 13, defaultWidth);
                var rightBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, 12, defaultWidth);
                var bottomBorderWidth = RplContainerRec.GetValue(sharedProps, nonSharedProps, 14, defaultWidth);
                if (leftBorderWidth.IsZero() && topBorderWidth.IsZero() && rightBorderWidth.IsZero() && bottomBorderWidth.IsZero())
                    return;
                var defaultColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, 0, System.Drawing.Color.Black);
                var leftBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, 1, defaultColor);
                var topBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, 3, defaultColor);
                var rightBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, 2, defaultColor);
                var bottomBorderColor = RplContainerRec.GetValue(sharedProps, nonSharedProps, 4, defaultColor);
                var border = new Border();
                ApplyBorder(border.Left, leftBorderStyle, leftBorderWidth, leftBorderColor);
                ApplyBorder(border.Top, topBorderStyle, topBorderWidth, topBorderColor);
                ApplyBorder(border.Right, rightBorderStyle, rightBorderWidth, rightBorderColor);
                ApplyBorder(border.Bottom, bottomBorderStyle, bottomBorderWidth, bottomBorderColor);
                style.Borders = border;
            }

            /// <summary>
            /// Zero sizes are skipped, so an unset size never overwrites a value already stored;
            /// other sizes are stored in their own unit.
            /// </summary>
            void ApplyStyle(Style style, int recType, RplSize value)
            {
                if (value.IsZero())
                    return;
                style.SetLocalValue(recType, RplSizeToUnit(value));
            }

            /// <summary>
            /// Applies one property block. It is called for the shared block, then the non-shared
            /// one, so a value present in both ends up from the non-shared block, and values
            /// missing from a block leave earlier settings alone. Borders are not handled here but
            /// in ApplyBorders.
            /// </summary>
            void ApplyStyle(StyleProps props, Style style, Ssrs.RplReader.Recs.TypeCode code, bool isTextRun)
            {
                if (props == null)
                    return;
                // Padding ids are 15 left, 16 right, 17 top and 18 bottom. Padding is written only
                // when some side is nonzero, and then all four sides are replaced.
                RplSize pl, pt, pr, pb;
                pl = props.GetValue<RplSize>(15);
                pt = props.GetValue<RplSize>(17);
                pr = props.GetValue<RplSize>(16);
                pb = props.GetValue<RplSize>(18);
                if (!pl.IsZero() || !pt.IsZero() || !pr.IsZero() || !pb.IsZero())
                    style.Padding = new Interop.Thickness(RplSizeToDoc(pl), RplSizeToDoc(pt), RplSizeToDoc(pr), RplSizeToDoc(pb));

                RplFontStyle fontStyle;
                if (props.TryGetValue(19, out fontStyle))
                    style.FontStyle = GetFontStyle(fontStyle);
                string fontFamily;
                if (props.TryGetValue(20, out fontFamily) && !string.IsNullOrEmpty(fontFamily))
                    style.FontName = fontFamily;
                RplSize fontSize;
                // The RPL size keeps its unit and is converted to points; 0.5 cm gives about 14.17
                // pt.
                if (props.TryGetValue(21, out fontSize))
                    style.FontSize = (float)RplSizeToUnit(fontSize).Convert(UnitTypeEnum.Point);
                Ssrs.RplReader.Recs.FontWeight fontWeight;
                if (props.TryGetValue(22, out fontWeight))
                    style.FontWeight = GetFontWeight(fontWeight);
                Ssrs.RplReader.Recs.TextDecoration decoration;
                if (props.TryGetValue(24, out decoration))
                    style.TextDecoration = GetTextDecoration(decoration);
                Ssrs.RplReader.Recs.TextAlign align;
                if (props.TryGetValue(25, out align))
                    style.TextAlignHorz = GetAlignHorz(align, code);
                Ssrs.RplReader.Recs.VerticalAlign valign;
                if (props.TryGetValue(26, out valign))
                    style.TextAlignVert = GetAlignVert(valign);
                System.Drawing.Color color;
                if (props.TryGetValue(27, out color))
                    style.ForeColor = color;
                Ssrs.RplReader.Recs.Direction direction;
                if (props.TryGetValue(29, out direction))
                    style.RightToLeft = GetRightToLeft(direction);
                Ssrs.RplReader.Recs.WritingMode writingMode;
                if (props.TryGetValue(30, out writingMode))
                    style.WritingMode = GetWritingMode(writingMode);
                string language;
                // The CultureInfo constructor throws for a name it does not recognize, so such a
                // language value stops rendering of the page.
                if (props.TryGetValue(32, out language))
                    style.Culture = new CultureInfo(language);
                // A background image prefers an image object and otherwise uses a dictionary name;
                // the repeat mode (35) then picks one of four static alignments.
                var backImage = props.Children.FindByRecType(33) as BackgroundImage;
                if (backImage != null && backImage.ImageDataProperties != null)
                {
                    IImage img;
                    string name;
                    ExtractImage(backImage.ImageDataProperties, out img, out name);
                    if (img != null)
                        style.BackgroundImage = img;
                    else if (!string.IsNullOrEmpty(name))
                        style.BackgroundImageName = name;
                    // Repeat, RepeatX and RepeatY each have their own alignment; any other value,
                    // a missing one among them, uses the no-repeat alignment.
                    switch (props.GetValue<BackgroundRepeatType>(35))
                    {
                        case BackgroundRepeatType.Repeat:
                            style.BackgroundImageAlign = _backImageAlign;
                            break;
                        case BackgroundRepeatType.RepeatX:
                            style.BackgroundImageAlign = _backImageAlignRepeatX;
                            break;
                        case BackgroundRepeatType.RepeatY:
                            style.BackgroundImageAlign = _backImageAlignRepeatY;
                            break;
                        default:
                            style.BackgroundImageAlign = _backImageAlignNoRepeat;
                            break;
                    }
                }
                System.Drawing.Color bcolor;
                if (props.TryGetValue(34, out bcolor))
                    style.BackColor = bcolor;
            }

            /// <summary>
            /// All four background alignments anchor at the top left and differ only in their last
            /// two flags, which follow the repeat mode.
            /// </summary>
            static readonly ImageAlign _backImageAlign = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, true, true);
            static readonly ImageAlign _backImageAlignRepeatX = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, true, false);
            static readonly ImageAlign _backImageAlignRepeatY = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, true);
            static readonly ImageAlign _backImageAlignNoRepeat = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);

            /// <summary>
            /// Convenience overload that splits an item's style into its shared and non-shared
            /// parts. The type code defaults to String, which only affects General text alignment.
            /// </summary>
            void ApplyStyle(ReportItemProperties item, Style style, Ssrs.RplReader.Recs.TypeCode codeType = Ssrs.RplReader.Recs.TypeCode.String, bool isTextRun = false)
            {
                ApplyStyle(item.GetSharedStyle(), item.GetNonSharedStyle(), style, codeType, isTextRun);
            }

            /// <summary>
            /// Either block may be null. Borders are resolved once from both blocks together, after
            /// the per-block pass, because the per-block overload does not set them.
            /// </summary>
            void ApplyStyle(ElementStyle shared, ElementStyle nonShared, Style style, Ssrs.RplReader.Recs.TypeCode codeType = Ssrs.RplReader.Recs.TypeCode.String, bool isTextRun = false)
            {
                StyleProps sharedProps = null;
                StyleProps nonSharedProps = null;
                if (shared != null)
                {
                    sharedProps = shared.Props;
                    ApplyStyle(sharedProps, style, codeType, isTextRun);
                }
                if (nonShared != null)
                {                    
                    nonSharedProps = nonShared.Props;
                    ApplyStyle(nonSharedProps, style, codeType, isTextRun);
                }
                ApplyBorders(sharedProps, nonSharedProps, style);
            }

            /// <summary>
            /// The area is attached to the parent before its children are rendered, so nested items
            /// land inside it.
            /// </summary>
            RenderFragment RenderRectangle(Ssrs.RplReader.Recs.Rectangle rect, Measurement meas, RenderContainerFragment parent)
            {
                var area = new RenderArea();
                var areaFragment = new RenderAreaFragment(area);
                ApplyMeasurement(area, areaFragment, meas);

                // Adding to both the parent object and the parent fragment keeps the object tree
                // and the fragment tree in step, as every renderer here does.
                parent.RenderObject.ChildObjects.Add(area);
                parent.ChildFragments.Add(areaFragment);

                if (rect.Properties != null)
                {
                    ApplyStyle(rect.Properties, area.Style, Ssrs.RplReader.Recs.TypeCode.String, false);
                    area.ToolTip = rect.Properties.GetToolTip();
                    area.Name = BuildItemName(_pageIndex, rect.Properties.UniqueName);
                }
                foreach (var childInfo in rect.GetChildren(RplRec.c_ReportItems))
                {
                    var childReport = childInfo.Child as ReportItem;
                    if (childReport != null)
                        RenderReportItem(childReport, childInfo.Measurement, areaFragment);
                }
                return areaFragment;
            }

            /// <summary>
            /// Only the first action of the action info is used, and its targets are tried in
            /// order. A drillthrough report name (8) opens that report on the same server and
            /// execution. A bookmark (7) becomes a prefixed bookmark resolved through the session.
            /// A hyperlink (6) becomes a file link. Returns null when none is set or the action
            /// info is missing or empty.
            /// </summary>
            C1LinkTargetBase ExtractLinkTarget(ActionInfo actionInfo)
            {
                if (actionInfo == null)
                    return null;

                var contentInfo = actionInfo.Children.FindByRecType(2) as ActionInfoContent;
                if (contentInfo == null || contentInfo.Items == null || contentInfo.Items.Length == 0)
                    return null;
                var action = contentInfo.Items[0];
                var reportName = action.GetValue<string>(8);
                if (!string.IsNullOrEmpty(reportName))
                {
                    return new C1LinkTarget(new SSRSOpenReportAction(new SSRSDrillthroughReportLocation(_reportServer, _executionId, reportName)), null);
                }
                action = contentInfo.Items[0];
                var bookmarkLink = action.GetValue<string>(7);
                if (!string.IsNullOrEmpty(bookmarkLink))
                {
                    return new C1LinkTarget(null, C1SSRSDocumentSource._C1_BOOKMARK_PREFIX + bookmarkLink);
                }
                string hyperlink = action.GetValue<string>(6);
                if (!string.IsNullOrEmpty(hyperlink))
                {
                    return new C1LinkTargetFile(hyperlink);
                }
                return null;
            }

            /// <summary>
            /// Creates the paragraph with the parent's text bounds, which callers laying out
            /// several paragraphs then resize. Text runs are looked up by the offsets the paragraph
            /// lists, and runs that are missing or lack properties are skipped. The name comes from
            /// string child 4, and spacing ids 12 and 13 become top and bottom spacing only when
            /// one of them is nonzero.
            /// </summary>
            RenderParagraphFragment RenderParagraph(Ssrs.RplReader.Recs.Paragraph paragraph, Dictionary<long, TextRun> textRuns, RenderAreaFragment parentFragment, Interop.Rect parentBounds)
            {
                var renderParagraph = new RenderParagraph();
                parentFragment.RenderObject.ChildObjects.Add(renderParagraph);
                var paragraphFragment = new RenderParagraphFragment(renderParagraph);
                paragraphFragment.Bounds = parentBounds;
                parentFragment.ChildFragments.Add(paragraphFragment);
                var name = paragraph.Properties.GetChild(4) as StringRec;
                if (name != null)
                    renderParagraph.Name = BuildItemName(_pageIndex, name.Value);
                ApplyStyle(paragraph.Properties.GetSharedStyle(), paragraph.Properties.GetNonSharedStyle(), renderParagraph.Style, Ssrs.RplReader.Recs.TypeCode.String, true);
                var spaceBefore = paragraph.Properties.GetValue<RplSize>(12, RplSize.Empty);
                var spaceAfter = paragraph.Properties.GetValue<RplSize>(13, RplSize.Empty);
                if (!spaceBefore.IsZero() || !spaceAfter.IsZero())
                    renderParagraph.Style.Spacing = new Interop.Thickness(0, RplSizeToDoc(spaceBefore), 0, RplSizeToDoc(spaceAfter));
                if (paragraph.Offsets != null)
                {
                    for (var i = 0; i < paragraph.Offsets.Length; i++)
                    {
                        TextRun textRun;
                        if (textRuns.TryGetValue(paragraph.Offsets[i], out textRun))
                        {
                            var textRunProps = textRun.Children.FindByRecType(15) as TextRunProperties;
                            if (textRunProps != null)
                            {
                                var value = textRunProps.GetValue<string>(10, null);
                                // A paragraph whose only run is empty gets a single space so it
                                // still occupies a line; the loop then ends, since no other runs
                                // exist.
                                if (string.IsNullOrEmpty(value) && paragraph.Offsets.Length == 1) // NOTE: SSRS render empty text as zero-length.
                                {
                                    var runObj = new RenderParagraphText() { Text = " " };
                                    renderParagraph.Content.Add(runObj);
                                    ApplyStyle(textRunProps.GetSharedStyle(6), textRunProps.GetNonSharedStyle(6), runObj.Style, Ssrs.RplReader.Recs.TypeCode.String, false);
                                    runObj.ToolTip = textRunProps.GetValue<string>(9, null);
                                    var action = textRunProps.GetChild(11) as ActionInfo;
                                    var linkTarget = ExtractLinkTarget(action);
                                    if (linkTarget == null)
                                        break;
                                    runObj.Hyperlink = new C1Hyperlink(linkTarget);
                                    break;
                                }
                                else if (!string.IsNullOrEmpty(value))
                                {
                                    // Each non-empty run becomes its own text piece with its own
                                    // style, tooltip (9) and link (child 11). Empty runs in
                                    // paragraphs with several runs are dropped.
                                    var runObj = new RenderParagraphText() { Text = value };
                                    renderParagraph.Content.Add(runObj);
                                    ApplyStyle(textRunProps.GetSharedStyle(6), textRunProps.GetNonSharedStyle(6), runObj.Style, Ssrs.RplReader.Recs.TypeCode.String, true);
                                    runObj.ToolTip = textRunProps.GetValue<string>(9, null);
                                    var action = textRunProps.GetChild(11) as ActionInfo;
                                    var linkTarget = ExtractLinkTarget(action);
                                    if (linkTarget != null)
                                        runObj.Hyperlink = new C1Hyperlink(linkTarget);
                                }
                            }
                        }
                    }
                }
                return paragraphFragment;
            }

            /// <summary>
            /// Measures the text height at a fixed width in pixels, converts it to document units,
            /// and adds the paragraph's top and bottom spacing.
            /// </summary>
            double MeasureParagraphHeight(RenderParagraphFragment frag, double width)
            {
                // An empty paragraph measures as zero, so the next stacked paragraph starts at the
                // same y.
                if (!frag.HasText())
                    return 0;

                // The layout object belongs to the shared measurer and is rebuilt on every call,
                // so its size must be read before the next measurement.
                var layout = _textMeasurer.TextLayout;
                frag.BuildTextLayout(_textMeasurer, layout, width, null, null, true, Owner.Document.MeasurementUnits);
                layout.MeasureAutoSize();
                var spacing = frag.RenderObject.Style.Spacing;
                return _textMeasurer.FromPixelsY(layout.Height, Owner.Document.MeasurementUnits) + spacing.Top + spacing.Bottom;
            }

            /// <summary>
            /// Counterpart for vertical writing: the height is fixed and the width is measured.
            /// Unlike the height measurement, it adds no spacing.
            /// </summary>
            double MeasureParagraphWidth(RenderParagraphFragment frag, double height)
            {
                if (!frag.HasText())
                    return 0;

                var layout = _textMeasurer.TextLayout;
                frag.BuildTextLayout(_textMeasurer, layout, null, height, null, true, Owner.Document.MeasurementUnits);
                layout.MeasureAutoSize();
                return _textMeasurer.FromPixelsY(layout.Width, Owner.Document.MeasurementUnits);
            }

            /// <summary>
            /// Returns the inner box at origin (0,0) after removing padding; a 50 by 10 fragment
            /// with padding 2 on every side gives 46 by 6. Padding larger than the fragment yields
            /// a negative size.
            /// </summary>
            Interop.Rect PadBounds(RenderFragment frag)
            {
                var pad = frag.RenderObject.Style.Padding;
                return new Interop.Rect(0, 0, frag.Bounds.Width - pad.Left - pad.Right, frag.Bounds.Height - pad.Top - pad.Bottom);
            }

            /// <summary>
            /// Renders a text box as an area holding either one plain-text paragraph or the rich
            /// paragraphs built from its text runs. Optional toggle and sort icons shrink the text
            /// bounds. The value type (33) is passed into styling so General alignment follows it.
            /// The icons are named dictionary images carrying actions that InternalExecuteAction
            /// handles.
            /// </summary>
            RenderFragment RenderRichText(Ssrs.RplReader.Recs.RichTextBox richText, Measurement meas, RenderContainerFragment parent)
            {
                var area = new RenderArea();
                parent.RenderObject.ChildObjects.Add(area);
                var areaFragment = new RenderAreaFragment(area);
                ApplyMeasurement(area, areaFragment, meas);

                parent.ChildFragments.Add(areaFragment);

                string plainValue = null;
                var valueType = Ssrs.RplReader.Recs.TypeCode.String;
                if (richText.Properties != null)
                {
                    plainValue = richText.Properties.GetValue<string>(27, null);
                    valueType = richText.Properties.GetValue<Ssrs.RplReader.Recs.TypeCode>(33, Ssrs.RplReader.Recs.TypeCode.String);
                    ApplyStyle(richText.Properties, area.Style, valueType, false);
                    area.ToolTip = richText.Properties.GetToolTip();
                    area.Name = BuildItemName(_pageIndex, richText.Properties.UniqueName);
                }

                // Text is laid out inside the padded box, which the icons below then narrow.
                var bounds = PadBounds(areaFragment);

                // add "toggle image" if needed
                if (richText.Properties?.NonShared?.FindByRecType(32) is RplValueRec<ByteBool> toggleState && toggleState.Value == ByteBool.True)
                {
                    // A toggle state of True in the non-shared properties adds an expand/collapse
                    // icon at the top left, and value 28 picks the Expanded or Collapsed image.
                    // Clicking it sends a toggle action with this item's unique name. The text box
                    // moves right by the icon width, so with a 16-wide icon a 46-wide box starts
                    // at 16 and is 30 wide.
                    var checkbox = GetIconInfo(richText.Properties.GetValue<ByteBool>(28, ByteBool.False), _CheckBoxImages);
                    var checkboxImage = new RenderImage();
                    checkboxImage.ImageName = checkbox.Name;
                    checkboxImage.Style.ImageAlign = ImageAlign.t;
                    checkboxImage.Position = new C1Position(Unit.Zero, Unit.Zero, new Unit(checkbox.Size.Width, UnitTypeEnum.Dip), new Unit(checkbox.Size.Height, UnitTypeEnum.Dip));
                    checkboxImage.Hyperlink = new C1Hyperlink(new C1LinkTarget(new Document.SSRSToggleItemAction(richText.Properties.UniqueName), null));
                    area.ChildObjects.Add(checkboxImage);

                    var checkboxImageFragment = new RenderImageFragment(checkboxImage);
                    checkboxImageFragment.Bounds = new Interop.Rect(0, 0, checkbox.Size.Width, checkbox.Size.Height);
                    areaFragment.ChildFragments.Add(checkboxImageFragment);

                    bounds.X += checkbox.Size.Width;
                    bounds.Width -= checkbox.Size.Width;
                }

                // add "sort image" if needed
                if (richText.Properties != null && richText.Properties.GetValue<ByteBool>(29, ByteBool.False) == ByteBool.True)
                {
                    // Value 29 marks a sortable column. Its current sort type (30) picks the icon,
                    // placed at the right end of the remaining text width.
                    var sortType = richText.Properties.GetValue<SortType>(30, SortType.None);
                    var sort = GetIconInfo(sortType, _SortImages);

                    var sortImage = new RenderImage();
                    sortImage.ImageName = sort.Name;
                    sortImage.Style.ImageAlign = ImageAlign.t;
                    sortImage.Position = new C1Position(new Unit(bounds.Width - sort.Size.Width, UnitTypeEnum.Dip), Unit.Zero, new Unit(sort.Size.Width, UnitTypeEnum.Dip), new Unit(sort.Size.Height, UnitTypeEnum.Dip));
                    SortDirectionEnum direction;
                    // The link requests the next direction: an ascending column asks for
                    // descending, and a descending or unsorted column asks for ascending.
                    switch (sortType)
                    {
                        case Ssrs.RplReader.Recs.SortType.Ascending:
                            direction = SortDirectionEnum.Descending;
                            break;
                        case Ssrs.RplReader.Recs.SortType.Descending:
                            direction = SortDirectionEnum.Ascending;
                            break;
                        default:
                            direction = SortDirectionEnum.Ascending;
                            break;
                    }
                    sortImage.Hyperlink = new C1Hyperlink(new C1LinkTarget(new Document.SSRSSortAction(richText.Properties.UniqueName, direction), null));
                    area.ChildObjects.Add(sortImage);
                    var sortImageFragment = new RenderImageFragment(sortImage);
                    sortImageFragment.Bounds = new Interop.Rect(bounds.Width - sort.Size.Width, 0, sort.Size.Width, sort.Size.Height);
                    areaFragment.ChildFragments.Add(sortImageFragment);

                    bounds.Width -= sort.Size.Height;
                }
                // walk textruns
                if (string.IsNullOrEmpty(plainValue))
                {
                    // Runs are indexed by record offset so paragraphs can find them, and
                    // paragraphs keep their record order for stacking.
                    var textRuns = new Dictionary<long, TextRun>();
                    var paragraphs = new List<Paragraph>();
                    foreach (var innerRec in richText.Children)
                    {
                        var textRun = innerRec as TextRun;
                        if (textRun != null)
                        {
                            textRuns.Add(textRun.Offset, textRun);
                        }
                        var paragraph = innerRec as Paragraph;
                        if (paragraph != null)
                        {
                            paragraphs.Add(paragraph);
                        }
                    }
                    if (paragraphs.Count > 0)
                    {
                        // A single paragraph takes the whole text box. Several horizontal
                        // paragraphs are stacked downward, each as tall as its measured text. In
                        // vertical writing they are laid out from the right edge leftward, each as
                        // wide as its measured text.
                        if (paragraphs.Count == 1)
                        {
                            RenderParagraph(paragraphs[0], textRuns, areaFragment, bounds);
                        }
                        else if (area.Style.WritingMode == WritingMode.Horizontal)
                        {
                            var y = bounds.Y;
                            foreach (var paragraph in paragraphs)
                            {
                                var frag = RenderParagraph(paragraph, textRuns, areaFragment, new Interop.Rect(bounds.X, y, bounds.Width, 0));
                                // Each fragment starts at zero height and is then resized to its
                                // measured height, which also advances y; heights 5 and 7 starting
                                // at y 0 occupy 0 to 5 and 5 to 12.
                                frag.Bounds = new Interop.Rect(frag.Bounds.X, frag.Bounds.Y, frag.Bounds.Width, MeasureParagraphHeight(frag, frag.Bounds.Width));
                                y += frag.Bounds.Height;
                            }
                        }
                        else
                        {
                            var x = bounds.Right;
                            foreach (var paragraph in paragraphs)
                            {
                                var frag = RenderParagraph(paragraph, textRuns, areaFragment, new Interop.Rect(x, bounds.Y, 0, bounds.Height));
                                var width = MeasureParagraphWidth(frag, frag.Bounds.Height);
                                // The fragment is placed to the left of x, so widths 5 and 7 from
                                // a right edge of 40 occupy 35 to 40 and 28 to 35.
                                frag.Bounds = new Interop.Rect(x - width, frag.Bounds.Y, width, bounds.Height);
                                x -= width;
                            }
                        }
                    }
                }
                else
                {
                    // A plain value becomes one paragraph with no style of its own, so only the
                    // area carries the text box style. It takes its link from child 7 of the text
                    // box.
                    var paragraph = new RenderParagraph();
                    var value = new RenderParagraphText() { Text = plainValue };
                    paragraph.Content.Add(value);
                    if (richText.Properties != null)
                    {
                        var action = richText.Properties.GetChild(7) as ActionInfo;
                        var linkTarget = ExtractLinkTarget(action);
                        if (linkTarget != null)
                            paragraph.Hyperlink = new C1Hyperlink(linkTarget);
                    }

                    areaFragment.RenderObject.ChildObjects.Add(paragraph);
                    var paragraphFragment = new RenderParagraphFragment(paragraph);
                    paragraphFragment.Bounds = bounds;
                    areaFragment.ChildFragments.Add(paragraphFragment);
                }

                return areaFragment;
            }

            /// <summary>
            /// Renders an image item. The picture comes from its image data (child 42) as an object
            /// or a dictionary name, and sizing mode 41, AutoSize when absent, selects the
            /// alignment. Sizing values not listed leave the alignment unset.
            /// </summary>
            RenderFragment RenderImage(Ssrs.RplReader.Recs.Image image, Measurement meas, RenderContainerFragment parent)
            {
                var renderImage = new RenderImage();
                parent.RenderObject.ChildObjects.Add(renderImage);
                var imageFragment = new RenderImageFragment(renderImage);
                ApplyMeasurement(renderImage, imageFragment, meas);
                parent.ChildFragments.Add(imageFragment);
                if (image.Properties != null)
                {
                    ApplyStyle(image.Properties, renderImage.Style, Ssrs.RplReader.Recs.TypeCode.String, false);
                    renderImage.ToolTip = image.Properties.GetToolTip();
                    renderImage.Name = BuildItemName(_pageIndex, image.Properties.UniqueName);
                    var dataProps = image.Properties.GetChild(42) as ImageDataProperties;
                    if (dataProps != null)
                    {
                        IImage img;
                        string imgName;
                        ExtractImage(dataProps, out img, out imgName);
                        if (img != null)
                            renderImage.Image = img;
                        else if (!string.IsNullOrEmpty(imgName))
                            renderImage.ImageName = imgName;
                    }
                    switch (image.Properties.GetValue<SizingType>(41, SizingType.AutoSize))
                    {
                        case SizingType.AutoSize:
                            renderImage.Style.ImageAlign = _imageAlignAuto;
                            break;
                        case SizingType.Clip:
                            renderImage.Style.ImageAlign = _imageAlignClip;
                            break;
                        case SizingType.Fit:
                            renderImage.Style.ImageAlign = _imageAlignFit;
                            break;
                        case SizingType.FitProportional:
                            renderImage.Style.ImageAlign = _imageAlignFitProp;
                            break;
                    }
                }

                return imageFragment;
            }

            /// <summary>
            /// AutoSize and Clip use identical top-left settings; Fit and FitProportional are
            /// centered and differ only in the fifth flag.
            /// </summary>
            static readonly ImageAlign _imageAlignAuto = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
            static readonly ImageAlign _imageAlignClip = new ImageAlign(ImageAlignHorzEnum.Left, ImageAlignVertEnum.Top, false, false, false, false, false);
            static readonly ImageAlign _imageAlignFit = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, false, false, false);
            static readonly ImageAlign _imageAlignFitProp = new ImageAlign(ImageAlignHorzEnum.Center, ImageAlignVertEnum.Center, true, true, true, false, false);

            /// <summary>
            /// Used for maps, charts and gauges, which arrive as already drawn pictures in child
            /// 39. When that data is missing or empty the render image is left without a picture.
            /// </summary>
            RenderImageFragment RenderImageReportItem(ReportItem image, Measurement meas, RenderContainerFragment parent)
            {
                var renderImage = new RenderImage();
                parent.RenderObject.ChildObjects.Add(renderImage);
                var imageFragment = new RenderImageFragment(renderImage);
                ApplyMeasurement(renderImage, imageFragment, meas);
                parent.ChildFragments.Add(imageFragment);
                if (image.Properties != null)
                {
                    ApplyStyle(image.Properties, renderImage.Style, Ssrs.RplReader.Recs.TypeCode.String, false);
                    renderImage.ToolTip = image.Properties.GetToolTip();
                    renderImage.Name = BuildItemName(_pageIndex, image.Properties.UniqueName);
                    var dynamicData = image.Properties.GetChild(39) as DynamicImageData;
                    if (dynamicData != null && dynamicData.Data != null && dynamicData.Data.Length > 0)
                    {
                        var img = Owner.IImageFromObject(dynamicData.Data);
                        renderImage.Image = img;
                    }
                }
                return imageFragment;
            }

            /// <summary>
            /// Places one table cell on the grid. The cell names its content by offset (4) into the
            /// table's report items, its column (8), its row (9, read only when the caller passes a
            /// negative row) and its column and row spans (5, 6). A non-positive offset or span, a
            /// negative column or row, or an unknown offset skips the cell and returns null. Spans
            /// must stay inside the grid arrays. With widths 10, 20, 30, column 1 and span 2 give
            /// left 10 and width 50. Each edge flag is true unless the cell state omits that side.
            /// </summary>
            RenderFragment RenderTableReportItem(TablixCellBase tableCell, int rowIndex, TablixLayout ctx)
            {
                var agg = tableCell.GetValue<long>(4);
                if (agg <= 0)
                    return null;
                ReportItem rowContent;
                if (!ctx.Tablix.ReportItems.TryGetValue(agg, out rowContent))
                    return null;
                var col = tableCell.GetValue<int>(8);
                if (col < 0)
                    return null;
                if (rowIndex < 0)
                {
                    rowIndex = tableCell.GetValue<int>(9);
                    if (rowIndex < 0)
                        return null;
                }
                var colspan = tableCell.GetValue<int>(5);
                if (colspan <= 0)
                    return null;
                var rowspan = tableCell.GetValue<int>(6);
                if (rowspan <= 0)
                    return null;

                var meas = new Measurement();
                meas.Left = ctx.ColumnOffsets[col];
                meas.Top = ctx.RowOffsets[rowIndex];
                meas.Width = 0;
                meas.Height = 0;
                for (int i = 0; i < colspan; i++)
                {
                    meas.Width += ctx.ColumnWidths[col + i];
                }
                for (int i = 0; i < rowspan; i++)
                {
                    meas.Height += ctx.RowHeights[rowIndex + i];
                }

                var res = RenderReportItem(rowContent, meas, ctx.Area);
                if (res == null)
                    return null;
                var edge = tableCell.GetValue<ItemState>(13);
                res.IsLeftEdge = (edge & ItemState.OmitLeft) == 0;
                res.IsTopEdge = (edge & ItemState.OmitTop) == 0;
                res.IsRightEdge = (edge & ItemState.OmitRight) == 0;
                res.IsBottomEdge = (edge & ItemState.OmitBottom) == 0;
                return res;
            }

            /// <summary>
            /// Headers have no body row, so -1 makes the cell supply its own row index.
            /// </summary>
            RenderFragment RenderTableReportItem(TablixRowColumnHeader header, TablixLayout ctx)
            {
                return RenderTableReportItem(header, -1, ctx);
            }

            /// <summary>
            /// Body cells take the row index of the body row that lists them.
            /// </summary>
            RenderFragment RenderTableReportItem(TablixBodyCell tableCell, int rowIndex, TablixLayout ctx)
            {
                return RenderTableReportItem((TablixCellBase)tableCell, rowIndex, ctx);
            }

            /// <summary>
            /// Renders a tablix. The area is styled and positioned first, then the grid is built
            /// from the structure and every structure row is walked. A table without structure is
            /// returned as an empty styled area.
            /// </summary>
            RenderFragment RenderTable(Ssrs.RplReader.Recs.Tablix tablix, Measurement meas, RenderContainerFragment parent)
            {
                var ctx = new TablixLayout();
                ctx.Tablix = tablix;

                var area = new RenderArea();
                parent.RenderObject.ChildObjects.Add(area);
                ctx.Area = new RenderAreaFragment(area);
                ApplyMeasurement(area, ctx.Area, meas);

                parent.ChildFragments.Add(ctx.Area);

                if (ctx.Tablix.Properties != null)
                {
                    ApplyStyle(ctx.Tablix.Properties, area.Style);
                    area.ToolTip = tablix.Properties.GetToolTip();
                    area.Name = BuildItemName(_pageIndex, tablix.Properties.UniqueName);
                }

                if (ctx.Tablix.Structure == null)
                    return ctx.Area;

                // calc columns lefts and widths
                if (ctx.Tablix.Structure.ColumnsWidths != null)
                {
                    ctx.ColumnWidths = new float[ctx.Tablix.Structure.ColumnsWidths.Items.Length];
                    ctx.ColumnOffsets = new float[ctx.Tablix.Structure.ColumnsWidths.Items.Length];
                    // Offsets are running sums starting at 0: widths 10, 20, 30 give offsets 0,
                    // 10, 30. Row heights and offsets follow the same rule below.
                    for (var i = 0; i < ctx.ColumnWidths.Length; i++)
                    {
                        ctx.ColumnWidths[i] = ctx.Tablix.Structure.ColumnsWidths.Items[i].Width;
                        if (i > 0)
                            ctx.ColumnOffsets[i] = ctx.ColumnOffsets[i - 1] + ctx.ColumnWidths[i - 1];
                    }                        
                }
                else
                {
                    ctx.ColumnWidths = new float[0];
                    ctx.ColumnOffsets = new float[0];
                }

                // calc rows tops and heights
                if (ctx.Tablix.Structure.RowHeights != null)
                {
                    ctx.RowHeights = new float[ctx.Tablix.Structure.RowHeights.Items.Length];
                    ctx.RowOffsets = new float[ctx.Tablix.Structure.RowHeights.Items.Length];
                    for (var i = 0; i < ctx.RowHeights.Length; i++)
                    {
                        ctx.RowHeights[i] = ctx.Tablix.Structure.RowHeights.Items[i].Height;
                        if (i > 0)
                            ctx.RowOffsets[i] = ctx.RowOffsets[i - 1] + ctx.RowHeights[i - 1];
                    }
                }
                else
                {
                    ctx.RowHeights = new float[0];
                    ctx.RowOffsets = new float[0];
                }

                // walk rows to draw children
                string headerTag = null;
                // Each row may hold corners, headers and references to body rows. Corners and
                // headers render directly, while references are resolved by offset in BodyRows.
                for (var rowIndex = 0; rowIndex < ctx.Tablix.Structure.Rows.Count; rowIndex++)
                {
                    var row = ctx.Tablix.Structure.Rows[rowIndex];
                    for (var cellIndex = 0; cellIndex < row.Children.Count; cellIndex++)
                    {
                        var corner = row.Children[cellIndex] as TablixCorner;
                        if (corner != null)
                        {
                            RenderTableReportItem(corner, -1, ctx);
                            continue;
                        }
                        var header = row.Children[cellIndex] as TablixRowColumnHeader;
                        if (header != null)
                        {
                            RenderTableReportItem(header, ctx);
                            // A header's tag (child 11) is remembered and given, with the page
                            // prefix, as the name of the next body cell rendered, then cleared, so
                            // only that one cell receives it.
                            var headerTagRef = header.Children.FindByRecType(11) as StringRec;
                            if (headerTagRef != null)
                                headerTag = headerTagRef.Value;
                            continue;
                        }
                        var bodyRefRec = row.Children[cellIndex] as TablixBodyRowCells;
                        if (bodyRefRec != null)
                        {
                            TablixBodyRow bodyRow;
                            // A reference whose offset is absent from BodyRows renders nothing.
                            if (ctx.Tablix.BodyRows.TryGetValue(bodyRefRec.Offset, out bodyRow))
                            {
                                foreach (var bodyCell in bodyRow.Cells)
                                {
                                    var cell = RenderTableReportItem(bodyCell, bodyRow.RowIndex, ctx);
                                    if (cell != null && headerTag != null)
                                    {
                                        cell.RenderObject.Name = BuildItemName(_pageIndex, headerTag);
                                        headerTag = null;
                                    }
                                }
                            }
                        }
                    }
                }

                return ctx.Area;
            }

            /// <summary>
            /// Renders a subreport as an area whose body elements (record type 6) are rendered like
            /// a page body, each in its own nested area.
            /// </summary>
            RenderFragment RenderSubReport(ReportItem ri, Measurement meas, RenderContainerFragment parent)
            {
                var item = new RenderArea();
                parent.RenderObject.ChildObjects.Add(item);
                var frag = new RenderAreaFragment(item);
                ApplyMeasurement(item, frag, meas);
                parent.ChildFragments.Add(frag);
                if (ri.Properties != null)
                {
                    ApplyStyle(ri.Properties, item.Style, Ssrs.RplReader.Recs.TypeCode.String, false);
                    item.ToolTip = ri.Properties.GetToolTip();
                    item.Name = BuildItemName(_pageIndex, ri.Properties.UniqueName);
                }
                foreach (var childInfo in ri.GetChildren(new byte[] { 6 }))
                {
                    var bodyEl = childInfo.Child as BodyElement;
                    if (bodyEl != null)
                        RenderSectionElement(bodyEl, childInfo.Measurement, frag);
                }
                return frag;
            }

            /// <summary>
            /// An unrecognized item still gets an empty area at its measured box, with only a
            /// tooltip, so it keeps its place in both trees.
            /// </summary>
            RenderFragment RenderReportItem_Default(ReportItem ri, Measurement meas, RenderContainerFragment parent)
            {
                var item = new RenderArea();
                parent.RenderObject.ChildObjects.Add(item);
                var frag = new RenderAreaFragment(item);
                ApplyMeasurement(item, frag, meas);
                parent.ChildFragments.Add(frag);
                if (ri.Properties != null)
                {
                    item.ToolTip = ri.Properties.GetToolTip();
                }
                return frag;
            }

            /// <summary>
            /// Chooses the renderer by record class. Maps, charts and gauge panels all take the
            /// image path, and anything else falls back to the default area.
            /// </summary>
            RenderFragment RenderReportItem(ReportItem ri, Measurement meas, RenderContainerFragment parent)
            {
                if (ri is Ssrs.RplReader.Recs.Rectangle)
                    return RenderRectangle((Ssrs.RplReader.Recs.Rectangle)ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.RichTextBox)
                    return RenderRichText((Ssrs.RplReader.Recs.RichTextBox)ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.Image)
                    return RenderImage((Ssrs.RplReader.Recs.Image)ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.Map)
                    return RenderImageReportItem(ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.Chart)
                    return RenderImageReportItem(ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.GaugePanel)
                    return RenderImageReportItem(ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.Tablix)
                    return RenderTable((Ssrs.RplReader.Recs.Tablix)ri, meas, parent);
                if (ri is Ssrs.RplReader.Recs.SubReport)
                    return RenderSubReport((Ssrs.RplReader.Recs.SubReport)ri, meas, parent);
                return RenderReportItem_Default(ri, meas, parent);
            }

            /// <summary>
            /// Each body element becomes its own area inside the parent, styled from property id 6,
            /// and its report items are rendered inside that area.
            /// </summary>
            void RenderSectionElement(BodyElement el, Measurement meas, RenderContainerFragment parent)
            {
                var area = new RenderArea();
                parent.RenderObject.ChildObjects.Add(area);
                var areaFragment = new RenderAreaFragment(area);
                ApplyMeasurement(area, areaFragment, meas);                
                parent.ChildFragments.Add(areaFragment);
                var props = el.GetProperties();
                if (props != null)
                {
                    ApplyStyle(props.GetSharedStyle(6), props.GetNonSharedStyle(6), areaFragment.RenderObject.Style, Ssrs.RplReader.Recs.TypeCode.String);
                }
                foreach (var childInfo in el.GetChildren(RplRec.c_ReportItems))
                {
                    var childReport = childInfo.Child as ReportItem;
                    if (childReport != null)
                        RenderReportItem(childReport, childInfo.Measurement, areaFragment);
                }
            }

            /// <summary>
            /// Headers and footers reuse the area the caller created, so their style is applied to
            /// it directly rather than to a new child area.
            /// </summary>
            void RenderPageElement(SectionElementBase el, RenderAreaFragment parent)
            {
                var props = el.GetProperties();
                if (props != null)
                {
                    ApplyStyle(props.GetSharedStyle(6), props.GetNonSharedStyle(6), parent.RenderObject.Style, Ssrs.RplReader.Recs.TypeCode.String);
                }
                foreach (var childInfo in el.GetChildren(RplRec.c_ReportItems))
                {
                    var childReport = childInfo.Child as ReportItem;
                    if (childReport != null)
                        RenderReportItem(childReport, childInfo.Measurement, parent);
                }
            }

            /// <summary>
            /// Stores server and execution id first, because drillthrough links built during
            /// rendering need them. A page the reader cannot produce raises ArgumentException. Only
            /// the 10.3 page content format is rendered; any other format raises
            /// NotSupportedException.
            /// </summary>
            public C1Page ReadPage(string reportServer, string executionId, int index, byte[] rplBytes)
            {
                _reportServer = reportServer;
                _executionId = executionId;

                PageContentBase page;
                using (var ms = new MemoryStream(rplBytes))
                {
                    Ssrs.IReaderLog log = null; 
                    var reader = new Ssrs.RplReader.RplReader(ms, log);
                    page = reader.ReadPage();
                }
                if (page == null)
                    throw new ArgumentException();

                _pageIndex = index;

                if (page is PageContent_10_3)
                    return RenderPage10_3((PageContent_10_3)page);

                throw new NotSupportedException();
            }

            /// <summary>
            /// Builds one page by stacking header, body and footer from top 0. Section measurements
            /// are consumed in the order body, header, footer, each only when that part exists.
            /// Page width is the widest right edge and height the sum of the three heights: a 200
            /// mm body with a 20 mm header and a 15 mm footer gives 235 mm, with the body starting
            /// at 20 and the footer at 220.
            /// </summary>
            C1Page RenderPage10_3(PageContent_10_3 page)
            {
                // Cleared at both start and end, so cached entries from one page never answer
                // lookups on another.
                _EmbeddedImages.Clear();

                var pageDef = AssertChildRec<Ssrs.RplReader.Recs.Page>(page, 1);
                var sectionMeas = page.Children.FindByRecType(16) as Ssrs.RplReader.Recs.Measurements;
                int measIndex = 0;

                var body = AssertChildRec<BodyAreaElement>(page, 20);
                Measurement bodyMeas = Measurement.Empty;

                if (body != null)
                {
                    bodyMeas = sectionMeas.Items[measIndex];
                    measIndex++;
                }

                var pageHeader = pageDef.Children.FindByRecType(4) as PageHeaderElement;
                Measurement pageHeaderMeas = Measurement.Empty;

                if (pageHeader != null)
                {
                    pageHeaderMeas = sectionMeas.Items[measIndex];
                    measIndex++;
                }

                var pageFooter = pageDef.Children.FindByRecType(5) as PageFooterElement;
                Measurement pageFooterMeas = Measurement.Empty;

                if (pageFooter != null)
                {
                    pageFooterMeas = sectionMeas.Items[measIndex];
                    measIndex++;
                }

                var width = Math.Max(Math.Max(bodyMeas.Left + bodyMeas.Width, pageHeaderMeas.Left + pageHeaderMeas.Width), pageFooterMeas.Left + pageFooterMeas.Width);
                var height = bodyMeas.Height + pageHeaderMeas.Height + pageFooterMeas.Height;

                var pageBody = new C1Page(Owner.Document);

                pageBody.FullWidth = Unit.Convert(width, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits);
                pageBody.FullHeight = Unit.Convert(height, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits);

                var section = new RenderSection();
                var sectionFrag = new RenderSectionFragment(section);
                // Each RPL page gets its own section, added under the page lock because other page
                // loads share the document body.
                lock (LockObject)
                    RenderDocument.Body.Sections.Add(section);
                double top;

                var pageProps = pageDef.Children.FindByRecType(3) as PageProperties;

                if (pageProps != null)
                {
                    // A style on the page properties (record 6) becomes a full-page watermark
                    // area. Borders are applied separately, because the property-block styling
                    // does not set them.
                    var waterMarkStyle = pageProps.Children.FindByRecType(6) as C1.Ssrs.RplReader.Recs.Style;
                    if (waterMarkStyle != null)
                    {
                        var waterMark = new RenderArea();
                        waterMark.Position = new C1Position(Unit.Zero, Unit.Zero, new Unit(width, UnitTypeEnum.Mm), new Unit(height, UnitTypeEnum.Mm));
                        section.PageLayouts.Default.Watermark = waterMark;
                        var waterMarkFrag = new RenderAreaFragment(waterMark);
                        waterMarkFrag.Bounds = new Interop.Rect(0, 0, Unit.Convert(width, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits), Unit.Convert(height, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits));
                        pageBody.Fragments.Add(waterMarkFrag);

                        var waterMarkProps = waterMarkStyle.GetProps();
                        ApplyStyle(waterMarkProps, waterMark.Style, C1.Ssrs.RplReader.Recs.TypeCode.String, false);
                        ApplyBorders(waterMarkProps, null, waterMark.Style);
                    }
                }

                top = 0;

                if (pageHeader != null)
                {
                    var rect = new Interop.Rect(pageHeaderMeas.Left, top, pageHeaderMeas.Width, pageHeaderMeas.Height);
                    var area = new RenderArea();
                    // The header keeps its millimetre position, while its fragment gets converted
                    // bounds, matching what ApplyMeasurement does for items.
                    area.Position = new C1Position(new Unit(rect.X, UnitTypeEnum.Mm), new Unit(rect.Y, UnitTypeEnum.Mm), new Unit(rect.Width, UnitTypeEnum.Mm), new Unit(rect.Height, UnitTypeEnum.Mm));
                    section.PageLayouts.Default.PageHeader = area;
                    var areaFrag = new RenderAreaFragment(area);
                    areaFrag.Bounds = new Interop.Rect(
                        Unit.Convert(rect.Left, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(rect.Top, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(rect.Width, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(rect.Height, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits));
                    pageBody.Fragments.Add(areaFrag);
                    RenderPageElement(pageHeader, areaFrag);
                    top += pageHeaderMeas.Height;
                }

                if (body != null)
                {
                    // The body fragment sits below the header and uses the body measurement's left
                    // edge, width and height.
                    sectionFrag.Bounds = new Interop.Rect(
                        Unit.Convert(bodyMeas.Left, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(top, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(bodyMeas.Width, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(bodyMeas.Height, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits));
                    foreach (var childInfo in body.GetChildren(new byte[] { 6 }))
                    {
                        var bodyEl = childInfo.Child as BodyElement;
                        if (bodyEl == null)
                            continue;
                        RenderSectionElement(bodyEl, childInfo.Measurement, sectionFrag);
                    }
                    pageBody.Fragments.Add(sectionFrag);
                    top += bodyMeas.Height;
                }

                if (pageFooter != null)
                {
                    // The footer sits at the running top, directly below the body, or below the
                    // header when there is no body.
                    var rect = new Interop.Rect(pageFooterMeas.Left, top, pageFooterMeas.Width, pageFooterMeas.Height);
                    var area = new RenderArea();
                    area.Position = new C1Position(new Unit(rect.X, UnitTypeEnum.Mm), new Unit(rect.Y, UnitTypeEnum.Mm), new Unit(rect.Width, UnitTypeEnum.Mm), new Unit(rect.Height, UnitTypeEnum.Mm));
                    section.PageLayouts.Default.PageFooter = area;
                    var areaFrag = new RenderAreaFragment(area);
                    areaFrag.Bounds = new Interop.Rect(
                        Unit.Convert(rect.Left, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(rect.Top, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(rect.Width, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                        Unit.Convert(rect.Height, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits));
                    pageBody.Fragments.Add(areaFrag);                    
                    RenderPageElement(pageFooter, areaFrag);
                }

                _EmbeddedImages.Clear();

                return pageBody;
            }

            /// <summary>
            /// Frees the measurer and suppresses the finalizer, which would release nothing anyway.
            /// </summary>
            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// A null map adds no outline. Otherwise the whole tree is added as one root node,
            /// under the page lock because the document is shared.
            /// </summary>
            public static void AddDocumentMap(C1SSRSDocumentSource source, ImportServices.ReportExecution4.DocumentMapNode map)
            {
                if (map == null)
                    return;

                lock (source._syncPages)
                {
                    source.Document.Outlines.Add(MapDocumentMapNode(map));
                }
            }
        }
    }
}
