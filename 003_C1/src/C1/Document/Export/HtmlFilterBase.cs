/*
 * Writes a document as one HTML file in which each exported page becomes a section holding an SVG
 * drawing, with embedded CSS and JavaScript and an optional navigator with page controls and a
 * table of contents. The GraphicsFilter export loop drives it: Init writes the head and opens body
 * and the content div, ExportPage runs once per page in the range, ExportFinished closes the
 * content, writes the navigator and ends the document, and Deinit disposes the writer even after a
 * failure. Every method writes through the single XmlWriter in m_doc, so they must run in that
 * order. ExportPage records bookmark pages that ExportFinished later uses to check the table of
 * contents links.
 */
using C1.Document.Util;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using Point = C1.Interop.Point;

namespace C1.Document.Export
{
    /// <summary>
    /// Serves as a base class for HTML export filter.
    /// </summary>
    public abstract class HtmlFilterBase : GraphicsFilter
    {
        /// <summary>
        /// Gets or sets if the document should include a navigator for easier navigation.
        /// </summary>
        public HtmlFilter.NavigatorPositions NavigatorPosition;
        /// <summary>
        /// Usually should be set to true. Setting it to false may be necessary, when
        /// exporting to HTML for mail and other purposes, where external resources are not allowed.
        /// This leads to slightly bigger file but creates the document in a single file.<br/>
        /// Although formatting and appearance can be different in a paged and a non-paged HTML, 
        /// the contents are the same.
        /// </summary>
        public bool SingleFile = true;
        /// <summary>
        /// Gets or sets if the document should contain HTML elements for page markers and TOC.
        /// </summary>
        public bool ShowNavigator = true;
        /// <summary>
        /// Set if creating html with special symbols being shifted as expected in huge numeral pagination.
        /// </summary>
        public bool DrawSpecialSymbols = true;
        /// <summary>
        /// Created in Init over the main output stream and disposed and cleared in Deinit, so it is
        /// only usable between those two calls.
        /// </summary>
        private XmlWriter m_doc;
        /// <summary>
        /// Empty when SingleFile is true; otherwise the full path of the folder beside the output
        /// file that receives the TOC images and is passed to C1HtmlGraphics.
        /// </summary>
        private string m_imageFolder;
        /// <summary>
        /// Maps bookmark names to the page numbers reported by C1HtmlGraphics; filled by ExportPage
        /// over all pages and read by WriteTocNode when ExportFinished builds the table of
        /// contents.
        /// </summary>
        private Dictionary<string, int> m_bookmarks = new Dictionary<string, int>();


        /// <summary>
        /// Emits a script element whose src is a base64 data URI of the given script text, so
        /// characters such as &lt; and &amp; reach the browser unchanged instead of being escaped
        /// by the XML writer.
        /// </summary>
        private void WriteScript(string url)
        {
            m_doc.WriteStartElement("script");
            m_doc.WriteAttributeString("type", "text/javascript");
            var data = Encoding.UTF8.GetBytes(url);
            m_doc.WriteAttributeString("src", "data:text/javascript;base64," + Convert.ToBase64String(data));
            // Forces an explicit closing tag, because HTML parsers do not treat a self-closing
            // script element as closed.
            m_doc.WriteFullEndElement();
        }

        private void WriteCss(string style)
        {
            m_doc.WriteStartElement("style");
            m_doc.WriteAttributeString("type", "text/css");
            m_doc.WriteString(style);
            m_doc.WriteEndElement();
        }

        /// <summary>
        /// Number of pages available for export; Init and ExportFinished pass it as the upper bound
        /// to the Range methods.
        /// </summary>
        internal abstract int GetPageCount();

        private static string EncodeJsString(string value)
        {
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_' || c == '-' || c == '.' || c == ' ')
                    sb.Append(c);
                else
                    sb.AppendFormat(CultureInfo.InvariantCulture, "\\u{0:x4}", (int)c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes one li for an outline node and, recursively, its children, but only when the
        /// node's target resolves to an exported page; a node that does not resolve is dropped
        /// together with its whole subtree.
        /// </summary>
        private void WriteTocNode(OutlineNode node)
        {
            string page = string.Empty;

            var target = node.LinkTarget;
            if (target is C1LinkTargetPage)
            {
                // Page targets use a 1-based number in the same "page{n}" form as the section ids
                // ExportPage writes; PageIndex 4 gives p = 5 and the anchor "page5".
                int p = (target as C1LinkTargetPage).PageIndex + 1;
                if (Range == null || Range.Contains(p))
                {
                    // With MaxPageNumber 10 a target on p = 12 is skipped; with no MaxPageNumber
                    // every page that passes the range check is kept.
                    if (!MaxPageNumber.HasValue || p <= MaxPageNumber.Value)
                        page = "page" + p;
                }
            }
            else if (target is C1LinkTarget)
            {
                string bookmark = (target as C1LinkTarget).Bookmark;

                // If this.m_bookmarks is filled(when paginated),
                // we validate link target of TOC item with this.m_bookmarks. 
                if (this.m_bookmarks.ContainsKey(bookmark))
                {
                    // The bookmark name stays the link target and is resolved in the browser; its
                    // recorded page number only decides whether the entry is kept.
                    int p = this.m_bookmarks[bookmark];
                    if (Range == null || Range.Contains(p))
                    {
                        if (!MaxPageNumber.HasValue || p <= MaxPageNumber.Value)
                            page = bookmark;
                    }
                }
                // If this.m_bookmarks is empty(when non-paginated),
                // We set link target of TOC item. 
                else if (this.m_bookmarks.Count == 0)
                {
                    // With no bookmarks recorded the target cannot be checked and is used as is; a
                    // bookmark missing from a non-empty map falls through and the node is skipped.
                    page = (target as C1LinkTarget).Bookmark;
                }
            }

            if (page.Length > 0)
            {
                m_doc.WriteStartElement("li");
                bool hasChildren = node.HasChildren;
                // The page or bookmark is escaped for the JavaScript string in the handler, while
                // the caption is HTML-escaped separately.
                string pageArg = EncodeJsString(page);
                var builder = new StringBuilder();
                if (hasChildren)
                {
                    // Nodes with children get a toggle link before the caption link, and a double
                    // click on the caption toggles them too.
                    builder.Append("<a class='toggleTocChildren' href='javascript:void()' onclick='toggleTocChildren(this)' onmousedown='event.preventDefault()'>+</a>");
                    builder.Append(string.Format("<a href='javascript:void()' onclick='navigate(\"{0}\")' onmousedown='event.preventDefault()' ondblclick='toggleTocChildren(this)'>{1}</a>", pageArg, C1HtmlGraphics.EscapeString(node.Caption)));
                }
                else
                {
                    builder.Append(string.Format("<a href='javascript:void()' onclick='navigate(\"{0}\")' onmousedown='event.preventDefault()'>{1}</a>", pageArg, C1HtmlGraphics.EscapeString(node.Caption)));
                }
                m_doc.WriteRaw(builder.ToString());
                if (hasChildren)
                {
                    m_doc.WriteStartElement("ul");
                    // Children start hidden until toggleTocChildren from the TOC script shows
                    // them.
                    m_doc.WriteAttributeString("style", "display:none");
                    foreach (OutlineNode child in node.Children)
                    {
                        WriteTocNode(child);
                    }
                    m_doc.WriteEndElement();
                }
                m_doc.WriteEndElement();
            }
        }

        /// <summary>
        /// This method is called when export is started.
        /// </summary>
        protected override void Init()
        {
            // A multi-file export derives the image folder from FileName and cannot proceed
            // without one; a single-file export can write to Stream with no name.
            if (string.IsNullOrEmpty(FileName) && !SingleFile)
                throw new Exception(Strings.HtmlFilterFileNameIsEmpty);

            // For example FileName C:\out\report.html gives the image folder C:\out\report_images.
            if (SingleFile)
                m_imageFolder = string.Empty;
            else
                m_imageFolder = Path.GetDirectoryName(Path.GetFullPath(FileName)) + "\\" + Path.GetFileNameWithoutExtension(FileName) + "_images";


            // TOC markup, CSS, script and images are produced only when the document has outline
            // entries.
            bool hasOutlines = this.Document.Outlines.Count > 0;
            XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
            xmlWriterSettings.Encoding = System.Text.Encoding.UTF8;
            xmlWriterSettings.Indent = true;
            // GetMainStream returns Stream when one is set; otherwise it creates the file named by
            // FileName and records it in OutputFiles.
            this.m_doc = XmlWriter.Create(GetMainStream(), xmlWriterSettings);

            m_doc.WriteStartElement("html");
            m_doc.WriteStartElement("head");
            var outputFileName = Path.GetFileNameWithoutExtension(FileName);
            // Without a file name, for example when exporting to Stream, the title falls back to a
            // single space.
            m_doc.WriteElementString("title", string.IsNullOrEmpty(outputFileName) ? " " : outputFileName);

            m_doc.WriteStartElement("meta");
            m_doc.WriteAttributeString("charset", "utf-8");
            m_doc.WriteEndElement();

            WriteCss(Utils.GetStringEmbeddedResource("HTMLExportGenericCSS.css"));
            // The paged stylesheet is added on top of the generic one only for paginated output.
            if (IsPaginated())
            {
                WriteCss(Utils.GetStringEmbeddedResource("HTMLExportPagedCSS.css"));
            }

            WriteScript(Utils.GetStringEmbeddedResource("HTMLExportGenericJS.js"));

            if (PageSettings != null)
            {
                // Builds one @media print rule holding an @page block with the paper size and
                // margins; the closing "}}" below ends both blocks.
                var ps = new StringBuilder("@media print{@page{size:");
                string namedPaperSize = PageSettings.PaperSize.ToString();

                // Named paper size are given as markers, e.g. A4, A4R
                if (namedPaperSize.Length == 2 && char.IsLetter(namedPaperSize, 0) && char.IsDigit(namedPaperSize, 1))
                {
                    // A two-character name such as A4 becomes the CSS page size directly, e.g.
                    // "size:A4 landscape;".
                    ps.Append(namedPaperSize);

                    if (PageSettings.Landscape)
                        ps.Append(" landscape");

                    ps.Append(';');
                }
                else // Otherwise we can query it as a SizeF structure.
                {
                    // Width and height are written in inches with two decimals, so an 8.5 by 11
                    // inch page gives "8.50in 11.00in;".
                    double width = PageSettings.Width.Convert(UnitTypeEnum.Inch);
                    double height = PageSettings.Height.Convert(UnitTypeEnum.Inch);
                    ps.Append(width.ToString("F", System.Globalization.CultureInfo.InvariantCulture)).Append("in ");
                    ps.Append(height.ToString("F", System.Globalization.CultureInfo.InvariantCulture)).Append("in;");
                }


                // If it is paginated document, we use client side logic to add margins to page.
                // So we set margins for print media into 0
                if (IsPaginated())
                {
                    ps.Append("margin:0;a[href]:after {content:none};");
                }
                // If it is non-paginated document, we use own margins setting logic.
                else
                {
                    // Margins are written in points, so a one-inch left margin becomes
                    // "margin-left:72.00pt;".
                    double marginLeft = PageSettings.LeftMargin.Convert(UnitTypeEnum.Point);
                    double marginTop = PageSettings.TopMargin.Convert(UnitTypeEnum.Point);
                    ps.Append("margin-left:").Append(marginLeft.ToString("F", CultureInfo.InvariantCulture)).Append("pt;");
                    ps.Append("margin-top:").Append(marginTop.ToString("F", CultureInfo.InvariantCulture)).Append("pt;");
                }
                ps.Append("}}");

                WriteCss(ps.ToString());
            }

            // The page bounds default to the whole document and are narrowed by Range when one is
            // set.
            var requestedMinPage = 1;
            var requestedMaxPage = GetPageCount();
            if (Range != null)
            {
                requestedMinPage = Range.GetMinPage(1);
                requestedMaxPage = Range.GetMaxPage(GetPageCount());
            }

            // Seeds the client-side page state; with bounds 1 and 20 the script text is "var
            // curPage = 1;var minPage = 1;var maxPage = 20;", so the viewer starts on the first
            // requested page.
            WriteScript(string.Format("var curPage = {0};var minPage = {0};var maxPage = {1};", requestedMinPage, requestedMaxPage));

            // The navigator is written only if ShowNavigator is on and it would hold something:
            // page controls for paginated output or a TOC for outlined documents. ExportFinished
            // recomputes the same condition, so the styles and scripts written here match the
            // navigator markup written there.
            bool shouldWriteCssAndScriptForNavigator = ShowNavigator && (IsPaginated() || hasOutlines);

            if (shouldWriteCssAndScriptForNavigator)
            {
                // The [FLOAT] placeholder becomes the enum name, Left or Right, placing the
                // navigator on that side.
                WriteCss(Utils.GetStringEmbeddedResource("HTMLExportNavigatorCSS.css").Replace("[FLOAT]", this.NavigatorPosition.ToString()));
                WriteScript(Utils.GetStringEmbeddedResource("HTMLExportNavigatorJS.js"));
                if (IsPaginated())
                {
                    WriteCss(Utils.GetStringEmbeddedResource("HTMLExportPageNavigatorCSS.css"));
                    WriteScript(Utils.GetStringEmbeddedResource("HTMLExportPageNavigatorJS.js"));
                }
                if (hasOutlines)
                {
                    GrapeCity.Documents.Drawing.IImage dotted = Utils.GetImageEmbeddedResource("dotted.gif");

                    GrapeCity.Documents.Drawing.IImage dottedangle = Utils.GetImageEmbeddedResource("dottedangle.gif");
                    StringBuilder css = new StringBuilder(Utils.GetStringEmbeddedResource("HTMLExportTocCSS.css"));
                    // In single-file mode the two TOC image references in the stylesheet become
                    // base64 data URIs; otherwise they point into the image folder by its relative
                    // name, e.g. "report_images/dotted.gif".
                    if (SingleFile)
                    {
                        byte[] bytes;
                        bytes = ImageToData(dotted);
                        css.Replace("url(rep_images/dotted.gif)",
                            string.Format("url(data:image/gif;base64,{0})", Convert.ToBase64String(bytes)));

                        bytes = ImageToData(dottedangle);
                        css.Replace("url(rep_images/dottedangle.gif)",
                            string.Format("url(data:image/gif;base64,{0})", Convert.ToBase64String(bytes)));
                    }
                    else
                    {
                        string imageFolder = Path.GetFileName(m_imageFolder);
                        css.Replace("url(rep_images/dotted.gif)", string.Format("url(\"{0}/dotted.gif\")", imageFolder));
                        css.Replace("url(rep_images/dottedangle.gif)", string.Format("url(\"{0}/dottedangle.gif\")", imageFolder));
                    }
                    WriteCss(css.ToString());

                    WriteScript(Utils.GetStringEmbeddedResource("HTMLExportTocJS.js"));

                    // Multi-file mode also writes both GIFs into that folder so the relative URLs
                    // resolve next to the HTML file.
                    if (!SingleFile)
                    {
                        if (!Directory.Exists(m_imageFolder))
                        {
                            Directory.CreateDirectory(m_imageFolder);
                        }

                        var folder = m_imageFolder;
                        byte[] bytes = ImageToData(dotted);
                        File.WriteAllBytes($"{folder}\\{"dotted.gif"}", bytes);

                        bytes = ImageToData(dottedangle);
                        File.WriteAllBytes($"{folder}\\{"dottedangle.gif"}", bytes);
                    }
                }
            }

            // Closes head; body and the content div opened below stay open for ExportPage and are
            // closed in ExportFinished.
            m_doc.WriteEndElement();

            //Render body
            m_doc.WriteStartElement("body");
            m_doc.WriteStartElement("div");
            m_doc.WriteAttributeString("id", "content");
            // In non-paginated output the content is shifted 350 px to the right, beside the
            // absolutely positioned navigator.
            if (shouldWriteCssAndScriptForNavigator && !IsPaginated())
            {
                m_doc.WriteAttributeString("style", string.Format("position:absolute;left:{0}px", 350));
            }
        }

        /// <summary>
        /// Returns the bytes embedded for a TOC image: an Image's in-memory data when present,
        /// otherwise the Image saved to a stream; any other IImage is converted to a bitmap and
        /// encoded as GIF.
        /// </summary>
        private byte[] ImageToData(GrapeCity.Documents.Drawing.IImage image)
        {
            GrapeCity.Documents.Drawing.Image simg = image as GrapeCity.Documents.Drawing.Image;
            GcBitmap bitmap;
            bool disposeBitmap;
            if (simg != null)
            {
                // keep in memory gif data
                if (simg.InMemoryData != null)
                {
                    return simg.InMemoryData;
                }

                // save to stream
                using (var ms = simg.ToStream())
                {
                    return ms.ToArray();
                }
            }
            else
            {
                // convert to gif 
                bitmap = image.ToGcBitmap(out disposeBitmap);
                using (var ms = new MemoryStream())
                {
                    bitmap.SaveAsGif(ms);
                    // ToGcBitmap reports whether it created a new bitmap, and only then is it
                    // disposed here.
                    if (disposeBitmap) bitmap.Dispose();
                    return ms.ToArray();
                }
            }
        }


        /// <summary>
        /// This method is called when export is ended, can perform clean up actions.
        /// </summary>
        protected override void Deinit()
        {
            // Deinit runs from a finally block in the export loop, so it can follow an Init that
            // failed before the writer was created; hence the null check.
            if (this.m_doc != null)
            {
                this.m_doc.Dispose();
            }
            // Clearing the field makes the next Init start from a new writer.
            this.m_doc = null;
        }

        /// <summary>
        /// To be overridden in derived classes. Perform export cleanup.
        /// </summary>
        protected override void ExportFinished()
        {
            // Closes the content div opened at the end of Init.
            m_doc.WriteEndElement();
            bool hasOutlines = this.Document.Outlines.Count > 0;

            bool shouldWriteCssAndScriptForNavigator = ShowNavigator && (IsPaginated() || hasOutlines);

            // The count and first page of the exported range feed the page navigator; e.g. a range
            // of 3 pages whose minimum is page 5 shows "of 3" and starts the input box at 5.
            var pageCount = Range == null
                ? GetPageCount()
                : Range.GetPageCount(1, GetPageCount());
            var requestedMinPage = Range == null
                ? 1
                : Range.GetMinPage(1);

            // With one page or fewer the next and last buttons are written disabled through
            // placeholder {7}; first and back always start disabled.
            bool isLastPage = pageCount <= 1;

            if (shouldWriteCssAndScriptForNavigator)
            {
                m_doc.WriteStartElement("div");
                m_doc.WriteAttributeString("id", "navigator");
                m_doc.WriteAttributeString("style", "position:absolute;top:10px");

                //toggle button
                m_doc.WriteRaw("<a id='toggleNavigator' onclick='toggleNavigator(this)' href='javascript:void'>&lt;&lt;</a>");

                //Page Navigator
                if (IsPaginated())
                {
                    m_doc.WriteStartElement("nav");
                    m_doc.WriteAttributeString("id", "navPage");
                    var builder = new StringBuilder();
                    //buttons
                    builder.Append("<button onclick='javascript:navFirst()' id='navFirst' title='{1}' disabled='disabled'>&lt;&lt;</button>");
                    builder.Append("<button onclick='javascript:navPrev()' id='navPrev' title='{2}' disabled='disabled'>&lt;</button>");
                    // Placeholder {0} is the page count, {4} the initial number in the input box,
                    // and the others are button titles.
                    builder.Append("<input type='text' id='navPageNum' title='{3}' value='{4}' onchange='navMove(this)'/> of <span id='pageNum'>{0}</span>" +
                               "<button onclick='javascript:navNext()' id='navNext' title='{5}' {7}>&gt;</button>" +
                               "<button onclick='javascript:navLast()' id='navLast' title='{6}' {7}>&gt;&gt;</button>");
                    m_doc.WriteRaw(string.Format(builder.ToString(),
                        pageCount,
                        "First Page",
                        "Back",
                        "Go to Page",
                        requestedMinPage,
                        "Forward",
                        "Last Page",
                        isLastPage ? " disabled='disabled'" : "")
                    );
                    m_doc.WriteEndElement();
                }

                //toc
                if (hasOutlines)
                {
                    // The TOC is a ul of nested li items produced by WriteTocNode.
                    m_doc.WriteStartElement("nav");
                    m_doc.WriteAttributeString("id", "navToc");
                    m_doc.WriteRaw(string.Format("<h4>{0}</h4>", "Table of Contents"));
                    m_doc.WriteStartElement("div");
                    m_doc.WriteAttributeString("id", "navTocList");
                    m_doc.WriteStartElement("ul");
                    //build toc tree
                    foreach (var item in this.Document.Outlines)
                    {
                        // WriteTocNode runs here, after every page has been exported, because it
                        // checks bookmark links against m_bookmarks filled by ExportPage.
                        WriteTocNode(item);
                    }
                    // Closes the ul, the navTocList div and the navToc nav, in that order.
                    m_doc.WriteEndElement();
                    m_doc.WriteEndElement();
                    m_doc.WriteEndElement();
                }
                // Closes the navigator div.
                m_doc.WriteEndElement();
            }

            // Closes body, then html.
            m_doc.WriteEndElement();
            m_doc.WriteEndElement();

            //optimize for large doucument
            m_doc.Flush();
        }

        /// <summary>
        /// Creates the C1HtmlGraphics used to render a page.
        /// </summary>
        /// <param name="doc">XmlWriter.</param>
        /// <param name="page">The page to export.</param>
        /// <param name="imageFolder">Image Folder.</param>
        /// <param name="singleFile">Single output file or not.</param>
        /// <param name="drawSpecialSymbols">Special Symbols drawing or not.</param>
        /// <returns>C1HtmlGraphics</returns>
        protected virtual C1HtmlGraphics CreateGraphics(XmlWriter doc, C1Page page, string imageFolder, bool singleFile, bool drawSpecialSymbols = false)
        {
            // ExportPage gets its graphics only through this virtual, so a derived filter can
            // return its own C1HtmlGraphics for every page.
            return new C1HtmlGraphics(m_doc, page, m_imageFolder, SingleFile, DrawSpecialSymbols, false);
        }

        /// <summary>
        /// Performs export of the specified page.
        /// </summary>
        /// <param name="page">The page to export.</param>
        protected override void ExportPage(C1Page page)
        {
            //Render a page start
            m_doc.WriteStartElement("section");
            // The section id uses the page's own number when positive, else its 1-based index;
            // PageNo 0 with PageIndex 4 gives "page5", the anchor targeted by TOC and page
            // navigation.
            m_doc.WriteAttributeString("id", string.Format("page{0}", (page.PageNo > 0 ? page.PageNo : 1 + page.PageIndex).ToString()));
            //Calc DIP width and height
            int pgWidth = (int)Math.Round(Unit.Convert(page.FullWidth, Document.MeasurementUnits, UnitTypeEnum.Dip));
            // Sizes are converted from the document's units to DIPs and rounded; an 8.5-inch full
            // width gives 816 px.
            int pgHeight = (int)Math.Round(Unit.Convert(page.FullHeight, Document.MeasurementUnits, UnitTypeEnum.Dip));

            // When PageSettings won't provided, right margin is always zero.
            // When PageSettings provided, the other filter's PageSettings.RightMargin setting be added to width
            if (PageSettings != null)
            {
                pgWidth += (int)Math.Round(PageSettings.RightMargin.Convert(UnitTypeEnum.Dip));
            }

            // The section and the SVG below carry the same size so the drawing fills its page box.
            m_doc.WriteAttributeString("style", string.Format("width:{0}px;height:{1}px;", pgWidth.ToString(), pgHeight.ToString()));

            m_doc.WriteStartElement("svg");
            m_doc.WriteAttributeString("xmlns", "xlink", null, "http://www.w3.org/1999/xlink");
            m_doc.WriteAttributeString("width", pgWidth.ToString());
            m_doc.WriteAttributeString("height", pgHeight.ToString());

            // The graphics object writes the page's drawing into the open svg element and is
            // disposed before the svg and section are closed.
            using (C1HtmlGraphics graphics = CreateGraphics(m_doc, page, m_imageFolder, SingleFile, DrawSpecialSymbols))
            {
                page.Draw(graphics, new Point(0, 0), null, null, DrawAttrs.Default);

                // draw PDF data if exists
                if (page.Fragments.Count > 0)
                {
                    // Only the first fragment is checked; when it renders embedded PDF content,
                    // each of its links that has a target is written as a hyperlink over its
                    // rectangle.
                    var pdf = page.Fragments[0].RenderObject as RenderPdf;
                    if (pdf != null)
                    {
                        foreach (var x in ((RenderPdfFragment)page.Fragments[0]).Links)
                        {
                            if (x.Link != null)
                                graphics.WriteHyperlink(x.Link, x.Rectangle);
                        }

                        var pgIndex = page.PageIndex + 1;
                        var lastPgIndex = (Pages != null ? Pages.Count : 1);

                        // Loaded PDF data is released on every 50th page and on the last page of
                        // Pages, e.g. pages 50, 100 and the final one, so it is not held for the
                        // whole export.
                        if(pgIndex % 50 == 0 || pgIndex == lastPgIndex)
                            pdf.UnloadRenderPdf();
                    }
                }

                //End filling contents
                graphics.WriteLinks();

                #region bookmark
                // Bookmarks found on this page are merged into m_bookmarks; a name already present
                // takes the page recorded last.
                foreach (var key in graphics.Bookmarks.Keys)
                {
                    var value = graphics.Bookmarks[key];
                    if (this.m_bookmarks.ContainsKey(key))
                    {
                        this.m_bookmarks[key] = value;
                    }
                    else
                    {
                        this.m_bookmarks.Add(key, value);
                    }
                }
                #endregion
                //Render page end
            }
            // Closes svg, then section.
            m_doc.WriteEndElement();
            m_doc.WriteEndElement();
        }
    }
}
