/*
 * Connects the shared coloring-result logic to this viewer. Removing one coloring is dispatched by
 * its sub-category. Removing all colorings clears both the network colors and the view. Applying
 * colors forwards the five element-to-layer maps to NetzEinfaerben with reset off.
 */
using Evdania.Basestructures;
using Evdania.Extran.Database.Coloring;
using System.Collections.Generic;

namespace Evdania.Viewer.Core.Coloring
{
    internal class EinfaerbungenSetzen : Evdania.Coloring.EinfaerbungenSetzenErgebnis
    {
        private DatenbankManager _dbManager;

        public EinfaerbungenSetzen(DatenbankManager dbManager) : base(dbManager.DB)
        {
            _dbManager = dbManager;
        }

        /// <summary>
        /// A null coloring is ignored. Group colorings are handled by ResetGruppe and skip the
        /// per-category reset below.
        /// </summary>
        public override void Aufheben(IEinfaerbung einfaerbung)
        {
            if (einfaerbung == null)
            {
                return;
            }

            if (einfaerbung.SubKategorie == ESubKategorie.Gruppe)
            {
                ResetGruppe(einfaerbung);
                return;
            }

            // The network state and the view manager are both reset for the same sub-category, so
            // both must be called together.
            NetzEinfaerben.Reset(_dbManager, einfaerbung.SubKategorie);
            ViewerManager.Manager.ViewManager.ResetColor(einfaerbung.SubKategorie);
        }

        public override void Aufheben()
        {
            NetzEinfaerben.Reset(_dbManager);
            ViewerManager.Manager.ViewManager.ResetColor();
        }

        /// <summary>
        /// Runs against the database manager this object was built with. NetzEinfaerben aborts with
        /// a message if that database is not the active one.
        /// </summary>
        protected override void EinfaerbenAusfuehren(Dictionary<string, NamedColoredLayer> zuordnungKnoten, Dictionary<string, NamedColoredLayer> zuordnungKanten,
            Dictionary<string, NamedColoredLayer> zuordnungEinzelflaechen, Dictionary<string, NamedColoredLayer> zuordnungEinzugsflaechen, Dictionary<string, NamedColoredLayer> zuordnungStrassenablaeufe)
        {
            NetzEinfaerben.EinfaerbenAusfuehren(_dbManager, zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, zuordnungStrassenablaeufe, false);
        }
    }
}
