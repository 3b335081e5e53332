/*
 * Carries a selection both ways between a network view and a table held as a DataTable:
 * FilterTabelle turns the selected element names into a RowFilter, and SelectNetz turns the rows
 * matching the current RowFilter back into a selection of nodes or links. The caller sets the
 * table name, DataTable and ViewModus through the write-only properties first; object type and key
 * column may be set as well, or are read from the view configuration when first needed. Every
 * public operation passes through FilterMoeglich first. When an IViewerView is given, it takes
 * precedence over the IGoViewNetzansicht for reading and setting the selection.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using Evdania.Viewer.ManagerInterface;
using System.Xml;

namespace Evdania.Viewer.Core
{
    public class SelectionTabelleNetz : ISelectionTabelleNetz
    {
        private IGoViewNetzansicht m_GoView;
        private IViewerView m_DsView;
        private string m_Tabelle;
        private string m_TabelleAnsicht;
        private string m_Column;
        private string m_Objekttyp;
        private DataTable m_DataTable;
        private ViewModus m_ViewModus;
        /// <summary>
        /// Caches the result of ReadViewModus so the configuration is searched at most once per
        /// instance; later changes through the setters do not trigger a new lookup.
        /// </summary>
        private bool? m_bReadViewModus;

        public string Objekttyp { set { m_Objekttyp = value; } }
        public string Column { set { m_Column = value; } }
        public string Tabelle { set { m_Tabelle = value; } }
        public string TabelleAnsicht { set { m_TabelleAnsicht = value; } }
        public DataTable DataTable { set { m_DataTable = value; } }
        public ViewModus ViewModus { set { m_ViewModus = value; } }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="goView">Netzansicht, auf die gefiltert werden soll</param>
        public SelectionTabelleNetz( IGoViewNetzansicht goView, IViewerView dsView )
        {
            // dsView may be null; the node and link paths then use goView instead, so goView must
            // be set in that case.
            m_GoView = goView;
            m_DsView = dsView;
        }

        /// <summary>
        /// Prüft ob die Filterung möglich ist.
        /// Die Filterung ist nur möglich, wenn alle benötigten Informationen am Objekt vorhanden sind
        /// </summary>
        /// <returns>Gibt zurück, ob Filterung möglich ist</returns>
        private bool FilterMoeglich()
        {
            bool retVal = true;

            // Table name, DataTable and ViewModus have no fallback, so if any of them is missing
            // filtering is impossible and the configuration is not read.
            if( m_Tabelle == null || m_DataTable == null || m_ViewModus == null )
                return false;

            if( m_Objekttyp == null || m_Column == null )
            {
                // The view configuration is consulted only when object type or key column is
                // missing. ReadViewModus fills both fields and fails only when no object type is
                // found, because the column defaults to NAME.
                if( !m_bReadViewModus.HasValue )
                    m_bReadViewModus = ReadViewModus();

                retVal = m_bReadViewModus.Value;
            }

            return retVal;
        }

        /// <summary>
        /// Prüft, ob eine Selektion in der Netzansicht vorhanden ist.
        /// Ist die Filterung nicht möglich wird immer false zurückgegeben
        /// </summary>
        /// <returns>gibt zurück, ob eine Selektion vorhanden ist</returns>
        public bool FilterVorhanden()
        {
            bool bStatus = FilterMoeglich();
            if( bStatus )
            {
                // With a DS view present, its own selection flag decides and the Go view is not
                // asked at all.
                if( m_DsView != null )
                {
                    bStatus = m_DsView.ExistsSelection;
                }
                else
                {
                    bStatus = m_GoView.SelectionCount > 0;
                }
            }

            return( bStatus );
        }

        /// <summary>
        /// Die Selektion der Netzansicht wird in die Tabelle als Filter übertragen
        /// </summary>
        public bool FilterTabelle()
        {
            bool bStatus = FilterMoeglich();

            if( !bStatus )
                return false;

            // Collects the names of the selected elements of the configured object type. Nodes and
            // links can come from either view, but the other types are read only from the DS view,
            // so without one the list stays empty. An unrecognised object type also leaves the
            // list empty.
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();

            if( m_Objekttyp == "Knoten" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapNode>() ); else
                    list.AddRange( m_GoView.SelectedNodes );
            }
            else if( m_Objekttyp == "Kante" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapLink>() ); else
                foreach( string s in m_GoView.SelectedLinks )
                    list.Add( s );
            }
            else if( m_Objekttyp == "Einzeleinleiter" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapEinzeleinleiter>() );
            }
            else if( m_Objekttyp == "Aussengebiet" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapAussengebiet>() );
            }
            else if( m_Objekttyp == "Strassenablauf" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapStrassenablauf>() );
            }
            else if( m_Objekttyp == "Einzelflaeche" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapEinzelflaeche>() );
            }
            else if( m_Objekttyp == "Einzugsflaeche" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapEinzugsflaeche>() );
            }
            else if( m_Objekttyp == "Regenschreiber" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapRegenschreiber>() );
            }
            else if( m_Objekttyp == "Regenwasserbehandlung" )
            {
                if( m_DsView != null ) list.AddRange( m_DsView.GetListSelected<global::HE_Viewer.MapElements.MapRegenwasserbehandlung>() );
            }

            // Builds an IN expression on the key column and doubles single quotes inside names so
            // they stay within the string literal; for example, column NAME with selected names K1
            // and A'1 gives NAME in ('K1','A''1').
            StringBuilder whereStatement = new StringBuilder();
            foreach( string s in list )
            {
                if( whereStatement.Length == 0 )
                    whereStatement.Append( m_Column + " in (" );
                else
                    whereStatement.Append( "," );
                whereStatement.Append( "'" );
                whereStatement.Append( s.Replace( "'", "''" ) );
                whereStatement.Append( "'" );
            }

            // With an empty selection the expression stays empty, so the RowFilter assignment
            // below removes any filter from the view, and the method still returns true after
            // showing the notice.
            if( list.Count > 0 )
                whereStatement.Append( ")" );
            else
                MessageBox.Show( Evdania.Viewer.Core.Properties.Resources.KeineSelektionVorhanden );

            // An invalid expression, for example one naming a column the DataTable lacks, makes
            // the RowFilter setter throw; the error is shown, logged and reported as false.
            try
            {
                m_DataTable.DefaultView.RowFilter = whereStatement.ToString();
            }
            catch( Exception ex )
            {
                MessageBox.Show( Evdania.Viewer.Core.Properties.Resources.FehlerImFilterausdruck + ": " + ex.Message );
                Evdania.IO.Logger.Log.Message( ex );
                bStatus = false;
            }
            return( bStatus );
        }

        /// <summary>
        /// Die Netzansicht wird auf den Filter der Tabelle gesetzt (bezogen auf Elementnamen)
        /// </summary>
        public bool SelectNetz()
        {
            bool bStatus = FilterMoeglich();

            if( !bStatus )
                return( false );

            if( m_DataTable.DefaultView.RowFilter == null )
                return true;

            // Evaluates the view's filter again against the whole table to get the matching rows,
            // and the key column values of those rows become the element names. An empty filter
            // matches every row, so every element named in the table is then selected.
            DataRow[] zeilen = m_DataTable.Select( m_DataTable.DefaultView.RowFilter );

            // Only links and nodes are mapped back; for any other object type the network view
            // stays unchanged and the method still returns true. The old selection is cleared
            // first so that afterwards exactly the filtered rows are selected.
            if( m_Objekttyp == "Kante" )
            {
                System.Collections.Generic.List<string> lines = new System.Collections.Generic.List<string>();
                foreach( DataRow dr in zeilen )
                {
                    lines.Add( dr[m_Column].ToString() );
                }
                if( m_DsView != null )
                {
                    m_DsView.NetzansichtClearSelection();
                    m_DsView.SelectLinks( lines );
                }
                else
                {
                    m_GoView.NetzansichtClearSelection();
                    m_GoView.SelectLinks( lines );
                }
            }
            else if( m_Objekttyp == "Knoten" )
            {
                System.Collections.Generic.List<string> knots = new System.Collections.Generic.List<string>();
                foreach( DataRow dr in zeilen )
                {
                    knots.Add( dr[m_Column].ToString() );
                }
                if( m_DsView != null )
                {
                    m_DsView.NetzansichtClearSelection();
                    m_DsView.SelectNodes( knots );
                }
                else
                {
                    m_GoView.NetzansichtClearSelection();
                    m_GoView.SelectNodes( knots );
                }
            }

            return( bStatus );
        }

        /// <summary>
        /// Bestimmt den Objekttyp für die aktuelle Tabelle aus der viewdescript.xml
        /// </summary>
        public bool ReadViewModus()
        {
            bool bStatus = true;

            //Objekttyp ermitteln
            try
            {
                string strSearch;
                XmlNode xmlAnsicht = null;

                // Builds an XPath such as /Viewdefinition/Tabelle[@Name="X"] from the table name.
                // A set view element name replaces Tabelle; otherwise a Tabelle element is tried
                // first and an Ansicht element of the same name second.
                if( m_TabelleAnsicht != null )
                {
                    strSearch = string.Format( "/Viewdefinition/{0}[@Name=\"{1}\"]", m_TabelleAnsicht, m_Tabelle );
                    xmlAnsicht = m_ViewModus.Config.SelectSingleNode( strSearch + "/@Name" );
                }
                else
                {
                    strSearch = string.Format( "/Viewdefinition/Tabelle[@Name=\"{0}\"]", m_Tabelle );
                    xmlAnsicht = m_ViewModus.Config.SelectSingleNode( strSearch + "/@Name" );
                    if( xmlAnsicht == null )//Ansicht dann prüfen
                    {
                        strSearch = string.Format( "/Viewdefinition/Ansicht[@Name=\"{0}\"]", m_Tabelle );
                        xmlAnsicht = m_ViewModus.Config.SelectSingleNode( strSearch + "/@Name" );
                    }
                }

                if( xmlAnsicht != null )
                {
                    // strSearch is an absolute path, so these lookups start from the document root
                    // even though they are called on the found attribute node; they read Objekttyp
                    // and PKeySpalte from the same element.
                    XmlNode xml = xmlAnsicht.SelectSingleNode( strSearch + "/@Objekttyp" );
                    if( xml != null )
                        m_Objekttyp = xml.Value;

                    xml = xmlAnsicht.SelectSingleNode( strSearch + "/@PKeySpalte" );

                    if( xml != null )
                        m_Column = xml.Value;
                }

                // NAME is the fallback key column. Only a missing object type makes the result
                // false, and any XPath or XML error also yields false.
                if( m_Column == null )
                {
                    m_Column = "NAME";
                }

                if( m_Objekttyp == null )
                {
                    bStatus = false;
                }
            }
            catch( Exception )
            {
                return false;
            }
            return( bStatus );
        }
    }
}
