/*
 * Builds the right-click menu for a table row of a network element. GetContextMenu loads the info
 * definitions for the current object type and keeps those that fit the element type number. It
 * then adds one entry per kept definition, then the common entries, and for defined object types a
 * zoom entry. Info entries carry the tag 1000 plus their position in m_InfoNodes, and ShowItem
 * maps such tags back to that position to open the info dialog for the element in m_Name.
 * GetContextMenu reads ElementName and ElementtypNummer, so set them before calling it.
 */
using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Report;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Klasse erweitert den ContextMenuStripHandler um ein DS View-spezifisches Kontextmenu
    /// für die Tabellenansicht
    /// </summary>
    internal class TableMenuHandler : ContextMenuStripHandler
    {
        /// <summary>
        /// Holds the info definitions behind the current menu, in the order of their menu entries;
        /// it is replaced on every GetContextMenu call and is null when the object type has no info
        /// list.
        /// </summary>
        List<MenuInfoNode> m_InfoNodes;

        public string ElementName { get { return m_Name; } set { m_Name = value; } }
        public Viewer.TypTabelleObjekttyp? Objekttyp { get; set; } = null;

        /// <summary>
        /// Referenz auf den DS-View
        /// </summary>
        public IEvdaniaSucheInNetzansicht NetzansichtOwner { get; set; } = null;

        /// <summary>
        /// Der Inhalt des "Combo-box"-Elementtyp-Felds
        /// </summary>
        public int ElementtypNummer { get { return m_ElementtypNummer; } set { m_ElementtypNummer = value; } }
        /// <summary>
        /// Erzeugt eine Instanz der Klasse TableMenuHandler
        /// </summary>
        /// <param name="db">Datenbank zu der die Tabelle gehört</param>
        public TableMenuHandler(DatenbankManager db)
        {
            m_Datenbank = db;
            Objekttyp = null;
        }

        internal void ShowInfofenster()
        {
            ShowInfofenster( 0 );
        }

        /// <summary>
        /// Opens the info dialog for the element named in m_Name, using the definition at idx;
        /// nothing happens if no menu has been built yet or if idx is out of range.
        /// </summary>
        internal void ShowInfofenster(int idx)
        {
            if( m_InfoNodes == null)
                return;

            if( m_InfoNodes.Count > idx )
                ViewerManager.Manager.AktuelleDatenbank.ShowInfoDialog( m_Name, m_InfoNodes[idx].Node );
        }

        protected override void ShowItem( ToolStripMenuItem item, int tag )
        {
            // Tags from 1000 up belong to info entries, so tag 1002, for example, opens the third
            // definition; lower tags go to the base class.
            if( tag >= 1000 )
            {
                ShowInfofenster( tag - 1000 );
                return;
            }

            base.ShowItem( item, tag );
        }

        /// <summary>
        /// Erzeugt das Kontextmenu. Der Aufrufer übergibt den ElementName und den ElementtypNummer an den
        /// TableMenuHandler und erhält in Rückgabewert das strippedown. Der TableMenuHandler arbeitet für diese ausgewählte Tabellenzeile.
        /// </summary>
        public ContextMenuStrip GetContextMenu()
        {
            m_InfoNodes = null;

            List<MenuInfoNode> infos = null;

            switch( Objekttyp )
            {
                case Viewer.TypTabelleObjekttyp.Knoten: infos = m_Datenbank.GetListeAllerKnotenInfos(); break;
                case Viewer.TypTabelleObjekttyp.Kante: infos = m_Datenbank.GetListeAllerKantenInfos(); break;
                case Viewer.TypTabelleObjekttyp.Aussengebiet: infos = m_Datenbank.GetListeAllerAGebietInfos(); break;
                case Viewer.TypTabelleObjekttyp.Regenschreiber: infos = m_Datenbank.GetListeAllerRegenschreiberInfos(); break;
                case Viewer.TypTabelleObjekttyp.Einzeleinleiter: infos = m_Datenbank.GetListeAllerEELInfos(); break;
                case Viewer.TypTabelleObjekttyp.Strassenablauf: infos = m_Datenbank.GetListeAllerStrassenablaufInfos(); break;
                case Viewer.TypTabelleObjekttyp.Bauwerk: infos = m_Datenbank.GetListeAllerBwInfos(); break;
                case Viewer.TypTabelleObjekttyp.Einzelflaeche: infos = m_Datenbank.GetListeAllerEinzelflaechenInfos(); break;
                case Viewer.TypTabelleObjekttyp.Einzugsflaeche: infos = m_Datenbank.GetListeAllerEinzugsflaechenInfos(); break;
                case Viewer.TypTabelleObjekttyp.Flurstueck: infos = m_Datenbank.GetListeAllerFlurstueckInfos(); break;
                case Viewer.TypTabelleObjekttyp.Regenwasserbehandlung: infos = m_Datenbank.GetListeAllerRwbInfos(); break;
            }

            // Entries with element type number -1 apply to every element type; the others apply
            // only when they equal the current ElementtypNummer.
            if( infos != null )
                m_InfoNodes = infos.FindAll( ent => ent.ElementtypNummer == -1 || ent.ElementtypNummer == m_ElementtypNummer ); //Immer alle Nodes, die für einen Elementtyp zutreffend sind

            cm = new ContextMenuStrip();

            int counter = 0;

            // Alle Info-Knoten ins Kontextmenü übernehmen
            addInfoMenuItems();

            addCommonMenuItems( counter );

            // The zoom entry is left out for a missing or undefined object type and while
            // IsHeViewerSrvStarted is true; the menu then ends with the common entries.
            if( !Objekttyp.HasValue || Objekttyp == Viewer.TypTabelleObjekttyp.Undefiniert || ViewerManager.Manager.IsHeViewerSrvStarted )
                return cm; // Nur wenn Objekttyp definiert (in HE-Rohrnetz Ansicht) soll der Zoom-Eintrag geschrieben werden

            ToolStripMenuItem item1 = new ToolStripMenuItem( "-" ); // Trennstrich.
            item1.Tag = EMenuItemTagFlag.SeparatorMenuItem;
            cm.Items.Add( item1 );

            ToolStripMenuItem item = new ToolStripMenuItem( Properties.Resources.Zoom ); //Zoomen
            item.Tag = EMenuItemTagFlag.ZoomToInNetzansicht;
            item.Click += item_Click;
            cm.Items.Add( item );

            return cm;
        }

        /// <summary>
        /// Bestimmten Info-Einträge ins Kontextmenu laden
        /// </summary>
        protected void addInfoMenuItems()
        {
            if( cm == null )
                return;

            if( m_InfoNodes != null )
            {
                int count = 0;

                // The label comes from the DisplayName attribute of Info, or of Node when Info
                // lacks it. count must advance in the same order as m_InfoNodes so that each tag
                // indexes the right definition.
                foreach( MenuInfoNode info_node in m_InfoNodes )
                {
                    XmlNode info_display = info_node.Info;
                    if( info_display.SelectSingleNode( "@DisplayName" ) == null )
                        info_display = info_node.Node;
                    ToolStripMenuItem my_item = new ToolStripMenuItem( info_display.SelectSingleNode( "@DisplayName" ).Value );
                    my_item.Tag = 1000 + count++;
                    my_item.Click += new EventHandler( contextMenuItem_Click );
                    cm.Items.Add( my_item );
                }
            }
        }

        private void item_Click( object sender, EventArgs e )
        {
            // Without an element name there is nothing to zoom to, so the click is ignored.
            if( m_Name != null )
                ZoomToName.Zoom( NetzansichtOwner, Objekttyp, m_Name );
        }
    }
}
