/*
 * Provides the shared base for page builders and the builder that turns EMF page images into
 * C1Page objects for paginated mode. Builders reach the owning source through Owner and take its
 * page lock before changing the render document. That document is read from the owner on each
 * access, so a replaced document is picked up.
 */
using C1.Document;
using C1.ImportServices.ReportExecution4;
using C1.Ssrs;
using C1.Ssrs.RplReader;
using C1.Ssrs.RplReader.Recs;
using GrapeCity.Documents.Drawing;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Document
{
    partial class C1SSRSDocumentSource
    {
        private abstract class DocumentBuilderBase
        {
            public C1SSRSDocumentSource Owner;

            /// <summary>
            /// Looks up the icon for key, which must be one of the keys filled in by the static
            /// constructor or the indexer throws. Its image is added to the document dictionary
            /// under the icon's name only when the dictionary lacks that name, so repeated calls
            /// reuse one entry.
            /// </summary>
            protected IconInfo GetIconInfo<TKey>(TKey key, Dictionary<TKey, IconInfo> icons)
            {
                IconInfo info = icons[key];
                lock (LockObject)
                {
                    if (RenderDocument.Dictionary[info.Name] == null)
                        RenderDocument.Dictionary.Add(new DictionaryImage(info.Name, info.Image));
                }
                return info;
            }

            /// <summary>
            /// Every builder locks the owner's page lock, so document changes made here are
            /// serialized with the source's own page-list updates.
            /// </summary>
            protected object LockObject => Owner._syncPages;

            protected C1Document RenderDocument => Owner._document;
        }

        private class PageBuilder : DocumentBuilderBase
        {
            /// <summary>
            /// Returns null once the owner is disposed. Page size and margins come from the layout
            /// in millimetres and are converted to document units. Every page reuses the document's
            /// first section, creating it on first use, and gets its own fragment holding one
            /// full-page image decoded from the EMF bytes.
            /// </summary>
            public C1Page CreatePage(byte[] emfBytes, PageLayout layout)
            {
                if (Owner.IsDisposed)
                    return null;

                var page = new C1Page(Owner.Document);
                page.FullWidth = Unit.Convert(layout.PageWidth, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits);
                page.FullHeight = Unit.Convert(layout.PageHeight, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits);
                page.Margins = new Interop.Thickness(
                    Unit.Convert(layout.MarginLeft, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                    Unit.Convert(layout.MarginTop, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                    Unit.Convert(layout.MarginRight, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits),
                    Unit.Convert(layout.MarginBottom, UnitTypeEnum.Mm, RenderDocument.MeasurementUnits));

                RenderSection section;
                lock (LockObject)
                {
                    if (RenderDocument.Body.Sections.Count > 0)
                    {
                        section = RenderDocument.Body.Sections[0];
                    }
                    else
                    {
                        section = new RenderSection();
                        RenderDocument.Body.Sections.Add(section);
                    }
                }
                var sectionFragment = new RenderSectionFragment(section);
                sectionFragment.Bounds = new Interop.Rect(0, 0, page.FullWidth, page.FullHeight);
                page.Fragments.Add(sectionFragment);

                RenderImage image = new RenderImage();
                image.Position = new C1Position(Unit.Zero, Unit.Zero, new Unit(layout.PageWidth, UnitTypeEnum.Mm), new Unit(layout.PageHeight, UnitTypeEnum.Mm));
                image.Image = Owner.IImageFromObject(emfBytes);
                // The image is added under the page lock because the section is shared by every
                // page this builder creates.
                lock (LockObject)
                {
                    section.ChildObjects.Add(image);
                }

                var imageFragment = new RenderImageFragment(image);
                imageFragment.Bounds = new Interop.Rect(0, 0, page.FullWidth, page.FullHeight);
                sectionFragment.ChildFragments.Add(imageFragment);

                return page;
            }
        }
    }
}
