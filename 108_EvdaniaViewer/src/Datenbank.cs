/*
 * Wraps one opened database file as a viewer session. It opens the file, reads a per-program XML
 * view definition, builds the tree of tables and views, fills the menus with add-on entries, and
 * draws the network diagram. Open first calls Close, then creates a ViewModus for each program
 * recorded in the file and loads its configuration through ReadConfig. It then adds the tree root,
 * runs an update add-on, creates indexes and views, and applies the license checks. The current
 * mode drives almost everything afterwards. SetProdukt switches it and rebuilds the menus and
 * table tree, and ShowNetzansicht fills a GoDocument from the queries in its configuration. Close
 * tears all of this down again, and Dispose calls it.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Drawing;
using System.Reflection;
using System.Linq;

using C1.Zip;

using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Properties;
using Evdania.Viewer.Report;

using Northwoods.Go;
using System.Collections;


namespace Evdania.Viewer
{
    public class Datenbank
        : IDisposable
        , INetzelementAuswahlNachFarbe
    {
        /// <summary>
        /// Docked pages belonging to this database. CloseAllWindows walks a copy of this list, so a
        /// page's Close may change the list without breaking the enumeration.
        /// </summary>
        internal List<UcDockPage> fensterListe = new List<UcDockPage>( );

        /// <summary>
        /// Diagram document that ShowNetzansicht fills and hands to the view. Close clears it and
        /// sets it to null, and ShowNetzansicht returns false while it is null.
        /// </summary>
        private GoDocument darstellung = new GoDocument();
        /// <summary>
        /// Open creates a new instance, and Close closes it and resets the field to null. Most
        /// queries in this class go through it.
        /// </summary>
        private DirectDatabase datenbank = null;
        /// <summary>
        /// Program name whose mode Open prefers as current. If no program matches, the first mode
        /// that received a configuration in ReadConfig stays current.
        /// </summary>
        private string favordViewModus = "EXTRAN";
        private string lblDateityp = "";            // Programmname und -version
        private string lblDateidatum = "";          // Änderungsdatum der Datenbankdatei
        /// <summary>
        /// File name including its extension, as taken from FileInfo.Name in Open. It is passed to
        /// table and graph views.
        /// </summary>
        private string basename = "";
        /// <summary>
        /// Full path given to Open. DoArchive derives the archive directory, the proposed zip name
        /// and the database entry from it.
        /// </summary>
        private string dateiname = "";
        /// <summary>
        /// One ViewModus per program in the file, rebuilt on each Open. When no program could be
        /// read, it holds a single mode configured from the Default definition.
        /// </summary>
        private List< ViewModus > modi;
        /// <summary>
        /// DiagramEel objects of the last full redraw. ShowNetzansicht replaces the list, and
        /// HatEinzeleinleiter tests it.
        /// </summary>
        private List< DiagramEel > listeEel = new List< DiagramEel >( );

        /// <summary>
        /// TableInfo per table or view name. DisplayTables and ShowSqlResult add entries only for
        /// names not yet present. ShowTable reads through the indexer and therefore throws
        /// KeyNotFoundException for names never added.
        /// </summary>
        private Dictionary< string, TableInfo > uebersicht = new Dictionary< string, TableInfo >( );
        /// <summary>
        /// Created once in the constructor and handed out through DictKantenFarbe. Its sibling
        /// below is handed out through DictKnotenFarbe.
        /// </summary>
        private Dictionary< string, Color > m_DictKantenFarbe;
        private Dictionary< string, Color > m_DictKnotenFarbe;

        /// <summary>
        /// When true, SetProdukt skips DisplayTables and leaves the existing table tree as it is.
        /// </summary>
        public bool TablesAlreadyOpen;

        private FrmViewerMain frmMain;
        private TreeNode nodeRoot;
        private FrmSelectGraph graphDialog;
        private FrmSelectGraphsForReport graphsForReport;
        private FrmSQL sqlDialog;
        private Projekteinstellung projEinst;
        private Projekteinstellung projEinstLaengsschnitt;
        private string relPathLaengsschnittdatei;
        private ReportEinstellung reportEinst;
        /// <summary>
        /// Divisor applied to real coordinates so that the diagram extent stays within 32000 units.
        /// ShowNetzansicht computes it on each full redraw.
        /// </summary>
        private float korrekturSkalierung;
        private TreeView treeAuswahl;
        /// <summary>
        /// Becomes true at the start of the first full redraw. While false, ShowNetzansicht forces
        /// a full rebuild whatever the caller passes.
        /// </summary>
        private bool netzGelesen;
        private FrmStatus status;
        /// <summary>
        /// Read from the variable '0Koordinate' in Open. When true, nodes and Einzeleinleiter with
        /// an x or y of zero are hidden, and they do not count toward the bounds.
        /// </summary>
        private bool koordinaten0Ignoriert;
        /// <summary>
        /// Parsed in Open from the Simulationsbeginn query. It keeps the default DateTime value
        /// when the text cannot be parsed.
        /// </summary>
        private DateTime simulationsbeginn;
        /// <summary>
        /// Mode whose configuration governs menus, tables and the diagram. ReadConfig, Open and
        /// SetProdukt set it.
        /// </summary>
        private ViewModus currentMode;
        private bool hatEinfaerben;
        private bool hatNetzansicht;
        /// <summary>
        /// Reference counts of the fill colors of nodes, keyed by color. A full redraw starts them
        /// empty, and the InfoFarbe methods raise and lower them.
        /// </summary>
        private Dictionary< Color, int > listeFarbenKnoten;
        /// <summary>
        /// Same reference counting as the node dictionary above, for the pen colors of links.
        /// </summary>
        private Dictionary< Color, int > listeFarbenKanten;
        /// <summary>
        /// Background images with a loaded Image, recreated on each full redraw.
        /// SetHintergrundbildVisible walks it.
        /// </summary>
        private List< DiagramBild > listeHintergrundbild;
        /// <summary>
        /// Layers are created in the order background images, links, shafts, Einzeleinleiter, each
        /// directly after the previous one. This stacks them in that order above the default layer.
        /// </summary>
        private GoLayer linkLayer;
        private GoLayer schachtLayer;
        private GoLayer layerHintergrundbild;
        private GoLayer layerEinzeleinleiter;
        private bool knotenlabelsVisible;
        private bool kantenlabelsVisible;
        private bool hintergrundbildVisible;
        private bool einzeleinleiterVisible;
        private bool isOpen;
        /// <summary>
        /// Set by SaveView. A full redraw zooms to fit only while no view has been saved. Otherwise
        /// it restores docScale and docPosition.
        /// </summary>
        private bool isViewSaved;
        private float docScale;
        private PointF docPosition;

        /// <summary>
        /// Bounds of the accepted coordinates. They start at the opposite extremes so that the
        /// first coordinate read replaces them. ShowNetzansicht resets them on a forced redraw and
        /// turns untouched extremes into 0.
        /// </summary>
        private double minX = double.MaxValue;
        private double minY = double.MaxValue;
        private double maxX = double.MinValue;
        private double maxY = double.MinValue;

        public List< ViewModus > ViewModi
        {
            get { return modi; }
        }

        public Dictionary< string, Color > DictKantenFarbe
        {
            get { return m_DictKantenFarbe; }
        }

        public Dictionary< string, Color > DictKnotenFarbe
        {
            get { return m_DictKnotenFarbe; }
        }

        /// <summary>
        /// Builds a new list on each access, in the order of modi. Null names are included as they
        /// are.
        /// </summary>
        private List< string > ListProduktnamen
        {
            get
            {
                var list = new List< string >( );

                foreach( ViewModus modus in modi )
                {
                    list.Add( modus.Programmname );
                }

                return list;
            }
        }

        public FrmViewerMain FrmMain
        {
            get
            {
                return frmMain;
            }
        }

        public Projekteinstellung Projekteinstellungen
        {
            get
            {
                return projEinst;
            }
            set
            {
                projEinst = value;
            }
        }

        public Projekteinstellung ProjEinstLaengsschnitt
        {
            get
            {
                return projEinstLaengsschnitt;
            }
            set
            {
                projEinstLaengsschnitt = value;
            }
        }

        public string RelPathLaengsschnittdatei
        {
            get
            {
                return relPathLaengsschnittdatei;
            }
            set
            {
                relPathLaengsschnittdatei = value;
            }
        }

        public ReportEinstellung Reporteinstellungen
        {
            get
            {
                return reportEinst;
            }
            set
            {
                reportEinst = value;
            }
        }

        public GoDocument NetzDarstellung
        {
            get
            {
                return darstellung;
            }
            set
            {
                darstellung = value;
            }
        }

        /// <summary>
        /// A change takes effect only on the next full redraw of the network view, because only the
        /// reading loops consult the flag.
        /// </summary>
        public bool Koordinaten0Ignoriert
        {
            get
            {
                return koordinaten0Ignoriert;
            }
            set
            {
                if ( koordinaten0Ignoriert != value )
                {
                    koordinaten0Ignoriert = value;
                }
            }
        }

        public DateTime Simulationsbeginn
        {
            get
            {
                return simulationsbeginn;
            }
        }

        /// <summary>
        /// Takes the tree view from the main form and creates the two color dictionaries. No
        /// database is opened until Open is called.
        /// </summary>
        public Datenbank( FrmViewerMain main )
        {
            frmMain = main;
            treeAuswahl = frmMain.treeAuswahl;

            m_DictKantenFarbe = new Dictionary< string, Color >( );
            m_DictKnotenFarbe = new Dictionary< string, Color >( );
        }

        public ViewModus CurrentMode
        {
            get
            {
                return currentMode;
            }
        }

        public DirectDatabase DB
        {
            get
            {
                return datenbank;
            }
        }

        public string LblDateityp
        {
            get
            {
                return lblDateityp;
            }
        }

        public string LblDateidatum
        {
            get
            {
                return lblDateidatum;
            }
        }

        /// <summary>
        /// XmlGanglinien is filled by SetProdukt and set to null when the configuration has no
        /// Ganglinie entries. Because of that, this reports false in that case.
        /// </summary>
        public bool HatGanglinien
        {
            get
            {
                return ( currentMode != null && currentMode.XmlGanglinien != null );
            }
        }

        /// <summary>
        /// True only when the current configuration contains a Netzansicht/Laengsschnitt element.
        /// </summary>
        public bool HatLaengsschnitt
        {
            get
            {
                if( currentMode == null || currentMode.Config == null )
                {
                    return false;
                }

                XmlNode docLaengsschnitt = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht/Laengsschnitt" );

                return ( docLaengsschnitt != null );
            }
        }

        /// <summary>
        /// Runs the SQL in the SQL-Abfrage attribute of DBKurzinfo and returns the result as text.
        /// If the node names an Enum, the value is replaced by the DisplayName of the matching
        /// Wertepaar. For example, a result "2" with a Wertepaar Wert="2" DisplayName="X" yields
        /// "X". An unmatched or empty display name falls back to the raw value. A failing query is
        /// logged and yields null.
        /// </summary>
        public string GetDBKurzinfo( )
        {
            if( currentMode == null || currentMode.Config == null )
                return null;

            XmlNode infonode =
                currentMode.Config.SelectSingleNode( "/Viewdefinition/DBKurzinfo" );

            string strNewInfo = null;

            if( infonode != null )
            {
                var strSQL = infonode.Attributes[ "SQL-Abfrage" ].Value;

                try
                {
                    // A null query result makes ToString throw here. That exception is logged by
                    // the catch below, and the method returns null.
                    var res = datenbank.ReadSingleValue( strSQL ).ToString( );

                    if( infonode.Attributes[ "Enum" ] != null )
                    {
                        var xpath =
                            string.Format( "/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar",
                                           infonode.Attributes[ "Enum" ].Value );
                        XmlNodeList enumlist = null;

                        if( currentMode != null && currentMode.Config != null )
                        {
                            enumlist = currentMode.Config.SelectNodes( xpath );
                        }

                        if( enumlist != null )
                        {
                            foreach( XmlNode entry in enumlist )
                            {
                                // The match is an exact string comparison between the Wert
                                // attribute and the query result's text.
                                if( entry.Attributes[ "Wert" ].Value.Equals( res ) )
                                {
                                    strNewInfo = entry.Attributes[ "DisplayName" ].Value;
                                    break;
                                }
                            }
                        }
                    }

                    if( string.IsNullOrEmpty( strNewInfo ) )
                    {
                        strNewInfo = res;
                    }
                }
                catch( Exception exc )
                {
                    Logger.Log.Message( "SQL expression: " + strSQL + "  -  " + exc );
                }
            }

            return strNewInfo;
        }

        public string Basename
        {
            get
            {
                return basename;
            }
        }

        public string Dateiname
        {
            get
            {
                return dateiname;
            }
        }

        public bool HatEinfaerben
        {
            get
            {
                return hatEinfaerben;
            }
        }

        public bool HatNetzansicht
        {
            get
            {
                return hatNetzansicht;
            }
        }

        /// <summary>
        /// Returns a snapshot of the colors currently counted. The dictionary is created by
        /// ShowNetzansicht, so that method must have run before this is read.
        /// </summary>
        public List< Color > ListeFarbenKnoten
        {
            get
            {
                return listeFarbenKnoten.Keys.ToList( );
            }
        }

        public List< Color > ListeFarbenKanten
        {
            get
            {
                return listeFarbenKanten.Keys.ToList( );
            }
        }

        public bool HatHintergrundbilder
        {
            get
            {
                return ( listeHintergrundbild != null && listeHintergrundbild.Count > 0 );
            }
        }

        public bool HatEinzeleinleiter
        {
            get
            {
                return ( listeEel != null && listeEel.Count > 0 );
            }
        }

        public Dictionary< string, TableInfo > Uebersicht
        {
            get
            {
                return uebersicht;
            }
        }

        /// <summary>
        /// The setter reapplies visibility only when the value changes. ShowNetzansicht reapplies
        /// both label flags after each draw, so newly created labels follow the current setting.
        /// </summary>
        public bool KnotenLabelsVisible
        {
            get
            {
                return knotenlabelsVisible;
            }
            set
            {
                if( knotenlabelsVisible != value )
                {
                    knotenlabelsVisible = value;
                    setKnotenLabelVisibility( );
                }
            }
        }

        public bool KantenLabelsVisible
        {
            get
            {
                return kantenlabelsVisible;
            }
            set
            {
                if( kantenlabelsVisible != value )
                {
                    kantenlabelsVisible = value;
                    setKantenLabelVisibility( );
                }
            }
        }

        /// <summary>
        /// Applies knotenlabelsVisible to the label of every GoNode on the shaft layer. It does
        /// nothing before the layer exists.
        /// </summary>
        private void setKnotenLabelVisibility( )
        {
            if( schachtLayer != null )
            {
                foreach( GoObject _object in schachtLayer )
                {
                    if( _object is GoNode && ( _object as GoNode ).Label != null )
                    {
                        ( _object as GoNode ).Label.Visible = knotenlabelsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Applies kantenlabelsVisible to the middle label of every labeled link on the link layer.
        /// </summary>
        private void setKantenLabelVisibility( )
        {
            if( linkLayer != null )
            {
                foreach( GoObject _object in linkLayer )
                {
                    if( _object is GoLabeledLink && ( _object as GoLabeledLink ).MidLabel != null )
                    {
                        ( _object as GoLabeledLink ).MidLabel.Visible = kantenlabelsVisible;
                    }
                }
            }
        }

        public bool GetIsHintergrundbildVisible( )
        {
            return hintergrundbildVisible;
        }

        /// <summary>
        /// Sets the visibility of every background image. It needs listeHintergrundbild, which a
        /// full redraw creates. Unchanged values do nothing.
        /// </summary>
        internal void SetHintergrundbildVisible( bool value )
        {
            if( hintergrundbildVisible != value )
            {
                hintergrundbildVisible = value;

                if( hintergrundbildVisible )
                {
                    foreach( DiagramBild bild in listeHintergrundbild )
                    {
                        bild.Visible = true;
                    }
                }
                else
                {
                    foreach( DiagramBild bild in listeHintergrundbild )
                    {
                        bild.Visible = false;
                    }
                }
            }
        }

        public bool GetIsEinzeleinleiterVisible( )
        {
            return einzeleinleiterVisible;
        }

        /// <summary>
        /// Sets the visibility of every DiagramEel on its layer. It hides each label whatever the
        /// value, so the labels stay hidden even when the items are shown.
        /// </summary>
        public void SetEinzeleinleiterVisible( bool visible )
        {
            if( einzeleinleiterVisible != visible )
            {
                einzeleinleiterVisible = visible;

                if( layerEinzeleinleiter != null )
                {
                    foreach( GoObject _object in layerEinzeleinleiter )
                    {
                        if( _object is DiagramEel )
                        {
                            _object.Visible = visible;
                            ( _object as DiagramEel ).Label.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Menu controls are remembered by the setter methods, so SetProdukt can rebuild them after
        /// switching the mode.
        /// </summary>
        ToolStripMenuItem mnuExtras;
        ToolStripMenuItem mnuTools;

        ToolStripComboBox cbProduktAuswahl;

        ToolStripMenuItem mnuArchivInput;
        ToolStripMenuItem mnuArchivOutput;
        ToolStripMenuItem mnuArchivAll;

        ToolStripMenuItem mnuImport;
        ToolStripMenuItem mnuExport;

        ToolStripButton btnReport;

        /// <summary>
        /// Stores the archive, import and export menu items and fills them at once for the current
        /// mode.
        /// </summary>
        public void SetFileSubmenus( ToolStripMenuItem mnuFileImport, ToolStripMenuItem mnuFileExport, ToolStripMenuItem mnuInput, ToolStripMenuItem mnuOutput,
                                     ToolStripMenuItem mnuAll )
        {
            mnuArchivAll = mnuAll;
            mnuArchivInput = mnuInput;
            mnuArchivOutput = mnuOutput;
            mnuImport = mnuFileImport;
            mnuExport = mnuFileExport;

            SetFileSubmenus( );
        }

        /// <summary>
        /// Does nothing until all five menu items are stored. Import and Export are emptied and
        /// rebuilt on each call, and each is enabled only if it received at least one entry. The
        /// archive items are switched on when the mode lists files. "All" follows the other two,
        /// and all three are switched off when there is no current mode.
        /// </summary>
        private void SetFileSubmenus( )
        {
            if( mnuArchivAll == null || mnuArchivInput == null || mnuArchivOutput == null || mnuImport == null || mnuExport == null ) return;

            mnuImport.DropDownItems.Clear( );
            mnuExport.DropDownItems.Clear( );

            if( currentMode != null )
            {
                if( currentMode.ArchivInput.Count > 0 )
                {
                    mnuArchivInput.Enabled = true;
                }

                if( currentMode.ArchivOutput.Count > 0 )
                {
                    mnuArchivOutput.Enabled = true;
                }

                mnuArchivAll.Enabled = mnuArchivInput.Enabled && mnuArchivOutput.Enabled;

                if( currentMode.Config != null )
                {
                    // Menü "Datei/Importieren..." füllen

                    foreach( XmlNode node in currentMode.Config.SelectNodes( "/Viewdefinition/AddOn[@Art=\"Import\"]" ) )
                    {
                        // "InvisibleKlasse" ist optional
                        var visibleClassNode = node.SelectSingleNode( "@InvisibleKlasse" );

                        // An add-on is listed unless its optional InvisibleKlasse names a class
                        // the mode marks as invisible. It must also have an existing assembly. The
                        // click handler later finds the entry again by its DisplayName.
                        if( visibleClassNode == null || string.IsNullOrEmpty( visibleClassNode.Value ) || ! currentMode.IsInVisible( visibleClassNode.Value ) )
                        {
                            if( ExtraFabrik.ExistAssembly( node.SelectSingleNode( "@Assembly" ).Value ) )
                            {
                                var item = new ToolStripMenuItem( node.SelectSingleNode( "@DisplayName" ).Value );

                                item.Click += item_ClickImport;
                                mnuImport.DropDownItems.Add( item );
                            }
                        }
                    }

                    // Menü "Datei/Exportieren..." füllen

                    foreach( XmlNode node in currentMode.Config.SelectNodes( "/Viewdefinition/AddOn[@Art=\"Export\"]" ) )
                    {
                        // "InvisibleKlasse" ist optional
                        var isVisibleClassNode = node.SelectSingleNode( "@InvisibleKlasse" );

                        if( isVisibleClassNode == null || string.IsNullOrEmpty( isVisibleClassNode.Value ) || ! currentMode.IsInVisible( isVisibleClassNode.Value ) )
                        {
                            if( ExtraFabrik.ExistAssembly( node.SelectSingleNode( "@Assembly" ).Value ) )
                            {
                                var item = new ToolStripMenuItem( node.SelectSingleNode( "@DisplayName" ).Value );

                                item.Click += item_ClickExport;
                                mnuExport.DropDownItems.Add( item );
                            }
                        }
                    }
                }
            }
            else
            {
                mnuArchivAll.Enabled = false;
                mnuArchivInput.Enabled = false;
                mnuArchivOutput.Enabled = false;
            }

            mnuImport.Enabled = ( mnuImport.DropDownItems.Count > 0 );
            mnuExport.Enabled = ( mnuExport.DropDownItems.Count > 0 );
        }

        /// <summary>
        /// Erstellt eine Zip-Datei mit den Input- und/oder Outputdateien der Datenbank.
        /// Außer beim reinen Input-Archiv wird auch die Datenbankdatei selbst archiviert.
        /// Der Name der Zip-Datei wird per Dialog abgefragt; vorgeschlagen wird der Name
        /// der Datenbankdatei mit der Endung ".zip" im Verzeichnis der Datenbankdatei.
        /// </summary>
        public void DoArchive( ArchiveEnum was )
        {
            // For All, Union merges both lists and drops names that appear in both.
            IEnumerable< string > zuArchivieren = null;

            switch( was )
            {
                case ArchiveEnum.Input:
                    zuArchivieren = new List< string >( currentMode.ArchivInput );
                    break;

                case ArchiveEnum.Output:
                    zuArchivieren = new List< string >( currentMode.ArchivOutput );
                    break;

                case ArchiveEnum.All:
                    zuArchivieren = new List< string >( currentMode.ArchivInput );
                    zuArchivieren = zuArchivieren.Union( currentMode.ArchivOutput );
                    break;
            }

            try
            {
                var fileInfo = new FileInfo( dateiname );
                var dir = fileInfo.DirectoryName + @"\";
                // Builds the proposed name from the lowered file name. For example, "Netz.IDBF"
                // becomes "netz.idbf.zip" and then "netz.zip" after the replacement. Lowering
                // first makes the extension removal case-insensitive.
                string zipdatei = fileInfo.Name.ToLower( ) + ".zip";

                zipdatei = zipdatei.Replace( ".idbf", string.Empty );

                SaveFileDialog dlg = new SaveFileDialog( );

                dlg.Title = Resources.Archivierung;
                dlg.Filter = "ZIP|*.zip";
                dlg.InitialDirectory = dir;
                dlg.FileName = zipdatei;
                dlg.OverwritePrompt = true;

                if( dlg.ShowDialog( ) != DialogResult.OK )
                {
                    return;
                }

                zipdatei = dlg.FileName;

                C1ZipFile zip = new C1ZipFile( );

                zip.Create( zipdatei );

                // Beschleunigung
                zip.OpenBatch( );

                // Relative file names below are resolved against the database directory, which
                // becomes the working directory. The finally block restores the previous working
                // directory even on failure.
                string saveDir = Environment.CurrentDirectory;

                try
                {
                    Environment.CurrentDirectory = dir;

                    // Both directories come from the EVDANIA$VARIABLEN table. A null result skips
                    // the matching fallback below.
                    string basisdatendir = (string)datenbank.ReadSingleValue( "SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'DatenDir1'" );
                    string projektdatendir = (string)datenbank.ReadSingleValue( "SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'DatenDir2'" );

                    foreach( string s in zuArchivieren )
                    {
                        string fn = s;

                        if( fn.Length == 0 )
                            continue;

                        // Strips the database directory so the name becomes relative. For example,
                        // "C:\p\in\a.dat" with dir "C:\p\" becomes "in\a.dat".
                        fn = fn.Replace( dir, string.Empty );

                        FileInfo fi = new FileInfo( fn );

                        // Lookup order: the relative name, then the bare file name in the database
                        // directory, then DatenDir1, then DatenDir2. A file found in none of these
                        // places is left out of the archive without any message.
                        if( ! fi.Exists )
                        {
                            fn = fi.Name;
                            fi = new FileInfo( fn );
                        }

                        if( ! fi.Exists && basisdatendir != null )
                        {
                            fi = new FileInfo( basisdatendir + @"\" + fn );
                        }

                        if( ! fi.Exists && projektdatendir != null )
                        {
                            fi = new FileInfo( projektdatendir + @"\" + fn );
                        }

                        if( fi.Exists )
                        {
                            // Verzeichnisangaben aus dem Eintragsnamen entfernen
                            var mustDeleteFile = fi.FullName.Replace( @"\", string.Empty );
                            // deleteSize is the number of backslashes in the full path. For
                            // example, "C:\p\in\a.dat" gives 3.
                            var deleteSize = fi.FullName.Length - mustDeleteFile.Length;

                            zip.Entries.Add( fi.FullName, deleteSize );
                        }
                    }

                    // auch die Datenbank archivieren
                    if( was != ArchiveEnum.Input )
                    {
                        // Per the note in Open, the database file is locked while open. It is
                        // closed for the time it takes to add it to the archive and then reopened
                        // on the same path.
                        datenbank.Close( );
                        zip.Entries.Add( dateiname );
                        datenbank.Open( dateiname );
                    }
                }
                finally
                {
                    zip.CloseBatch( );
                    Environment.CurrentDirectory = saveDir;
                }

                MessageBox.Show( string.Format( Resources.ArchivAngelegt, zipdatei ), Resources.Archivierung );
            }
            catch( Exception exc )
            {
                Logger.Log.Message( exc );
                MessageBox.Show( exc.Message );
            }
        }

        /// <summary>
        /// Loads XML either from a manifest resource named Evdania.Viewer.&lt;name&gt; or from the
        /// application directory. Returns null when neither exists.
        /// </summary>
        public static
        XmlDocument OpenXML( string dateiname, bool embedded )
        {
            // Returns null rather than throwing when the resource or file is missing. A malformed
            // document makes Load throw to the caller.
            XmlReader xmlReader = null;

            if( embedded )
            {
                // embedded Ressource
                Assembly a = Assembly.GetExecutingAssembly( );
                // Resources are looked up under the prefix "Evdania.Viewer." in the executing
                // assembly.
                Stream strm = a.GetManifestResourceStream( "Evdania.Viewer." + dateiname );

                if( strm != null )
                {
                    xmlReader = XmlReader.Create( strm );
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // im Basisverzeichnis der Anwendung
                string pfad = string.Format( "{0}{1}", AppDomain.CurrentDomain.BaseDirectory, dateiname );
                if( File.Exists( pfad ) )
                {
                    xmlReader = XmlReader.Create( pfad );
                }
                else
                {
                    return null;
                }
            }

            XmlDocument xmlDoc = new XmlDocument( );
            xmlDoc.Load( xmlReader );

            return xmlDoc;
        }

        /// <summary>
        /// Loads "&lt;progname&gt;.view.config.xml" from the application directory. It then appends
        /// the children of each Include, read from embedded resources, to the Viewdefinition root,
        /// and stores the result as the mode's configuration. After that it runs the Archiv and
        /// InvisibleKlasse queries. Any exception is logged, and the product settings are loaded
        /// afterwards in every case.
        /// </summary>
        public void ReadConfig( ViewModus modus, string progname )
        {
            try
            {
                XmlDocument doc = OpenXML( string.Format( "{0}.view.config.xml", progname ), false );

                if( doc != null )
                {
                    XmlNode docView = doc.SelectSingleNode( "/Viewdefinition" );

                    XmlNodeList docIncludeListe = doc.SelectNodes( "/Viewdefinition/Include" );
                    foreach( XmlNode docInclude in docIncludeListe )
                    {
                        // A missing included resource returns null here, and the next access
                        // throws. The outer catch logs it, and modus.Config stays unset.
                        XmlDocument docInhalt = OpenXML( docInclude.InnerText, true );

                        // Dokument-Fragment aus der XML-Datei einbetten

                        foreach( XmlNode node in docInhalt.DocumentElement.ChildNodes )
                        {
                            XmlNode importedNode = doc.ImportNode( node, true );

                            docView.AppendChild( importedNode );
                        }
                    }

                    modus.Config = doc;

                    // The first mode that receives a configuration becomes current. Open may later
                    // replace it with the favored mode.
                    if( currentMode == null )
                    {
                        currentMode = modus;
                    }

                    XmlNode docInput = doc.SelectSingleNode( "/Viewdefinition/Archiv/Input" );

                    if( docInput != null )
                    {
                        // Each row's first column is taken as a file name for archiving. A row
                        // whose first column is not a string makes GetString throw into the outer
                        // catch.
                        DbDataReader reader = datenbank.ReadSelect( docInput.InnerText );

                        while( reader.Read( ) )
                        {
                            modus.ArchivInput.Add( reader.GetString( 0 ) );
                        }

                        reader.Close( );
                    }

                    XmlNode docOutput = doc.SelectSingleNode( "/Viewdefinition/Archiv/Output" );

                    if( docOutput != null )
                    {
                        DbDataReader reader = datenbank.ReadSelect( docOutput.InnerText );

                        while( reader.Read( ) )
                        {
                            modus.ArchivOutput.Add( reader.GetString( 0 ) );
                        }

                        reader.Close( );
                    }

                    // Each InvisibleKlasse element holds an SQL query. A non-empty single result
                    // is recorded as an invisible class of this mode. Failing or null results are
                    // ignored.
                    foreach( XmlNode visible in doc.SelectNodes( "/Viewdefinition/InvisibleKlasse" ) )
                    {
                        string str = null;

                        try
                        {
                            str = datenbank.ReadSingleValue( visible.InnerText ).ToString( );
                        }
                        catch
                        {
                        }

                        if( ! string.IsNullOrEmpty( str ) )
                        {
                            modus.InvisibleKlassen.Add( str );
                        }
                    }
                }
            }
            catch( Exception exc )
            {
                Logger.Log.Message( exc );
            }

            LadeProdukteinstellung( modus );
        }

        /// <summary>
        /// Loads the settings stored for the program name. An empty name returns and leaves the
        /// mode's settings untouched. If nothing was loaded and the name is not "Default", a
        /// settings object built from the default network view structure is created and saved. A
        /// load error reported through exc is logged, and exceptions are logged and shown.
        /// </summary>
        private void LadeProdukteinstellung( ViewModus modus )
        {
            ProduktabhaengigeEinstellung produktEinstellung = default(ProduktabhaengigeEinstellung);

            try
            {
                Exception exc = null;

                if( string.IsNullOrEmpty( modus.Programmname ) )
                {
                    return;
                }

                ProduktabhaengigeEinstellung.Load( modus.Programmname, ref produktEinstellung, ref exc );

                if( produktEinstellung == null && ! modus.Programmname.Equals( "Default" ) )
                {
                    produktEinstellung = new ProduktabhaengigeEinstellung( modus.Programmname, HelperClass.GetDefaultNetzansichtSettingsStructur( ) );
                    produktEinstellung.Save( );
                }

                if( exc != null )
                {
                    Logger.Log.Message( exc );
                }

                modus.ProduktEinstellung = produktEinstellung;
            }
            catch( Exception exc )
            {
                Logger.Log.Message( exc );
                MessageBox.Show( exc.Message );
            }
        }

        /// <summary>
        /// Versucht eine Datenbankdatei zu öffnen.
        /// </summary>
        public void Open( string db )
        {
            try
            {
                Close( ); // entfernt evtl Datenbankreferenz und schließt sie

                datenbank = new DirectDatabase( );
                sqlDialog = new FrmSQL( this );

                modi = new List< ViewModus >( );

                if( db != null )
                {
                    // The status window appears unless the main form has DontShowHEViewer set. The
                    // finally block closes it again.
                    frmMain.Cursor = Cursors.WaitCursor;

                    status = new FrmStatus( );
                    status.MitFortschrittsanzeige = false;
                    status.Ueberschrift = Resources.StatusUeberschrift;

                    if( ! frmMain.DontShowHEViewer )
                    {
                        status.Show( );
                    }

                    status.Abschnitt = Resources.StatusDatenbankOeffnen;

                    datenbank.AllowNew = false;
                    datenbank.Open( db ); // Datei wird GESPERRT!

                    // Unbedingt den Status setzen bevor es eine Exception gibt! 
                    isOpen = true;

                    dateiname = db;

                    var fileInfo = new FileInfo( db );

                    // Der Dateiname ist gerade Dateiname.idbf und nicht mehr Dateiname.
                    basename = fileInfo.Name;

                    currentMode = null;

                    // mehrere Programme in einer Datenbankdatei unterstützen...
                    List< EvdaniaProgInfo > listInfo = datenbank.GetProgInfos( );

                    // Only the first program entry decides whether the file needs the LZ license.
                    // An empty list makes First throw into the catch, which closes the database.
                    EvdaniaProgInfo istLangzeitProgInfo = listInfo.First( );
                    bool istLangzeit = istLangzeitProgInfo.Programm.StartsWith( "LZ-" );

                    if( istLangzeit && ! LizenzManager.Instance.IsLangzeit )
                    {
                        FrmLangzeitWerbung frmLzwerbung = new FrmLangzeitWerbung( true );
                        frmLzwerbung.ShowDialog( );
                        Close( );
                        lblDateityp = "";
                        db = null;
                    }


                    if( db != null )
                    {
                        string currentProgInfos = "";

                        foreach( EvdaniaProgInfo prog in listInfo )
                        {
                            ViewModus modus = new ViewModus( );

                            modus.Programmname = prog.Programm;
                            modus.Programmversion = prog.Version;

                            modi.Add( modus );

                            // Program names are joined with " / ". For example, programs A and B
                            // give "A / B", which becomes lblDateityp.
                            if( currentProgInfos.Length > 0 )
                            {
                                currentProgInfos += " / ";
                            }

                            // The configuration is read before the favored-name check, so the mode
                            // that becomes current already has its Config.
                            ReadConfig( modus, prog.Programm );

                            if( modus.Programmname == favordViewModus )
                            {
                                currentMode = modus;
                            }

                            currentProgInfos += prog.Programm;

                            // Format version 1 is rejected after its mode has been read.
                            // EvdaniaDatabaseException is shown to the user but not logged.
                            if( prog.DBVersion == 1 )
                            {
                                throw new EvdaniaDatabaseException( Resources.Datenbank6_7 );
                            }
                        }

                        // The root node is added only after all modes are read. Its text lists
                        // every program name and the short info from the current configuration.
                        AddDBNodeToTreeView( );

                        {
                            bool doUpdateVersion = false;

                            if( currentMode != null && currentMode.Config != null )
                            {
                                // Only the first Update add-on is considered, because the loop
                                // ends after it in both branches. A missing plug-in leaves the
                                // database unchanged.
                                XmlNodeList nodeList = currentMode.Config.SelectNodes( "/Viewdefinition/AddOn[@Art=\"Update\"]" );

                                foreach( XmlNode node in nodeList )
                                {
                                    string assembly = node.SelectSingleNode( "@Assembly" ).Value;
                                    string klasse = node.SelectSingleNode( "@Klasse" ).Value;

                                    // Datenbank-Aktualisierung durch das Add-On
                                    var _iUpdatePlugIn = ExtraFabrik.GetInterface< IUpdateDB >( assembly, klasse );

                                    if( _iUpdatePlugIn == null )
                                    {
                                        break;
                                    }

                                    doUpdateVersion = _iUpdatePlugIn.Update( datenbank );

                                    break;
                                }
                            }

                            // wenn aktualisert wurde, müssen die Version aktualisiert werden
                            if( doUpdateVersion )
                            {
                                listInfo = datenbank.GetProgInfos( );

                                foreach( EvdaniaProgInfo info in listInfo )
                                {
                                    ViewModus viewModus = modi.Find( e => e.Programmname.Equals( info.Programm ) );

                                    if( viewModus != null )
                                    {
                                        viewModus.Programmversion = info.Version;
                                    }
                                }
                            }

                            lblDateityp = currentProgInfos;
                            CreateViews( );
                            frmMain.Cursor = Cursors.Default;

                            // In demo mode an expired license closes the file. If the ROHR or
                            // SCHACHT row count exceeds the demo limit, the file is closed too,
                            // after CreateViews has already run.
                            if( LizenzManager.Instance.IsDemo )
                            {
                                int fHAnzahl = datenbank.RowCountTable( "ROHR" );
                                int fSAnzahl = datenbank.RowCountTable( "SCHACHT" );

                                if( LizenzManager.Instance.IsDemoExpired )
                                {
                                    Close( );
                                    lblDateityp = "";
                                    MessageBox.Show( Resources.DemoAbgelaufen );
                                    db = null;
                                }
                                else if( LizenzManager.Instance.IsDemoLimitExceeded( fHAnzahl ) || LizenzManager.Instance.IsDemoLimitExceeded( fSAnzahl ) )
                                {
                                    Close( );

                                    lblDateityp = "";
                                    MessageBox.Show( string.Format( Resources.DemoVersion, 80 ) );
                                    db = null;
                                }
                            }
                        }
                    }
                }

                // When no program could be read, or the file was rejected, a single mode is
                // created from the "Default" configuration.
                if( modi.Count == 0 )
                {
                    ViewModus modus = new ViewModus( );
                    modi.Add( modus );
                    ReadConfig( modus, "Default" );
                }

                // A missing current mode means no configuration was found for any program. The
                // message names the first mode's program.
                if( currentMode == null && modi.Count > 0 )
                {
                    MessageBox.Show( string.Format( Resources.UnbekanntesDateiformat, modi[ 0 ].Programmname ) );
                }

                if( db != null )
                {
                    frmMain.Cursor = Cursors.WaitCursor;
                    status.Abschnitt = Resources.StatusTreeAnlegen;

                    var info = new FileInfo( db );
                    lblDateidatum = string.Format( Resources.Dateidatum, info.LastWriteTime.ToString( ) );

                    // Maintains the recently-used list, most recent first. A new path is inserted
                    // at index 0 and the entry at index MaxMRU is dropped. For example, with
                    // MaxMRU 4 and five entries after insertion, the fifth goes. A known path is
                    // moved to the front instead.
                    if( Settings.Default.MRU == null )
                    {
                        Settings.Default.MRU = new System.Collections.Specialized.StringCollection( );
                    }

                    if( db.Length > 0 )
                    {
                        if( ! Settings.Default.MRU.Contains( db ) )
                        {
                            Settings.Default.MRU.Insert( 0, db );

                            if( Settings.Default.MRU.Count > Settings.Default.MaxMRU )
                            {
                                Settings.Default.MRU.RemoveAt( Settings.Default.MaxMRU );
                            }
                        }
                        else
                        {
                            // Auf Platz eins bringen
                            Settings.Default.MRU.Remove( db );
                            Settings.Default.MRU.Insert( 0, db );
                        }

                        frmMain.SetLastFiles( );
                    }

                    if( currentMode != null )
                    {
                        XmlNode docSimulationsbeginn
                            = currentMode.Config.SelectSingleNode( "/Viewdefinition/Simulationsbeginn/SQL" );

                        if( docSimulationsbeginn != null )
                        {
                            string strBeginn = "";

                            DbDataReader reader = datenbank.ReadSelect( docSimulationsbeginn.InnerText );

                            // When the query returns several rows, the last row's first column
                            // wins.
                            while( reader.Read( ) )
                            {
                                strBeginn = reader.GetString( 0 );
                            }

                            reader.Close( );

                            if( strBeginn != null && strBeginn.Length > 0 )
                            {
                                if( ! DateTime.TryParse( strBeginn, out simulationsbeginn ) )
                                {
                                    simulationsbeginn = new DateTime( );
                                }
                            }
                        }

                        object obj;

                        // A stored value other than the text of a boolean makes bool.Parse throw.
                        // The catch then closes the database and shows the message.
                        obj = datenbank.ReadSingleValue( "SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = '0Koordinate'" );
                        if( obj != null )
                        {
                            koordinaten0Ignoriert = bool.Parse( (string)obj );
                        }
                    }
                }
            }
            catch( Exception exc )
            {
                Close( );
                if( ! ( exc is EvdaniaDatabaseException ) )
                {
                    Logger.Log.Message( exc );
                }

                frmMain.Activate( );
                MessageBox.Show( exc.Message );
            }
            finally
            {
                if( status != null )
                {
                    status.Close( );
                    status = null;
                }

                frmMain.Cursor = Cursors.Default;
            }
        }

        private void AddDBNodeToTreeView( )
        {
            // The ".idbf" removal is case-sensitive. The root text gets the program names and
            // short info in parentheses. For example, "netz.idbf" with programs A and B and info X
            // gives "netz (A, B X)".
            string strText = datenbank.Basename.Replace( ".idbf", "" );

            StringBuilder info = null;
            string dbinfo = GetDBKurzinfo( );

            if( ListProduktnamen.Count > 0 || ! string.IsNullOrEmpty( dbinfo ) )
            {
                info = new StringBuilder( );

                if( ListProduktnamen.Count > 0 )
                {
                    foreach( string progname in ListProduktnamen )
                    {
                        if( info.Length > 0 )
                        {
                            info.Append( ", " );
                        }

                        info.Append( progname );
                    }
                }

                if( ! string.IsNullOrEmpty( dbinfo ) )
                {
                    if( info.Length > 0 )
                    {
                        info.Append( " " );
                    }

                    info.Append( dbinfo );
                }

                if( info.Length > 0 )
                {
                    info.Insert( 0, " (" );
                    info.Append( ")" );
                }
            }

            if( info != null && info.Length > 0 )
            {
                strText += info.ToString( );
            }

            // Der RootNode des Trees wird hinzugefügt
            nodeRoot = treeAuswahl.Nodes.Add( strText );
            // The Tag lets tree handlers find this Datenbank from its root node.
            nodeRoot.Tag = this;
        }

        /// <summary>
        /// Suche die Tabellen und Ansichten der zu öffnenden Datenbank. Zeige sie im TreeViewControl an.
        /// </summary>
        private void DisplayTables( )
        {
            // Ermittelt alle Tabellen, Ansichten und Systemtabellen.
            DataTable schema = datenbank.GetSchema( "Tables" );

            treeAuswahl.BeginUpdate( );

            nodeRoot.Nodes.Clear( ); // falls die Ansicht schon initalisiert wurde

            // The Tag values "Tables" and "Views" are copied to every child node below. This tells
            // handlers whether the node is a table or a view.
            TreeNode tabellenNode = nodeRoot.Nodes.Add( Resources.NodeTables );
            tabellenNode.Tag = "Tables";

            TreeNode viewsNode = nodeRoot.Nodes.Add( Resources.NodeViews );
            viewsNode.Tag = "Views";

            foreach( DataRow row in schema.Rows )
            {
                string anzeigenameInElement = null;
                TreeNode elementNode = null;

                //-------- unterstütze Ansichten
                if( row[ "TABLE_TYPE" ].ToString( ) == "TABLE" )
                {
                    elementNode = tabellenNode;
                }
                else if( row[ "TABLE_TYPE" ].ToString( ) == "VIEW" )
                {
                    elementNode = viewsNode;
                }
                else
                {
                    continue;
                }

                string name = row[ "TABLE_NAME" ].ToString( ); // Tabellenname

                string dislayName = name;

                // Tabellen oder Views, die wegen $ nicht indiziert werden können, brauchen nicht angezeigt werden.
                if( name.Contains( "$" ) )
                {
                    continue;
                }

                // Entries found in the configuration can be hidden by Visible="false", by an
                // AbVersion newer than the program version, or by an invisible class. They can
                // also be grouped under Gruppierung or renamed through DisplayName. Entries
                // missing from the configuration are shown only when InterneDarstellung is set.
                if( currentMode != null && currentMode.Config != null )
                {
                    string xpathELement;

                    if( elementNode == tabellenNode ) // als Tabelle
                    {
                        xpathELement = string.Format( "/Viewdefinition/Tabelle[@Name=\"{0}\"]", name );
                    }
                    else // als Ansicht
                    {
                        xpathELement = string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]", name );
                    }

                    // Tables/Views: Namen
                    XmlNode nameNode = currentMode.Config.SelectSingleNode( string.Format( "{0}/@Name", xpathELement ) );

                    if( nameNode != null )
                    {
                        // The absolute XPath is evaluated from the document root, so it finds the
                        // attribute even though it is queried from the Name attribute node.
                        XmlNode visibleNode = nameNode.SelectSingleNode( string.Format( "{0}/@Visible", xpathELement ) );

                        if( visibleNode != null )
                        {
                            bool isVisible = bool.Parse( visibleNode.Value );

                            if( ! isVisible )
                            {
                                continue;
                            }
                        }

                        XmlNode gruppenNode = nameNode.SelectSingleNode( string.Format( "{0}/@Gruppierung", xpathELement ) );

                        if( gruppenNode != null )
                        {
                            anzeigenameInElement = gruppenNode.Value;
                        }

                        XmlNode anzeigenameNode = nameNode.SelectSingleNode( string.Format( "{0}/@DisplayName", xpathELement ) );

                        if( anzeigenameNode != null )
                        {
                            dislayName = anzeigenameNode.Value; // DisplayName aus der XML-Datei
                        }

                        XmlNode abVersionNode = currentMode.Config.SelectSingleNode( string.Format( "{0}/@AbVersion", xpathELement ) );

                        if( abVersionNode != null )
                        {
                            // AbVersion is compared as a string with CompareTo. For example,
                            // program version "7.2" against AbVersion "7.3" gives a negative
                            // result, which hides the entry.
                            if( currentMode.Programmversion.CompareTo( abVersionNode.Value ) < 0 )
                            {
                                continue;
                            }
                        }

                        var invisNode = nameNode.SelectSingleNode( string.Format( "{0}/@InvisibleKlasse", xpathELement ) );

                        if( invisNode != null && ! string.IsNullOrEmpty( invisNode.Value ) && currentMode.IsInVisible( invisNode.Value ) )
                        {
                            continue;
                        }
                    }
                    else if( ! Settings.Default.InterneDarstellung )    // nicht erfasste Tabellen nur bei interner Darstellung anzeigen
                    {
                        continue;
                    }
                }

                // Views are counted as well, and any table or view with no rows is left out of the
                // tree.
                int anzahl = datenbank.RowCountTable( name ); // Anzahl der Zeilen in der Tabelle

                if(
                    anzahl <= 0 // keine leeren Tabellen ausgeben
                    )
                {
                    continue;
                }

                TreeNode knoten = null;

                //--- Tabellengruppierung: gruppieren, falls ein Name angegeben wurde

                TreeNode grpnode = null;

                if( anzeigenameInElement != null )
                {
                    // Group nodes are found by their Name, so all entries of a group share one
                    // node. Group nodes sit directly under the root, beside Tables and Views.
                    grpnode = nodeRoot.Nodes[ anzeigenameInElement ];

                    if( grpnode == null )
                    {
                        grpnode = nodeRoot.Nodes.Add( anzeigenameInElement );
                        grpnode.Name = anzeigenameInElement;
                        grpnode.Tag = "group";
                    }

                    knoten = grpnode.Nodes.Add( dislayName );
                }
                else
                {
                    knoten = elementNode.Nodes.Add( dislayName );
                }

                knoten.Tag = elementNode.Tag;
                knoten.Name = name;


                TableInfo info = new TableInfo( );
                info.Name = name;
                info.Anzahl = anzahl;
                info.Dialog = null;

                // Repeated calls from SetProdukt keep the first TableInfo for a name, along with
                // any dialog it holds.
                if( ! uebersicht.ContainsKey( name ) )
                {
                    uebersicht.Add( name, info );
                }
            }

            // Category nodes that received no entries are removed.
            if( viewsNode.Nodes.Count == 0 )
            {
                nodeRoot.Nodes.Remove( viewsNode );
            }

            if( tabellenNode.Nodes.Count == 0 )
            {
                nodeRoot.Nodes.Remove( tabellenNode );
            }

            treeAuswahl.EndUpdate( );

            if( ! nodeRoot.IsExpanded && nodeRoot.Level > 0 )
            {
                nodeRoot.ExpandAll( );
            }
        }

        /// <summary>
        /// Benötigte Indexe und Ansichten in der Datenbank anlegen.
        /// </summary>
        private void CreateViews( )
        {
            if( currentMode == null )
            {
                return;
            }

            // Every mode with a configuration gets its indexes and views, not only the current
            // one.
            foreach( ViewModus modus in modi )
            {
                if( modus.Config == null )
                {
                    continue;
                }

                status.MitFortschrittsanzeige = true;
                status.Abschnitt = Resources.StatusIndexAnlegen;

                XmlNodeList docIndex = modus.Config.SelectNodes( "Viewdefinition/Index" );

                if( docIndex != null &&
                    docIndex.Count != 0 )
                {
                    int count = docIndex.Count;
                    int i = 0;

                    foreach( XmlNode index in docIndex )
                    {
                        // Progress is reported before each step. For example, with 4 indexes the
                        // calls pass 0 to 3 out of 4.
                        status.SetFortschritt( i++, count );

                        XmlNode docName = index.SelectSingleNode( "@Name" );
                        // Index, table and column names are upper-cased before they reach the
                        // database.
                        string indexName = docName.Value.ToUpper( );

                        string table = index.SelectSingleNode( "@Tabelle" ).Value.ToUpper( );
                        string columns = index.SelectSingleNode( "@Spalten" ).Value.ToUpper( );

                        XmlNode docPrimary = index.SelectSingleNode( "@IsPrimaryKey" );
                        // Attribute values other than the text of a boolean make bool.Parse throw.
                        // This leaves the loop and ends in Open's catch.
                        bool primary = ( docPrimary != null && bool.Parse( docPrimary.Value ) );

                        XmlNode docReset = index.SelectSingleNode( "@DoIndexReset" );
                        bool reset = ( docReset != null && bool.Parse( docReset.Value ) );

                        // vorhandenen Index vorher löschen
                        if( reset )
                        {
                            try
                            {
                                datenbank.DeleteIndex( indexName, table, columns, primary );
                            }
                            catch( Exception exc )
                            {
                                MessageBox.Show( exc.Message, docName.Value );
                            }
                        }

                        try
                        {
                            datenbank.CreateIndex( indexName, table, columns, primary );
                        }
                        catch( Exception exc )
                        {
                            MessageBox.Show( exc.Message, docName.Value );
                        }
                    }

                    // View creation sits inside the index check, so only a mode with at least one
                    // Index entry creates its views.
                    status.Abschnitt = Resources.StatusViewsAnlegen;

                    docIndex = modus.Config.SelectNodes( "/Viewdefinition/Ansicht" );

                    count = docIndex.Count;
                    i = 0;

                    foreach( XmlNode index in docIndex )
                    {
                        status.SetFortschritt( i++, count );

                        XmlNode docName = index.SelectSingleNode( "@Name" );
                        string strView = index.SelectSingleNode( "SQL" ).InnerText;

                        try
                        {
                            datenbank.CreateView( docName.Value.ToUpper( ), strView );
                            // The row count runs inside the same try, so an error from it is shown
                            // under the view's name as well.
                            datenbank.RowCountTable( docName.Value.ToUpper( ) );
                        }
                        catch( Exception exc )
                        {
                            MessageBox.Show( exc.Message, docName.Value );
                        }
                    }
                }
            }
        }

        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
        }

        /// <summary>
        /// Returns the name, a rule line and a blank line. These are followed by the Beschreibung
        /// text of the matching Tabelle, or failing that the matching Ansicht. Without any
        /// description only the heading is returned, and without a configuration the result is
        /// empty.
        /// </summary>
        public string GetTableDescription( string tabelle )
        {
            if( currentMode == null || currentMode.Config == null )
            {
                return "";
            }

            StringBuilder builder = new StringBuilder( );
            builder.AppendLine( tabelle );            
            builder.AppendLine( "===============" );
            builder.AppendLine( );

            var xpathELement = string.Format( "/Viewdefinition/Tabelle[@Name=\"{0}\"]/Beschreibung", tabelle );
            var description = currentMode.Config.SelectSingleNode( xpathELement );

            if( description == null )
            {
                xpathELement = string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]/Beschreibung", tabelle );
                description = currentMode.Config.SelectSingleNode( xpathELement );

                if( description == null )
                {
                    return builder.ToString( );
                }
            }

            builder.AppendLine( description.InnerText );

            return builder.ToString( );
        }

        /// <summary>
        /// The dialog is created once with the Ganglinien of the mode current at that time and
        /// reused afterwards. A minimized dialog is restored before activation.
        /// </summary>
        public void ShowGanglinien( )
        {
            if( graphDialog == null )
            {
                graphDialog = new FrmSelectGraph( this, currentMode.XmlGanglinien );
            }

            graphDialog.Show( );

            if( graphDialog.WindowState == FormWindowState.Minimized )
            {
                graphDialog.WindowState = FormWindowState.Normal;
            }

            graphDialog.Activate( );
        }

        /// <summary>
        /// Creates a fresh modal dialog on each call and returns how it was closed.
        /// </summary>
        public DialogResult ShowGanglinienForReport( Bericht bericht, XmlDocument docConfigFile )
        {
            graphsForReport = new FrmSelectGraphsForReport( this, bericht, docConfigFile );

            DialogResult dr = graphsForReport.ShowDialog( );

            return dr;
        }

        /// <summary>
        /// The name must already be in uebersicht. The selection gets the current mode, table and
        /// kind. An existing dialog is placed again. If that throws, a new dialog replaces it in
        /// the TableInfo.
        /// </summary>
        public UcShowTable ShowTable( string name, string titel, string was, SelectionTabelleNetz selection )
        {
            TableInfo info = uebersicht[ name ];

            UcShowTable dialog = info.Dialog;

            if( selection != null )
            {
                selection.ViewModus = currentMode;
                selection.Tabelle = name;
                selection.TabelleAnsicht = was;
            }

            if( dialog == null )
            {
                dialog = new UcShowTable( this, name, titel, currentMode, was, basename );
                dialog.Selection = selection;

                info.Dialog = dialog;

                dialog.PlaceOnTabPage( );
            }
            else
            {
                try
                {
                    dialog.PlaceOnTabPage( );
                }
                catch( Exception )
                {
                    dialog = new UcShowTable( this, name, titel, currentMode, was, basename );
                    dialog.Selection = selection;

                    info.Dialog = dialog;

                    dialog.PlaceOnTabPage( );
                }
            }

            return dialog;
        }

        public void ShowSqlDialog( )
        {
            sqlDialog.Show( );
        }

        /// <summary>
        /// The result is tracked under the dialog's TableText. If that name already exists, the new
        /// dialog is shown but not tracked.
        /// </summary>
        public void ShowSqlResult( DbDataReader reader )
        {
            UcShowTable dialog = new UcShowTable( reader, basename );

            TableInfo info = new TableInfo( );
            info.Name = dialog.TableText;
            info.Anzahl = 0;

            info.Dialog = dialog;

            if( ! uebersicht.ContainsKey( info.Name ) )
            {
                uebersicht.Add( info.Name, info );
            }

            dialog.Show( );
        }

        public void CloseAllWindows( )
        {
            List< UcDockPage > fensterListeKopie = new List< UcDockPage >( fensterListe );

            foreach( UcDockPage doc in fensterListeKopie )
            {
                doc.Close( );
            }
        }

        /// <summary>
        /// Runs only while a file is open. It removes the tree root, closes every tracked table
        /// dialog, empties uebersicht, then closes the database, the dialogs and the diagram.
        /// Afterwards darstellung is null until NetzDarstellung is assigned, so ShowNetzansicht
        /// returns false. Calling it again does nothing.
        /// </summary>
        public void Close( )
        {
            if( isOpen )
            {
                if( treeAuswahl.Nodes.Contains( nodeRoot ) )
                {
                    treeAuswahl.Nodes.Remove( nodeRoot );
                }

                foreach( KeyValuePair< string, TableInfo > element in uebersicht )
                {
                    UcShowTable info = element.Value.Dialog;

                    if( info != null )
                    {
                        info.Close( );
                    }
                }

                uebersicht.Clear( );

                datenbank.Close( );
                datenbank = null;

                if( graphDialog != null )
                {
                    graphDialog.Close( );
                    graphDialog = null;
                }

                sqlDialog.Close( );
                sqlDialog = null;

                if( darstellung != null )
                {
                    darstellung.Clear( );
                    darstellung = null;
                }
            }

            isOpen = false;
        }

        /// <summary>
        /// Both arguments must be given. The Extras menu lists visible add-ons whose assembly
        /// exists, and it is enabled only when it has entries. The report button is enabled only
        /// when the configuration contains a Bericht element.
        /// </summary>
        public void SetExtrasMenu( ToolStripMenuItem menu, ToolStripButton btnReports )
        {
            if( menu == null | btnReports == null )
            {
                return;
            }

            mnuExtras = menu;
            btnReport = btnReports;
            btnReports.Enabled = false;

            menu.DropDownItems.Clear( );

            if( currentMode != null &&
                currentMode.Config != null )
            {
                foreach( XmlNode node in currentMode.Config.SelectNodes( "/Viewdefinition/AddOn[@Art=\"Extras\"]" ) )
                {
                    var visibleClassNode = node.SelectSingleNode( "@InvisibleKlasse" );

                    if( visibleClassNode == null || string.IsNullOrEmpty( visibleClassNode.Value ) || ! currentMode.IsInVisible( visibleClassNode.Value ) )
                    {
                        if( ExtraFabrik.ExistAssembly( node.SelectSingleNode( "@Assembly" ).Value ) )
                        {
                            var item = new ToolStripMenuItem( node.SelectSingleNode( "@DisplayName" ).Value );
                            item.Click += item_Click;
                            menu.DropDownItems.Add( item );
                        }
                    }
                }

                btnReports.Enabled = ( currentMode.Config.SelectNodes( "/Viewdefinition/Bericht" ).Count > 0 );
            }

            if( menu.DropDownItems.Count > 0 )
            {
                menu.Enabled = true;
            }
            else
            {
                menu.Enabled = false;
            }
        }

        /// <summary>
        /// Lists the visible Tools add-ons whose assembly exists. Entries whose class contains
        /// ShowMessdatenImportParameter appear only when HE7intern returns true. The menu is
        /// enabled only if it has entries.
        /// </summary>
        public void SetToolsMenu( ToolStripMenuItem menu )
        {
            if( menu == null )
                return;

            mnuTools = menu;

            menu.DropDownItems.Clear( );

            if( currentMode != null && currentMode.Config != null )
            {
                foreach( XmlNode node in currentMode.Config.SelectNodes( "/Viewdefinition/AddOn[@Art=\"Tools\"]" ) )
                {
                    if( node.SelectSingleNode( "@Klasse" ).Value.Contains( "ShowMessdatenImportParameter" ) && ! HelperClassGeneral.HE7intern( ) )
                    {
                        continue;
                    }

                    // "InvisibleKlasse" ist optional
                    var visibleClassNode = node.SelectSingleNode( "@InvisibleKlasse" );

                    if( visibleClassNode == null || string.IsNullOrEmpty( visibleClassNode.Value ) || ! currentMode.IsInVisible( visibleClassNode.Value ) )
                    {
                        if( ExtraFabrik.ExistAssembly( node.SelectSingleNode( "@Assembly" ).Value ) )
                        {
                            var item = new ToolStripMenuItem( node.SelectSingleNode( "@DisplayName" ).Value );
                            item.Click += itemTools_Click;
                            menu.DropDownItems.Add( item );
                        }
                    }
                }
            }

            if( menu.DropDownItems.Count > 0 )
            {
                menu.Enabled = true;
            }
            else
            {
                menu.Enabled = false;
            }
        }

        /// <summary>
        /// Lists every mode with a program name. The box is enabled only when there are at least
        /// two names. The current mode's name is passed to the main form for selection. Without a
        /// current mode, the first item is selected.
        /// </summary>
        public void SetProduktAuswahl( ToolStripComboBox cb )
        {
            cbProduktAuswahl = cb;
            cb.Items.Clear( );

            if( modi != null )
            {
                foreach( ViewModus modus in modi )
                {
                    if( modus.Programmname != null )
                    {
                        cb.Items.Add( modus.Programmname );
                    }
                }

                cb.Enabled = ( cb.Items.Count > 1 );

                if( cb.Items.Count > 0 )
                {
                    if( currentMode != null &&
                        currentMode.Programmname != null &&
                        cb.Items.Contains( currentMode.Programmname ) )
                    {
                        foreach( string prodItem in cb.Items )
                        {
                            if( prodItem.Equals( currentMode.Programmname ) )
                            {
                                frmMain.SetProduktSelected( prodItem );
                                break;
                            }
                        }
                    }
                    else
                    {
                        cb.SelectedIndex = 0;
                    }
                }
            }
            else
            {
                cb.Enabled = false;
            }
        }

        /// <summary>
        /// Switches to the mode with the given program name and rebuilds menus, table tree and
        /// Ganglinien for it. An unknown name changes nothing.
        /// </summary>
        public void SetProdukt( string produkt )
        {
            foreach( ViewModus modus in modi )
            {
                if( modus.Programmname != null && modus.Programmname == produkt )
                {
                    frmMain.Cursor = Cursors.WaitCursor;

                    currentMode = modus;

                    SetExtrasMenu( mnuExtras, btnReport );
                    SetToolsMenu( mnuTools );
                    SetFileSubmenus( );

                    if( ! TablesAlreadyOpen )
                    {
                        DisplayTables( );
                    }

                    if( currentMode.Config != null )
                    {
                        // An empty Ganglinie list is stored as null, so HatGanglinien reports
                        // false.
                        currentMode.XmlGanglinien = currentMode.Config.SelectNodes( "/Viewdefinition/Ganglinie" );

                        if( currentMode.XmlGanglinien.Count == 0 )
                        {
                            currentMode.XmlGanglinien = null;
                        }
                    }

                    frmMain.Cursor = Cursors.Default;
                    break;
                }
            }
        }


        /// <summary>
        /// Uses only the first Import add-on of the current configuration. A non-empty returned
        /// path is opened, and the last root node in the tree, which is the one just added, is
        /// selected.
        /// </summary>
        public void Import( Importdefinition import )
        {
            XmlNodeList nodeList = currentMode.Config.SelectNodes( "/Viewdefinition/AddOn[@Art=\"Import\"]" );

            if( nodeList == null || nodeList.Count <= 0 )
            {
                return;
            }

            XmlNode node = nodeList[ 0 ]; // nur den ersten

            string assembly = node.SelectSingleNode( "@Assembly" ).Value;
            string klasse = node.SelectSingleNode( "@Klasse" ).Value;

            try
            {
                IImport _iPlugIn = ExtraFabrik.GetInterface< IImport >( assembly, klasse );

                string name = _iPlugIn.ImportInNewDB( import );

                if( name.Length > 0 )
                {
                    frmMain.OpenDatabase( name );

                    if( frmMain.treeAuswahl.Nodes.Count == 0 )
                    {
                        return;
                    }

                    frmMain.treeAuswahl.SelectedNode = frmMain.treeAuswahl.Nodes[ frmMain.treeAuswahl.Nodes.Count - 1 ];
                }
            }
            catch( Exception exc )
            {
                Logger.Log.Message( exc );
                MessageBox.Show( exc.Message );
            }
        }


        /// <summary>
        /// The add-on is looked up by the menu text among all AddOn entries, whatever their Art,
        /// and the first match is used.
        /// </summary>
        private void item_ClickImport( object sender, EventArgs e )
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if( item != null )
            {
                XmlNode node = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text ) );

                string assembly = node.SelectSingleNode( "@Assembly" ).Value;
                string klasse = node.SelectSingleNode( "@Klasse" ).Value;

                try
                {
                    IImport _iPlugIn;

                    // Classes containing ImportMessdaten receive the format dialog handler and
                    // every open database. They also get the current database when its program
                    // name contains MESSDATEN.
                    if( klasse.Contains( "ImportMessdaten" ) )
                    {
                        // bei Messdaten: Formatdialog und geöffnete Datenbanken übergeben

                        ShowMessdatenFormatDlgHandler showMessdDlgHandler
                        = new ShowMessdatenFormatDlgHandler( frmMain.ShowMessdatenFormatDialog );

                        DirectDatabase dbVerschnitt = null;

                        if( frmMain.AktuelleDatenbank.CurrentMode.Programmname != null &&
                            frmMain.AktuelleDatenbank.CurrentMode.Programmname.Contains( "MESSDATEN" ) )
                        {
                            dbVerschnitt = frmMain.AktuelleDatenbank.DB;
                        }

                        List< DirectDatabase > listDbs = new List< DirectDatabase >( );

                        foreach( Datenbank aktuelleDatenbank in frmMain.datenbankListe )
                        {
                            listDbs.Add( aktuelleDatenbank.DB );
                        }

                        _iPlugIn
                        =
                        ExtraFabrik.GetInterface< IImport >( assembly, klasse,
                                                             new object[ ] { showMessdDlgHandler, listDbs, dbVerschnitt } );
                    }
                    else
                    {
                        _iPlugIn = ExtraFabrik.GetInterface< IImport >( assembly, klasse );
                    }

                    string name = _iPlugIn.ImportInNewDB( );

                    if( name != null && name.Length > 0 )
                    {
                        // When the import targets the database that is currently active, that
                        // database is closed first so the file can be opened anew.
                        if( name.Equals( frmMain.AktuelleDatenbank.DB.DatabaseName ) )
                        {
                            frmMain.FileClose( frmMain.AktuelleDatenbank );
                        }

                        frmMain.OpenDatabase( name );

                        if( frmMain.treeAuswahl.Nodes.Count == 0 )
                        {
                            return;
                        }

                        frmMain.treeAuswahl.SelectedNode = frmMain.treeAuswahl.Nodes[ frmMain.treeAuswahl.Nodes.Count - 1 ];

                        string menueNameCorrect = item.Text;

                        if( menueNameCorrect.EndsWith( "..." ) )
                        {
                            menueNameCorrect = menueNameCorrect.TrimEnd( '.' );
                        }


                        // If the imported database has rows in MELDUNGEN, that table is shown as
                        // the list of error messages.
                        if( frmMain.aktuelleDatenbank.DB.RowCountTable( "MELDUNGEN" ) > 0 )
                        {
                            frmMain.aktuelleDatenbank.ShowTable( "MELDUNGEN", Resources.Fehlermeldungen, "Tabelle", null );
                        }
                    }
                }
                catch( Exception ee )
                {
                    Logger.Log.Message( ee );

                    MessageBox.Show(
                        Resources.ImportAbgebrochen + "\n\n" + ee.Message, Resources.Fehler, MessageBoxButtons.OK,
                        MessageBoxIcon.Error );
                }
            }
        }

        private void item_ClickExport( object sender, EventArgs e )
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if( item != null )
            {
                XmlNode node = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text ) );

                string assembly = node.SelectSingleNode( "@Assembly" ).Value;
                string klasse = node.SelectSingleNode( "@Klasse" ).Value;

                try
                {
                    IExport _iPlugIn = ExtraFabrik.GetInterface< IExport >( assembly, klasse );

                    // The completion message appears only when SimpleExport returns true. TrimEnd
                    // removes every trailing dot, so "Export..." becomes "Export".
                    bool weiter = _iPlugIn.SimpleExport( datenbank );

                    string menueName = item.Text;

                    if( menueName.EndsWith( "..." ) )
                        menueName = menueName.TrimEnd( '.' );

                    if( weiter )
                    {
                        MessageBox.Show( string.Format( Resources.ExtraFertig, menueName ) );
                    }
                }
                catch( Exception exc )
                {
                    Logger.Log.Message( exc );
                    MessageBox.Show( exc.Message );
                }
            }
        }

        private void item_Click( object sender, EventArgs e )
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if( item != null )
            {
                XmlNode node = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text ) );

                string assembly = node.SelectSingleNode( "@Assembly" ).Value;
                string klasse = node.SelectSingleNode( "@Klasse" ).Value;

                try
                {
                    IExtras _iPlugIn = ExtraFabrik.GetInterface< IExtras >( assembly, klasse );

                    // A non-null table is plotted on its own tab. The axis definitions come from
                    // the XAchse and YAchse children of the add-on entry.
                    System.Data.DataTable graph = _iPlugIn.GetTable( datenbank );

                    if( graph != null )
                    {
                        List< DataTable > listeGang = new List< DataTable >( );
                        listeGang.Add( graph );

                        var plotter = new UcShowGraph( this, listeGang,
                                                       item.Text, graph.TableName, graph.TableName,
                                                       node.SelectSingleNode( "XAchse" ),
                                                       node.SelectSingleNode( "YAchse" ), basename, Program.MainForm.IsGLmitKonstanten,
                                                       null, -1 );

                        plotter.PlaceOnTabPage( );
                    }
                }
                catch( Exception exc )
                {
                    Logger.Log.Message( exc );
                    MessageBox.Show( exc.Message );
                }
            }
        }

        private void itemTools_Click( object sender, EventArgs e )
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if( item != null )
            {
                XmlNode node = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/AddOn[@DisplayName=\"{0}\"]", item.Text ) );

                string assembly = node.SelectSingleNode( "@Assembly" ).Value;
                string klasse = node.SelectSingleNode( "@Klasse" ).Value;

                try
                {
                    // Tries ISimpleExtras first, then IExport. If neither interface is returned, a
                    // message names the class and assembly.
                    ISimpleExtras _iPlugIn = ExtraFabrik.GetInterface< ISimpleExtras >( assembly, klasse );

                    if( _iPlugIn != null )
                    {
                        _iPlugIn.DoWork( );
                    }
                    else
                    {
                        // Ermöglicht auch Export-Interface vom Tools-Menü zu starten
                        IExport _iExportPlugIn = ExtraFabrik.GetInterface< IExport >( assembly, klasse );

                        if( _iExportPlugIn != null )
                            _iExportPlugIn.SimpleExport( datenbank );
                        else
                            MessageBox.Show( string.Format( Resources.ExternNotFound, klasse, assembly ) );
                    }
                }
                catch( Exception exc )
                {
                    Logger.Log.Message( exc );
                    MessageBox.Show( exc.Message );
                }
            }
        }

        /// <summary>
        /// Returns false and draws nothing without a current mode, a document or a configuration.
        /// Without a Netzansicht section, the view instead gets an empty document. A full rebuild
        /// reloads the product settings, reads nodes, Einzeleinleiter, links, background images and
        /// the project settings file, and rescales all coordinates. Otherwise only menu handlers
        /// and tooltips of the existing elements are refreshed. In both cases the view's zoom is
        /// set at the end.
        /// </summary>
        public bool ShowNetzansicht( NetzansichtView ansicht, bool erzwingeNeuzeichnen, bool returnToLastZoomScaleState )
        {
            if( ! netzGelesen )
            {
                erzwingeNeuzeichnen = true;
            }

            if( erzwingeNeuzeichnen )
            {
                listeFarbenKnoten = new Dictionary< Color, int >( );
                listeFarbenKanten = new Dictionary< Color, int >( );

                minX = Double.MaxValue;
                minY = Double.MaxValue;
                maxX = Double.MinValue;
                maxY = Double.MinValue;
            }

            if( currentMode == null || darstellung == null || currentMode.Config == null )
            {
                return false;
            }

            XmlNode docNetz = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );

            if( docNetz == null )
            {
                ansicht.Document = new GoDocument( );
                return false;
            }

            ansicht.Document = darstellung;

            if( erzwingeNeuzeichnen )
            {
                darstellung.Clear( ); // die alten Netzknoten löschen + alle Ebenen in der Darstellung löschen
                LadeProdukteinstellung( currentMode );
            }

            // hatEinfaerben reports whether nodes or links have any Einfaerben definition.
            if( currentMode.Config.SelectNodes( "/Viewdefinition/Netzansicht/Kanten/Einfaerben" ).Count > 0 ||
                currentMode.Config.SelectNodes( "/Viewdefinition/Netzansicht/Knoten/Einfaerben" ).Count > 0 )
            {
                hatEinfaerben = true;
            }
            else
            {
                hatEinfaerben = false;
            }

            if( currentMode.Config.SelectNodes( "/Viewdefinition/Netzansicht" ).Count > 0 )
            {
                XmlNode _docNetzansicht = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );
                if( _docNetzansicht != null )
                {
                    // The network view counts as drawable unless ZeichneNetzansicht is exactly
                    // "false".
                    if( _docNetzansicht.Attributes[ "ZeichneNetzansicht" ] != null && _docNetzansicht.Attributes[ "ZeichneNetzansicht" ].Value == "false" )
                    {
                        hatNetzansicht = false;
                    }
                    else
                    {
                        hatNetzansicht = true;
                    }
                }
            }
            else
            {
                hatNetzansicht = false;
            }

            // die kompletten Ganglinien aus den XMLKonfigurationsdateien für Dialoge mit Ganglinienauswahllisten finden.
            List< XmlNode > xmlGanglinienFuerKnoten = new List< XmlNode >( );
            List< XmlNode > xmlGanglinienFuerKanten = new List< XmlNode >( );

            Dictionary< int, XmlNode > xmlKnotenInfosListe = new Dictionary< int, XmlNode >( );
            Dictionary< int, XmlNode > xmlKantenInfosListe = new Dictionary< int, XmlNode >( );
            Dictionary< int, XmlNode > xmlEELInfosListe = new Dictionary< int, XmlNode >( ); // Schlüssel ist immer -1

            try // dummerweise kann die XML-Datei vom Nutzer nach dem iDBF-Öffnen abgeändert worden sein...
            {
                if( ! netzGelesen || erzwingeNeuzeichnen )
                {
                    string strKnotenname = "";

                    var posKnoten = new Dictionary< string, DiagramNode >( );

                    // The flag is set before reading. If the rebuild fails part-way, later calls
                    // without force therefore do not retry it.
                    netzGelesen = true;

                    // Die eigentliche Netzansicht als Diagramm erzeugen
                    xmlGanglinienFuerKnoten = GetListeAllerKnotenDiagramme( );
                    xmlKnotenInfosListe = GetListeAllerKnotenInfos( );

                    xmlGanglinienFuerKanten = GetListeAllerKantenDiagramme( );
                    xmlKantenInfosListe = GetListeAllerKantenInfos( );

                    xmlEELInfosListe = GetListeAllerEELInfos( );

                    // Kanten und Knoten auf separate Layer legen
                    layerHintergrundbild = darstellung.Layers.CreateNewLayerAfter( darstellung.DefaultLayer );
                    linkLayer = darstellung.Layers.CreateNewLayerAfter( layerHintergrundbild );
                    schachtLayer = darstellung.Layers.CreateNewLayerAfter( linkLayer );
                    layerEinzeleinleiter = darstellung.Layers.CreateNewLayerAfter( schachtLayer );

                    // The label font size comes from the product settings, which
                    // LadeProdukteinstellung has just loaded for the current mode.
                    float textHeight = currentMode.ProduktEinstellung.TextHeight;
                    Font font = new Font( "Arial", textHeight );
                    Font fontLink = new Font( "Arial", textHeight, FontStyle.Italic );

                    #region Netzwerkdarstellung

                    // Die Schächte aus der Datenbank lesen
                    XmlNode _knotenKnoten = docNetz.SelectSingleNode( "Knoten/SQL" );
                    // Expected columns: 0 element type number, 1 name, 2 comparison name, 3 x, 4
                    // y. The comparison name keys posKnoten and is matched by the link query's
                    // endpoints.
                    DbDataReader _reader = datenbank.ReadSelect( _knotenKnoten.InnerText );

                    while( _reader.Read( ) )
                    {
                        int _elementtypnummer = _reader.GetInt32( 0 );
                        strKnotenname = _reader.GetString( 1 ).Trim( );

                        string strKnotenvergleichsname = _reader.GetString( 2 );

                        DiagramNode diaNode = new DiagramNode( _elementtypnummer, strKnotenname, strKnotenvergleichsname, xmlGanglinienFuerKnoten,
                                                               xmlKnotenInfosListe, this );

                        try
                        {
                            double x = 0;
                            double y = 0;

                            if( ! _reader.IsDBNull( 3 ) )
                            {
                                x = _reader.GetDouble( 3 );
                            }

                            if( ! _reader.IsDBNull( 4 ) )
                            {
                                y = _reader.GetDouble( 4 );
                            }

                            diaNode.Location = new PointF( (float)x, (float)y );

                            // Null coordinates become 0. When zero coordinates are ignored, the
                            // thrown exception hides the node and skips the bounds update.
                            // Otherwise zeros count toward the bounds.
                            if( x == 0 || y == 0 )
                            {
                                if( koordinaten0Ignoriert )
                                    throw new ArgumentOutOfRangeException( );
                            }

                            if( x < minX ) minX = x;

                            if( x > maxX ) maxX = x;

                            if( y < minY ) minY = y;

                            if( y > maxY ) maxY = y;
                        }
                        catch( Exception )
                        {
                            diaNode.Visible = false;
                        }

                        GoText __label = new GoText( );

                        if( strKnotenvergleichsname != null )
                        {
                            __label.Text = strKnotenvergleichsname;
                        }
                        else
                        {
                            __label.Text = "";
                        }

                        // Umstellen auf die skalierbare Schriftart
                        __label.Font = font;
                        diaNode.Label = __label;

                        schachtLayer.Add( diaNode );

                        // A duplicate comparison name makes Add throw. The outer catch logs it and
                        // ends the rebuild.
                        posKnoten.Add( strKnotenvergleichsname, diaNode );
                    }

                    _reader.Close( );

                    #region EEL-GRAFIK

                    // Die Einzeleinleiter aus der Datenbank lesen
                    XmlNode _einzeleinleiterKnoten = docNetz.SelectSingleNode( "Einzeleinleiter/SQL" );
                    listeEel = new List< DiagramEel >( );

                    if( _einzeleinleiterKnoten != null )
                    {
                        _reader = datenbank.ReadSelect( _einzeleinleiterKnoten.InnerText );

                        // diffX and diffY are the extents of the nodes read so far. With zero
                        // coordinates ignored, an item lying more than one extent left of or below
                        // the minimum is hidden. For example, minX 1000 and maxX 3000 reject x
                        // below -1000.
                        double diffX = maxX - minX;
                        double diffY = maxY - minY;

                        while( _reader.Read( ) )
                        {
                            strKnotenname = _reader.GetString( 0 ).Trim( );

                            string strEEL_Vergleichsname = _reader.GetString( 1 );

                            // Einzeleinleiter columns: 0 name, 1 comparison name, 2 x, 3 y, 4
                            // element type number.
                            int _elementtypnummer = _reader.GetInt32( 4 );

                            var eel = new DiagramEel( _elementtypnummer, strKnotenname, strEEL_Vergleichsname, null, xmlEELInfosListe, this );

                            try
                            {
                                double x = 0;
                                double y = 0;

                                if( ! _reader.IsDBNull( 2 ) )
                                {
                                    x = _reader.GetDouble( 2 );
                                }

                                if( ! _reader.IsDBNull( 3 ) )
                                {
                                    y = _reader.GetDouble( 3 );
                                }

                                eel.Location = new PointF( (float)x, (float)y );

                                if( koordinaten0Ignoriert )
                                {
                                    if( x == 0 || y == 0 )
                                        throw new ArgumentOutOfRangeException( );

                                    if( x < minX - diffX )
                                        throw new ArgumentOutOfRangeException( );

                                    if( y < minY - diffY )
                                        throw new ArgumentOutOfRangeException( );
                                }

                                if( x < minX ) minX = x;

                                if( x > maxX ) maxX = x;

                                if( y < minY ) minY = y;

                                if( y > maxY ) maxY = y;
                            }
                            catch( Exception )
                            {
                                eel.Visible = false;
                            }

                            GoText tl = new GoText( );

                            tl.Text = strEEL_Vergleichsname ?? "";

                            // Umstellen auf die skalierbare Schriftart
                            tl.Font = font;
                            eel.Label = tl;
                            eel.Label.Visible = false;
                            layerEinzeleinleiter.Add( eel );
                            listeEel.Add( eel );
                        }

                        _reader.Close( );
                    }
                    #endregion

                    // Bounds untouched by any coordinate fall back to 0.
                    if( minX == double.MaxValue ) minX = 0;

                    if( maxX == double.MinValue ) maxX = 0;

                    if( maxY == double.MinValue ) maxY = 0;

                    if( minY == double.MaxValue ) minY = 0;

                    //----------------------------------------------------

                    double diffX1 = Math.Ceiling( ( maxX - minX ) / 32000 );
                    double diffY1 = Math.Ceiling( ( maxY - minY ) / 32000 );

                    korrekturSkalierung = (float)Math.Max( diffX1, diffY1 );

                    if( korrekturSkalierung <= 1 )
                    {
                        korrekturSkalierung = 1;
                    }

                    // alle Knoten verschieben
                    foreach( var element in posKnoten )
                    {
                        // Hidden nodes are placed at (minX, minY) before conversion. This puts
                        // them at the lower-left corner of the converted area.
                        if( ! element.Value.Visible )
                        {
                            element.Value.Location = new PointF( (float)minX, (float)minY );
                        }

                        PointF origKnotenKoordinate = element.Value.Location;
                        PointF newKnotenKoordinate = ConvertRealCoord2FakeCoord( origKnotenKoordinate, minX, maxY, korrekturSkalierung );
                        element.Value.Location = newKnotenKoordinate;
                    }

                    // alle EEL-Knoten verschieben
                    foreach( var eel in listeEel )
                    {
                        if( ! eel.Visible )
                        {
                            eel.Location = new PointF( (float)minX, (float)minY );
                        }

                        PointF origKnotenKoordinate = eel.Location;
                        PointF newKnotenKoordinate = ConvertRealCoord2FakeCoord( origKnotenKoordinate, minX, maxY, korrekturSkalierung );
                        eel.Location = newKnotenKoordinate;
                    }

                    // Einzeleinleiter are shown when any were read. If the flag already has that
                    // value, nothing is changed.
                    SetEinzeleinleiterVisible( listeEel.Count > 0 );

                    // Expected columns: 0 element type number, 1 name, 2 comparison name, 3 and 4
                    // comparison names of the start and end nodes.
                    XmlNode _kantenKnoten = docNetz.SelectSingleNode( "Kanten/SQL" );
                    _reader = datenbank.ReadSelect( _kantenKnoten.InnerText );

                    while( _reader.Read( ) )
                    {
                        int _elementtypnummer = _reader.GetInt32( 0 );
                        string strKantenname = _reader.GetString( 1 ).Trim( );
                        string strKantenvergleichsname = _reader.GetString( 2 );
                        string strFromKnoten = _reader.GetString( 3 );
                        string strToKnoten = _reader.GetString( 4 );

                        DiagramLink diaLink = new DiagramLink( _elementtypnummer, strKantenname, strKantenvergleichsname,
                                                               xmlGanglinienFuerKanten, xmlKantenInfosListe, this );

                        DiagramNode fromKnoten = null;
                        DiagramNode toKnoten = null;

                        // A link is added only when both end nodes exist and differ, so links to
                        // unknown nodes and self-loops are dropped. It is visible only when both
                        // ends are visible.
                        if( posKnoten.TryGetValue( strFromKnoten, out fromKnoten ) && posKnoten.TryGetValue( strToKnoten, out toKnoten ) )
                        {
                            // Verbindungslinien zeichnen
                            diaLink.FromPort = fromKnoten.Port;

                            diaLink.Visible = fromKnoten.Visible;

                            GoText tl = new GoText( );

                            tl.Text = strKantenvergleichsname;

                            tl.Font = fontLink;
                            tl.TextColor = Color.DimGray;

                            diaLink.MidLabel = tl;

                            if( toKnoten != null )
                            {
                                diaLink.ToPort = toKnoten.Port;
                                diaLink.Visible &= toKnoten.Visible;
                            }

                            if( null != fromKnoten && null != toKnoten && fromKnoten != toKnoten )
                            {
                                linkLayer.Add( diaLink );
                            }
                        }
                    }

                    _reader.Close( );

                    listeHintergrundbild = new List< DiagramBild >( );

                    #region Hintergrundbilder

                    // Die Bilder aus der Datenbank lesen
                    XmlNode _hintergrundbildKnoten = docNetz.SelectSingleNode( "Hintergrundbild/SQL" );

                    if( _hintergrundbildKnoten != null )
                    {
                        // Expected columns: 0 base name, 1 image file, 2 path, 3-4 lower-left x/y,
                        // 5-6 upper-right x/y, 7 order. Only images whose Image loaded are kept.
                        // Errors are logged per image.
                        _reader = datenbank.ReadSelect( _hintergrundbildKnoten.InnerText );

                        while( _reader.Read( ) )
                        {
                            string strBasisname = _reader.GetString( 0 );
                            string strDateiImage = _reader.GetString( 1 );
                            string strPfad = _reader.GetString( 2 );
                            double dblLlX = _reader.GetDouble( 3 );
                            double dblLlY = _reader.GetDouble( 4 );
                            double dblUrX = _reader.GetDouble( 5 );
                            double dblUrY = _reader.GetDouble( 6 );
                            int intReihenfolge = _reader.GetInt32( 7 );

                            try
                            {
                                var diaBild = new DiagramBild( strBasisname, strPfad, dblLlX, dblLlY, dblUrX, dblUrY, intReihenfolge, this );

                                if( diaBild.Image != null )
                                {
                                    listeHintergrundbild.Add( diaBild );
                                    layerHintergrundbild.Add( diaBild );
                                }
                            }
                            catch( Exception exc )
                            {
                                Logger.Log.Message( exc );
                            }
                        }

                        // Image positions are converted with the same offset and factor as the
                        // nodes, so they line up with the network.
                        foreach( DiagramBild diaBild in listeHintergrundbild )
                        {
                            PointF origKnotenKoordinate = diaBild.Location;
                            PointF newKnotenKoordinate = ConvertRealCoord2FakeCoord( origKnotenKoordinate, minX, maxY, korrekturSkalierung );
                            diaBild.Location = newKnotenKoordinate;
                        }

                        SetHintergrundbildVisible( listeHintergrundbild.Count > 0 );
                        layerHintergrundbild.AllowSelect = false;
                    }

                    _reader.Close( );

                    #endregion

                    #region ProjektEinstellungsdatei

                    // Die zu ladende Projekt-Einstellungsdatei aus der Datenbank lesen
                    XmlNode projekteinstellungsdatei = docNetz.SelectSingleNode( "ProjektEinstellungsDatei/SQL" );

                    // When the query returns several rows, the last one wins. Its path is made
                    // absolute against the database directory, and the relative path is kept in
                    // relPathLaengsschnittdatei.
                    if( projekteinstellungsdatei != null )
                    {
                        _reader = datenbank.ReadSelect( projekteinstellungsdatei.InnerText );

                        while( _reader.Read( ) )
                        {
                            var strBasisname = _reader.GetString( 0 );
                            var strDateiname = _reader.GetString( 1 );
                            var strPfad = _reader.GetString( 2 );
                            var dateipfad = Evdania.Extran.Database.HelperClass.GetAbsolutenDateipfad(
                                this.DB.DatabaseDirectory, strPfad );

                            this.relPathLaengsschnittdatei = strPfad;

                            Exception exc = null;
                            Projekteinstellung.LoadFromFile( dateipfad, ref this.projEinstLaengsschnitt, ref exc );

                            if( exc != null )
                            {
                                Logger.Log.Message( exc );
                            }
                        }
                    }

                    _reader.Close( );

                    darstellung.Bounds = darstellung.ComputeBounds( );

                    #endregion

                    #endregion
                }
                else
                {
                    // Einfärben bedingt, dass die Infos da sind
                    xmlGanglinienFuerKnoten = GetListeAllerKnotenDiagramme( );
                    xmlKnotenInfosListe = GetListeAllerKnotenInfos( );

                    xmlGanglinienFuerKanten = GetListeAllerKantenDiagramme( );
                    xmlKantenInfosListe = GetListeAllerKantenInfos( );

                    xmlEELInfosListe = GetListeAllerEELInfos( );

                    // Without a rebuild, existing links, nodes and Einzeleinleiter get their menu
                    // handlers and tooltips from the freshly read configuration lists.
                    foreach( GoLayer layer in ansicht.Document.Layers )
                    {
                        if( layer == linkLayer )
                        { // alle Kanten bearbeiten
                            GoLayerEnumerator it = layer.Backwards;

                            foreach( GoObject obj in it )
                            {
                                if( obj is DiagramLink )
                                {
                                    ( obj as DiagramLink ).ResetMenueHandler( xmlGanglinienFuerKanten, xmlKantenInfosListe, this );
                                    ( obj as DiagramLink ).ResetTooptip( );
                                }
                            }
                        }
                        else if( layer == schachtLayer )
                        { // alle Schächte bearbeiten
                            GoLayerEnumerator it = layer.Backwards;

                            foreach( GoObject obj in it )
                            {
                                if( obj is DiagramNode )
                                {
                                    ( obj as DiagramNode ).ResetMenueHandler( xmlGanglinienFuerKnoten, xmlKnotenInfosListe, this );
                                    ( obj as DiagramNode ).ResetTooptip( );
                                }
                            }
                        }
                        else if( layer == layerEinzeleinleiter )
                        {
                            GoLayerEnumerator it = layer.Backwards;

                            foreach( GoObject obj in it )
                            {
                                if( obj is DiagramEel )
                                {
                                    ( obj as DiagramEel ).ResetMenueHandler( null, xmlEELInfosListe, this );
                                }
                            }
                        }
                    }
                }
            }
            catch( Exception exc )
            {
                Logger.Log.Message( exc );
            }

            ansicht.BeginUpdate( );

            // With returnToLastZoomScaleState the view moves to its next remembered zoom state.
            // Otherwise, a forced draw with no saved view zooms to fit. Every other case restores
            // the scale and position stored by SaveView.
            if( returnToLastZoomScaleState )
            {
                ansicht.InitNetzansichtView( false );
                ansicht.SetNextZoomScaleStatus( );
            }
            else
            {
                ansicht.InitNetzansichtView( true );

                if( ! isViewSaved && erzwingeNeuzeichnen )
                    ansicht.ExecuteZoomToFit( );
                else
                {
                    ansicht.DocScale = docScale;
                    ansicht.DocPosition = docPosition;
                }
            }

            ansicht.EndUpdate( );
            ansicht.RememberZoomScaleStatus( true );

            setKnotenLabelVisibility( );
            setKantenLabelVisibility( );

            return true;
        }

        /// <summary>
        /// Shifts x by xMin and mirrors y against yMax, then divides by the factor. For example,
        /// with xMin 1000, yMax 5000 and factor 2, point (3000, 4000) becomes (1000, 500).
        /// </summary>
        static private PointF ConvertRealCoord2FakeCoord( PointF realCoord, double xMin, double yMax, float korrekturSkalierung )
        {
            PointF newCoord = new PointF(
                (float)( realCoord.X - xMin ) / korrekturSkalierung,
                (float)( yMax - realCoord.Y ) / korrekturSkalierung );

            return newCoord;
        }

        /// <summary>
        /// Saves the current view position and zoom setting.
        /// </summary>
        public void SaveView( GoView netzansicht )
        {
            docScale = netzansicht.DocScale;
            docPosition = netzansicht.DocPosition;
            isViewSaved = true;
        }

        /// <summary>
        /// Returns column 2, the comparison name, of every row of the node query in
        /// Netzansicht/Knoten/SQL.
        /// </summary>
        public List< string > getListeAllerKnoten( )
        {
            List< string > listeKnoten = new List< string >( );

            if( currentMode.Config != null )
            {
                XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );
                XmlNode _knotenKnoten = netzanst.SelectSingleNode( "Knoten/SQL" );

                DbDataReader _reader = datenbank.ReadSelect( _knotenKnoten.InnerText );

                while( _reader.Read( ) )
                {
                    listeKnoten.Add( _reader.GetString( 2 ) );
                }
            }

            return listeKnoten;
        }

        /// <summary>
        /// Returns column 2, the comparison name, of every row of the link query in
        /// Netzansicht/Kanten/SQL.
        /// </summary>
        public List< string > getListeAllerKanten( )
        {
            List< string > listeKnoten = new List< string >( );

            if( currentMode.Config != null )
            {
                XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );
                XmlNode _knotenKnoten = netzanst.SelectSingleNode( "Kanten/SQL" );

                DbDataReader _reader = datenbank.ReadSelect( _knotenKnoten.InnerText );

                while( _reader.Read( ) )
                {
                    listeKnoten.Add( _reader.GetString( 2 ) );
                }
            }

            return listeKnoten;
        }

        /// <summary>
        /// Resolves each Knoten/Diagramm InternerName to its Ganglinie definition, keeping the
        /// Diagramm order. Names without a definition are skipped.
        /// </summary>
        public List< XmlNode > GetListeAllerKnotenDiagramme( )
        {
            List< XmlNode > xmlGanglinienFuerKnoten = new List< XmlNode >( );

            XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );

            foreach( XmlNode _diagramm in netzanst.SelectNodes( "Knoten/Diagramm" ) )
            {
                string _internerName = _diagramm.SelectSingleNode( "@InternerName" ).Value;
                XmlNode xmlGanglinie = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", _internerName ) );

                if( xmlGanglinie != null )
                {
                    xmlGanglinienFuerKnoten.Add( xmlGanglinie );
                }
            }

            return xmlGanglinienFuerKnoten;
        }

        /// <summary>
        /// Same resolution as for nodes, applied to the Kanten/Diagramm entries.
        /// </summary>
        public List< XmlNode > GetListeAllerKantenDiagramme( )
        {
            List< XmlNode > xmlGanglinienFuerKanten = new List< XmlNode >( );

            XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );

            foreach( XmlNode _diagramm in netzanst.SelectNodes( "Kanten/Diagramm" ) )
            {
                string _internerName = _diagramm.SelectSingleNode( "@InternerName" ).Value;
                XmlNode xmlGanglinie = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/Ganglinie[@InternerName=\"{0}\"]", _internerName ) );

                if( xmlGanglinie != null )
                {
                    xmlGanglinienFuerKanten.Add( xmlGanglinie );
                }
            }

            return xmlGanglinienFuerKanten;
        }

        /// <summary>
        /// Maps each ElementtypNummer to the Ansicht named by its Kanten/Info entry. A non-numeric
        /// number makes int.Parse throw. A repeated number makes Add throw. Entries without a
        /// matching Ansicht are skipped.
        /// </summary>
        private Dictionary< int, XmlNode > GetListeAllerKantenInfos( )
        {
            Dictionary< int, XmlNode > xmlKnotenInfosListe = new Dictionary< int, XmlNode >( );

            XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );

            string _ansicht;
            int _elemNummer;
            XmlNode _ansichtKnoten;

            foreach( XmlNode _diagramm in netzanst.SelectNodes( "Kanten/Info" ) )
            {
                _ansicht = _diagramm.SelectSingleNode( "@Ansicht" ).Value;

                _elemNummer = int.Parse( _diagramm.SelectSingleNode( "@ElementtypNummer" ).Value );
                _ansichtKnoten = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]", _ansicht ) );

                if( _ansichtKnoten != null )
                {
                    xmlKnotenInfosListe.Add(
                        _elemNummer,
                        _ansichtKnoten );
                }
            }

            return xmlKnotenInfosListe;
        }

        /// <summary>
        /// Same mapping as for links, built from the Knoten/Info entries.
        /// </summary>
        private Dictionary< int, XmlNode > GetListeAllerKnotenInfos( )
        {
            Dictionary< int, XmlNode > xmlKnotenInfosListe = new Dictionary< int, XmlNode >( );

            XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );

            string _ansicht;
            int _elemNummer;
            XmlNode _ansichtKnoten;

            foreach( XmlNode _diagramm in netzanst.SelectNodes( "Knoten/Info" ) )
            {
                _ansicht = _diagramm.SelectSingleNode( "@Ansicht" ).Value;

                _elemNummer = int.Parse( _diagramm.SelectSingleNode( "@ElementtypNummer" ).Value );
                _ansichtKnoten = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]", _ansicht ) );

                if( _ansichtKnoten != null )
                {
                    xmlKnotenInfosListe.Add(
                        _elemNummer,
                        _ansichtKnoten );
                }
            }

            return xmlKnotenInfosListe;
        }

        /// <summary>
        /// Every Einzeleinleiter/Info entry with a matching Ansicht is stored under key -1. A
        /// second such entry makes Add throw for the duplicate key.
        /// </summary>
        private Dictionary< int, XmlNode > GetListeAllerEELInfos( )
        {
            Dictionary< int, XmlNode > xmlKnotenInfosListe = new Dictionary< int, XmlNode >( );

            XmlNode netzanst = currentMode.Config.SelectSingleNode( "/Viewdefinition/Netzansicht" );

            string _ansicht;
            XmlNode _ansichtKnoten;

            foreach( XmlNode _diagramm in netzanst.SelectNodes( "Einzeleinleiter/Info" ) )
            {
                _ansicht = _diagramm.SelectSingleNode( "@Ansicht" ).Value;

                _ansichtKnoten = currentMode.Config.SelectSingleNode( string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]", _ansicht ) );

                if( _ansichtKnoten != null )
                {
                    xmlKnotenInfosListe.Add(
                        -1,
                        _ansichtKnoten );
                }
            }

            return xmlKnotenInfosListe;
        }

        /// <summary>
        /// Raises the count of the link's current pen color. For example, two red links registered
        /// give {red: 2}.
        /// </summary>
        public void InfoFarbeErhalten( DiagramLink kante )
        {
            if( kante == null ) return;

            var color = kante.PenColor;
            int anzahl = 0;

            if( listeFarbenKanten.TryGetValue( color, out anzahl ) )
            {
                listeFarbenKanten[ color ] = ++anzahl;
            }
            else
            {
                listeFarbenKanten.Add( color, 1 );
            }
        }

        /// <summary>
        /// Raises the count of the node's current fill color, read from its shape.
        /// </summary>
        public void InfoFarbeErhalten( DiagramNode knoten )
        {
            if( knoten == null ) return;

            var color = knoten.Shape.BrushColor;
            int anzahl = 0;

            if( listeFarbenKnoten.TryGetValue( color, out anzahl ) )
            {
                listeFarbenKnoten[ color ] = ++anzahl;
            }
            else
            {
                listeFarbenKnoten.Add( color, 1 );
            }
        }

        /// <summary>
        /// Lowers the count of the link's current pen color and drops the color at zero. For
        /// example, {red: 2} becomes {red: 1}, and then red is removed. An uncounted color is
        /// ignored. The count goes by the color at the time of the call, so it must match the color
        /// that was registered.
        /// </summary>
        public void InfoFarbeAufgegeben( DiagramLink kante )
        {
            if( kante == null ) return;

            var color = kante.PenColor;
            int anzahl = 0;

            if( listeFarbenKanten.TryGetValue( color, out anzahl ) )
            {
                listeFarbenKanten[ color ] = --anzahl;

                if( listeFarbenKanten[ color ] <= 0 )
                {
                    listeFarbenKanten.Remove( color );
                }
            }
        }

        /// <summary>
        /// Lowers the count of the node's fill color and removes the color once its count reaches
        /// zero.
        /// </summary>
        public void InfoFarbeAufgegeben( DiagramNode knoten )
        {
            if( knoten == null ) return;

            var color = knoten.Shape.BrushColor;
            int anzahl = 0;

            if( listeFarbenKnoten.TryGetValue( color, out anzahl ) )
            {
                listeFarbenKnoten[ color ] = --anzahl;

                if( listeFarbenKnoten[ color ] <= 0 )
                {
                    listeFarbenKnoten.Remove( color );
                }
            }
        }

        /// <summary>
        /// Clears the view's selection, then adds every selectable object of the requested kind
        /// whose color is in the list. Links are compared by pen color and nodes by fill color. For
        /// a type other than KNOTEN or KANTE no filter applies, and objects that are neither links
        /// nor nodes are compared using the view's background color.
        /// </summary>
        public void SetElementauswahlNachFarbe( ENetzelementtyp typ, List< Color > colors )
        {
            ( frmMain.Netzansicht.Selection as GoCollection ).Clear( );

            if( colors == null || colors.Count == 0 )
                return;

            var standardFarbe = frmMain.Netzansicht.BackColor;

            foreach( Color coloritem in colors )
            {
                GoLayerCollectionObjectEnumerator it = frmMain.Netzansicht.Document.GetEnumerator( );

                foreach( GoObject obj in it )
                {
                    if( typ == ENetzelementtyp.KNOTEN && ! ( obj is DiagramNode ) ) continue;

                    if( typ == ENetzelementtyp.KANTE && ! ( obj is DiagramLink ) ) continue;

                    var color = standardFarbe;

                    if( obj is DiagramLink )
                    {
                        color = ( obj as DiagramLink ).PenColor;
                    }
                    else if( obj is DiagramNode )
                    {
                        color = ( obj as DiagramNode ).Shape.BrushColor;
                    }

                    if( color == coloritem )
                    {
                        var selectable = NetzansichtView.GetIsSelectable( obj );

                        if( selectable )
                        {
                            ( frmMain.Netzansicht.Selection as GoCollection ).Add( obj );
                        }
                    }
                }
            }
        }
        #region IDisposable-Member
        public void Dispose( )
        {
            Close( );
        }
        #endregion

        /// <summary>
        /// Input archives only the listed input files. Output and All also add the database file
        /// itself.
        /// </summary>
        public enum ArchiveEnum
        {
            Input,
            Output,
            All
        }

        /// <summary>
        /// Entry of uebersicht. Anzahl is the row count when the tree was built, or 0 for SQL
        /// results. Dialog is the open table view, or null.
        /// </summary>
        public class TableInfo
        {
            public string Name;
            public UcShowTable Dialog;
            public int Anzahl;
        }
    }
}
