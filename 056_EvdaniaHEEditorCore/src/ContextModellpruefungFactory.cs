/*
 * Creates the context-menu handlers for the model-check result grids, one method per kind of
 * check. The constructor stores the business system and the network-view owner. Every Create
 * method passes both, together with the grid and menu it is given, to a new handler, so all
 * handlers from one factory share the same system and view.
 */
using C1.Win.TrueDBGrid;
using Evdania.Gui.Forms;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ContextModellpruefungFactory
    {
        /// <summary>
        /// Both fields are set once in the constructor and handed unchanged to every handler. Being
        /// protected, they can also be read by a derived factory.
        /// </summary>
        protected Business.Framework.EvdaniaSystem system;
        protected INetzansichtOwner netzansicht;

        /// <summary>
        /// Konstruktor mit Netzansicht.
        /// Ben√∂tigt f√ºr die Darstellung im Netzeditor auf der Karte.
        /// </summary>
        public ContextModellpruefungFactory(Business.Framework.EvdaniaSystem system, INetzansichtOwner owner)
        {
            this.system = system;
            this.netzansicht = owner;
        }

        /// <summary>
        /// Each call builds a new handler object and nothing is cached, so two calls for the same
        /// grid give two separate handlers.
        /// </summary>
        public ContextHandlerModellpruefung CreateAbsturzAufsprung(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new AbsturzContextModellpruefung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung CreateHochTief(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new HochTiefContextModellpreufung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung CreateEinzelschacht(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new EinzelschachtContextModellpruefung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung CreateExtranZeitschritt(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new ExtranZeitschrittContextModellpruefung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung CreateRegeln(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new RegelnContextModellpruefung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung CreateHaltungslaenge(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new HaltungslaengeContextModellpruefung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung Create0Koordinaten(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new NullKoordinatenContextModellpruefung(system, grid, mnu, netzansicht);
        }

        public ContextHandlerModellpruefung CreateSammelGruppeEindeutig(C1TrueDBGrid grid, ContextMenuStrip mnu)
        {
            return new SammelGruppeEindeutigContextModellpruefung(system, grid, mnu, netzansicht);
        }

        /// <summary>
        /// This handler is the only one that takes a EvdaniaGrid instead of a C1TrueDBGrid.
        /// </summary>
        public ContextHandlerModellpruefung CreateDoppelteSchaechte(EvdaniaGrid grid, ContextMenuStrip mnu)
        {
            // The grid type differs from the other handlers, but the system and view owner are
            // passed the same way.
            return new DoppelteSchaechteContextModellpruefung(system, grid, mnu, netzansicht);
        }
    }
}
