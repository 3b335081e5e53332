using System;
using System.Windows.Forms;
using DotSpatial.Controls;
using System.ComponentModel;
using HE_Viewer.MapElements;
using C1.Win.Command;
using Evdania.ProgramManagement;
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Gis;
using Evdania.IO;
using Evdania.Viewer.KosimViewer;

namespace Evdania.Viewer
{
    public partial class FrmViewerMain : Form, IEvdaniaSucheInNetzansicht, IFrmViewerMain, Evdania.Gui.Controls.IDockPageContainer, HEManagerInterface.IFrmMain
    {
        #region mn Member

        /// <summary>
        /// Enum to define the available display profiles.
        /// </summary>
        private enum TypDarstellungsprofil
        {
            /// <summary>
            /// built-in display profile.
            /// </summary>
            Standard,
            /// <summary>
            /// user-defined display profile.
            /// </summary>
            Benutzerdefiniert,
        }

        /// <summary>
        /// wrapper class to store the display profile name and type.
        /// </summary>
        private class DarstellungsprofilWrapper
        {
            /// <summary>
            /// gets or sets the profile type (built-in / user-defined).
            /// </summary>
            public TypDarstellungsprofil Type { get; set; }
            
            /// <summary>
            /// gets or sets the profile name.
            /// </summary>
            public string Name { get; set; }
        }

        /// <summary>
        /// wrapper class to store the display profile information and the menu item caption.
        /// </summary>
        private class DarstellungsprofilMenueItem
        {
            /// <summary>
            /// wrapper constructor.
            /// </summary>
            public DarstellungsprofilMenueItem(String name, TypDarstellungsprofil typ)
            {
                // Built-in profiles are shown in square brackets so they can be told apart from
                // user-defined ones with the same name. For example, "Standard" is displayed as
                // "[Standard]". Value keeps the bare name.
                Value = new DarstellungsprofilWrapper { Name = name, Type = typ };
                DisplayName = typ == TypDarstellungsprofil.Standard ? "[" + name + "]": name;
            }

            /// <summary>
            /// gets or sets the profile name including square brackets if built-in.
            /// </summary>
            public String DisplayName { get; set; }

            /// <summary>
            /// gets or sets the profile type and name.
            /// </summary>
            public DarstellungsprofilWrapper Value { get; set; }
        }

        /// <summary>
        /// class definition for handling the group filter.
        /// </summary>
        private class Gruppenfilter
        {
            /// <summary>
            /// group name.
            /// </summary>
            public string Gruppe;

            /// <summary>
            /// group filter set inverse (exclude group form selection).
            /// </summary>
            public bool Invers;
        }


        #endregion

        /// <summary>
        /// Each program key maps to the controls that must be hidden when that program is running.
        /// GUIVisible relies on this meaning.
        /// </summary>
        private void DefineGuiVisibility()
        {
            // These items are hidden under ManagerXg and shown under the other programs.
            hideableControls[EvdaniaProgram.ManagerXg] = new HideableControls.ItemsList
            {
                lblGruppe,
                mnu0KoordsIgnore,
                mnuAnimation,
                mnuAnsicht,
                mnuErgebnisvergleich,
                mnuExtrasEinstellungen,
                mnuExtrasTools,
                mnuFensterGanglinien,
                mnuFensterLaengsschnitte,
                mnuFensterTabellen,
                mnuFileArchiv,
                mnuFileExport,
                mnuFileImport,
                mnuMassenauswertg,
                mnuMaximalauswrtg,
                mnuModelvergleich,
                mnuProjFileOpen,
                mnuProjFileSave,
                mnuSQL,
                sepDatei2,
                sepDatei3,
                sepExtras1,
                sepExtras3,
                sepFenster1,
                sepSQL,
                mnuNetzansichtDrucken,
                mnuNetzansichtOnlinekarten,
            };

            // These items are hidden under Viewer and shown under the other programs.
            hideableControls[EvdaniaProgram.Viewer] = new HideableControls.ItemsList
            {
                mnuFileExportv2,
                mnuFileArchivev2,
                mnuProjFileOpenv2,
                mnuProjFileSavev2,
                toolStripSeparator4,
                toolStripSeparator9,
                mnuBerichtev2,
                btnBerichte,
                btnSynchronisiereNetze,
                toolStripSeparator14,
                mnuToolsv2,
                mnuMassenauswertgv2,
                mnuMaximalauswrtgv2,
                mnuErgebnisvergleichv2,
                mnuModellvergleichv2,
                toolStripSeparator15,
                mnuSQLv2,
                toolStripSeparator16,
            };
        }

        /// <summary>
        /// The Explorer returns before anything is touched, so its controls keep their designer
        /// visibility.
        /// </summary>
        private void GUIVisible()
        {
            // no connection necessary => Explorer
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.Explorer) return;

            // empty database list => ViewerFree
            if (m_ViewerManager.DatenbankListe.Count == 0)
            {
                // With no database loaded, only the current program's list is hidden. Other lists
                // keep whatever state they had.
                hideableControls[LizenzManager.ITWHPROGRAMM].Show(false);
                return;
            }

            // abort for features which are only supported for KOSIM
            if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ManagerXg && m_ViewerManager.ActiveResultType != "KOSIM")
            {
                // For ManagerXg, features are only offered when the active result type is exactly
                // "KOSIM". Any other type hides this program's list.
                hideableControls[LizenzManager.ITWHPROGRAMM].Show(false);
                return;
            }

            // normal
            hideableControls.Show();
            // The order matters. All lists are shown first, then the current program's own list is
            // hidden. Reversing the two calls would make the current program's items visible
            // again.
            hideableControls[LizenzManager.ITWHPROGRAMM].Show(false);
        }

        /// <summary>
        /// This is an explicit interface implementation. It forwards to Form.Activate so callers
        /// holding only IFrmViewerMain can bring the form to the front.
        /// </summary>
        void IFrmViewerMain.Activate()
        {
            Activate();
        }

        private class ContextMenuProvider : IContextMenuProvider<MapElement>
        {
            public ContextMenuStrip GetContextMenu(MapElement element)
            {
                // Each request builds a new context menu for the given map element.
                return MapMenuHandler.CreateContextMenu(element);
            }
        }

    }
}
