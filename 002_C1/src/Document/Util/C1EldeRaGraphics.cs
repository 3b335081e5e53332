/*
 * Turns bookmarks and hyperlinks drawn through this graphics into PDF link annotations on the
 * current PdfPage. WriteBookmark records each named target and resolves any queued links that
 * point to it. WriteHyperlink links at once to a known bookmark, queues a link whose bookmark is
 * not written yet, or adds a URI action for an "open" command on a file.
 */
using GrapeCity.Documents.Pdf;
using GrapeCity.Documents.Pdf.Actions;
using GrapeCity.Documents.Pdf.Annotations;
using C1.Interop;
using System;
using System.Collections.Generic;

namespace C1.Document.Util
{
    // GrapeCity implementation of C1Graphics (subclass of C1ExportGraphics)
    public class C1EldeRaGraphics : C1ExportGraphics
    {
        /// <summary>
        /// Page that receives new link annotations and is recorded with new bookmarks; it must be
        /// set to the page being written before either call.
        /// </summary>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Pdf.Page PdfPage { get; set; }

        /// <summary>
        /// Named targets by bookmark name, each with the page current at the time and its scaled
        /// bounds; a repeated name overwrites the earlier entry, so links resolved later go to the
        /// last one.
        /// </summary>
        internal Dictionary<string, (GrapeCity.Documents.Pdf.Page page, Rect rect)> Bookmarks =
            new Dictionary<string, (GrapeCity.Documents.Pdf.Page, Rect)>();

        /// <summary>
        /// Links written before their bookmark: name, page and raw bounds, which are scaled only
        /// when the link is resolved.
        /// </summary>
        List<(string, GrapeCity.Documents.Pdf.Page, Rect)> m_listLinks =
            new List<(string, GrapeCity.Documents.Pdf.Page, Rect)>();

        [CLSCompliant(false)]
        public C1EldeRaGraphics(GrapeCity.Documents.Drawing.GcGraphics g) : base(g)
        {
        }

        public override void WriteBookmark(string bookmark, Rect bounds)
        {
            Bookmarks[bookmark] = (PdfPage, (Rect)ScaleRectangle(bounds));
            if (m_listLinks.Count > 0)
            {
                // The index advances only when no entry was removed, since RemoveAt shifts the
                // next entry into slot i.
                for (int i = 0; i < m_listLinks.Count; )
                {
                    string key = m_listLinks[i].Item1;
                    if (Bookmarks.TryGetValue(key, out var val))
                    {
                        // The annotation goes on the page where the link was drawn, and its
                        // destination is the bookmark's page at the top of the bookmark's scaled
                        // rectangle.
                        m_listLinks[i].Item2.Annotations.Add(
                            new LinkAnnotation(
                                ScaleRectangle(m_listLinks[i].Item3), 
                                new DestinationXYZ(val.page, (float)val.rect.Y)
                            )
                        );
                        m_listLinks.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        public override void WriteHyperlink(C1Hyperlink hyperlink, Rect bounds)
        {
            if (hyperlink.LinkTarget is C1LinkTarget linkTarget)
            {
                var bookmark = linkTarget.Bookmark;
                if (bookmark != null)
                {
                    if (Bookmarks.TryGetValue(bookmark, out var val))
                    {
                        PdfPage.Annotations.Add(new LinkAnnotation
                        (
                            ScaleRectangle(bounds), 
                            new DestinationXYZ(val.page, (float)val.rect.Y)
                        ));
                    }
                    else
                    {
                        m_listLinks.Add((bookmark, PdfPage, bounds));
                    }
                }
            }
            else if(hyperlink.LinkTarget is C1LinkTargetFile linkTargetFile)
            {
                var fileName = linkTargetFile.FileName;
                // Only a file with no directory whose command contains "open", in any letter case,
                // gets a link, and the file name is used as the URI.
                if (linkTargetFile.Directory == null && linkTargetFile.Command.ToLower().Contains("open"))
                {
                    PdfPage.Annotations.Add(new LinkAnnotation
                            (
                                ScaleRectangle(bounds),
                                new ActionURI(fileName)
                            )); ;
                }
            }
        }
    }
}
