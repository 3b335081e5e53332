/*
 * Links a GoDiagrams view with a DataTable in both directions: FilterTabelle turns the names of
 * the selected nodes or links into a RowFilter on the table's default view, and SelectNetz turns
 * the rows passing that filter back into a view selection. Callers set the table name, DataTable
 * and ViewModus through write-only properties. The object type and key column are either set the
 * same way or read from the ViewModus XML by ReadViewModus. Both directions first check
 * FilterMoeglich, which reads the configuration at most once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Northwoods.Go;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Evdania.Viewer.Properties;
using Evdania.Shared;
using Evdania.IO.Logger;

namespace Evdania.Viewer
{
    /// <summary>
    /// SelectionTabelleNetz haelt bzw liefert , Eigenschaften bzgl der zwischen Tabelle und Netz gehaltenen Daten
    /// </summary>
    public class SelectionTabelleNetz: ISelectionTabelleNetz
    {
        GoView m_View = null;
        string m_Tabelle = null;
        /// <summary>
        /// When set, ReadViewModus uses it as the element name under /Viewdefinition instead of
        /// trying Tabelle and then Ansicht.
        /// </summary>
        string m_TabelleAnsicht = null;
        string m_Column = null;
        /// <summary>
        /// Expected to be "Knoten" or "Kante"; any other value makes FilterTabelle build an empty
        /// filter and SelectNetz leave the selection unchanged.
        /// </summary>
        string m_Objekttyp = null;
        DataTable m_DataTable = null;
        ViewModus m_ViewModus = null;
        /// <summary>
        /// Cached result of ReadViewModus; null until the first lookup, after which FilterMoeglich
        /// never reads the configuration again, even if Tabelle or ViewModus change.
        /// </summary>
        bool? m_bReadViewModus = null;
        

        public string Objekttyp
        {
            set { m_Objekttyp = value; }
        }

        public string Column
        {
            set { m_Column = value; }
        }

        public string Tabelle
        {
            set { m_Tabelle = value; }
        }

        public string TabelleAnsicht
        {
            set { m_TabelleAnsicht = value; }
        }

        public DataTable DataTable
        {
            set { m_DataTable = value; }
        }

        public ViewModus ViewModus
        {
            set { m_ViewModus = value; }
        }

        #region Konstruktoren

        public SelectionTabelleNetz(GoView view)
        {
            m_View = view;
        }

        #endregion

        /// <summary>
        /// Returns false while the table name, DataTable or ViewModus is missing. If type and
        /// column are both set, no configuration is read; otherwise the cached ReadViewModus result
        /// decides, and that call also fills in the missing values.
        /// </summary>
        private bool FilterMoeglich()
        {
            bool FilterMoeglich = true;

            if (m_Tabelle == null || m_DataTable == null || m_ViewModus == null)
                return false;

            if (m_Objekttyp == null || m_Column == null)
            {
                if (!m_bReadViewModus.HasValue)
                    m_bReadViewModus = ReadViewModus();

                FilterMoeglich = m_bReadViewModus.Value;
            }

            return FilterMoeglich; 
        }


        /// <summary>
        /// True only when filtering is possible and at least one diagram object is selected; the
        /// types of the selected objects are not checked here.
        /// </summary>
        public bool FilterVorhanden()
        {
            bool FilterVorhanden = FilterMoeglich();

            if (FilterVorhanden)
                    FilterVorhanden = m_View.Selection.Count > 0;
                
            return FilterVorhanden;

        }

        /// <summary>
        /// Returns false only when filtering is impossible or the expression is rejected; an empty
        /// selection still returns true after clearing the filter.
        /// </summary>
        public bool FilterTabelle()
        {
            bool FilterMoeglich = this.FilterMoeglich();

            if (!FilterMoeglich)
                return false;

            // Filterliste aufbauen, die in den RowFilter der DataTable uebernommen wird
            List<string> elements = new List<string>();
            // Only selected objects of the configured type contribute names; all other objects are
            // ignored.
            if (m_Objekttyp == "Knoten")
            {
                foreach (GoObject selected in m_View.Selection)
                    if (selected is DiagramNode)
                        elements.Add((selected as DiagramNode).Name);
            }
            else if (m_Objekttyp == "Kante")
            {
                foreach (GoObject selected in m_View.Selection)
                    if (selected is DiagramLink)
                        elements.Add((selected as DiagramLink).Name);
            }

            StringBuilder rowFilter = new StringBuilder();
            // Example: column NAME with selected nodes A and B'1 gives NAME in ('A','B''1'),
            // because doubling the quote keeps it inside the string literal of the DataColumn
            // expression syntax.
            foreach (string element in elements)
            {
                if (rowFilter.Length == 0)
                {
                    rowFilter.Append(m_Column + " in (");
                }                
                else
                {
                    rowFilter.Append(",");
                }

                rowFilter.Append("'");
                // A null name appends nothing, so it becomes the empty literal ''.
                rowFilter.Append(element == null ? element : element.Replace("'", "''"));                
                rowFilter.Append("'");
            }

            if (elements.Count > 0)
            {
                rowFilter.Append(")");
            }
            else
            {
                // With no matching selection the builder stays empty, so the empty RowFilter set
                // below removes any existing filter and the view shows all rows.
                MessageBox.Show(Properties.Resources.KeineSelektionVorhanden);

            }

            try
            {
                // Rowfilter setzen
                m_DataTable.DefaultView.RowFilter = rowFilter.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(Properties.Resources.FehlerImFilterausdruck + ": " + ex.Message);
                Log.Message(ex);
                // An invalid expression, such as a column name the table does not have, ends up
                // here and makes the method report failure.
                FilterMoeglich = false;
            }

            return FilterMoeglich;
           
        }

        /// <summary>
        /// Returns true without touching the selection when no RowFilter is set or the type is
        /// neither Kante nor Knoten.
        /// </summary>
        public bool SelectNetz()
        {     
            bool SelectionMoeglich =  FilterMoeglich();

            if (!SelectionMoeglich)
                return false;

            // keine Selektion, wenn kein Filter gesetzt             
            if (string.IsNullOrEmpty(m_DataTable.DefaultView.RowFilter))
               return true;

            // alle sichtbaren Rows der Tabelle
            DataRow[] rows = m_DataTable.Select(m_DataTable.DefaultView.RowFilter);

            if (m_Objekttyp == "Kante")
            {
                // Selection loeschen
                m_View.Selection.Clear();

                foreach (DataRow row in rows)
                {
                    // The key column value is converted to text and looked up among the document's
                    // links; rows without a matching diagram object are skipped.
                    GoObject goObj = DiagramLink.FindGoObject(row[m_Column].ToString(), m_View.Document);

                    if (goObj != null)
                        m_View.Selection.Add(goObj);
                } 
            }
            else if (m_Objekttyp == "Knoten")
            {
                // Selection loeschen
                m_View.Selection.Clear();

                foreach (DataRow row in rows)
                {
                    DiagramNode node = DiagramNode.FindNode(row[m_Column].ToString(), m_View.Document);

                    if (node != null)
                        m_View.Selection.Add(node);
                } 
            }

            return SelectionMoeglich;
        }

        /// <summary>
        /// Fills in the object type and key column from the ViewModus XML. Returns false when no
        /// Objekttyp is known afterwards or the lookup throws, for example when Config is null.
        /// </summary>
        public bool ReadViewModus()
        {
            bool ReadViewModus = true;

            string vpath;
            XmlNode n = null;           

            try
            {
                if (m_TabelleAnsicht != null)
                {
                    // Example: TabelleAnsicht Ansicht and Tabelle Leitung give
                    // /Viewdefinition/Ansicht[@Name="Leitung"]; without TabelleAnsicht the Tabelle
                    // element is tried first, then Ansicht.
                    vpath = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]",  m_TabelleAnsicht, m_Tabelle);                 
                    n = m_ViewModus.Config.SelectSingleNode(vpath + "/@Name");                    
                }
                else
                {
                    vpath = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", m_Tabelle);                 
                    n = m_ViewModus.Config.SelectSingleNode(vpath + "/@Name");                    
                    if (n == null)
                    {
                        vpath = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", m_Tabelle);                 
                        n = m_ViewModus.Config.SelectSingleNode(vpath + "/@Name");                    
                    }
                }

                if (n != null)
                {
                    // vpath is absolute, so this query runs from the document root rather than
                    // from n, and any attribute found overwrites a value set earlier.
                    XmlNode nodeObjtyp = n.SelectSingleNode(vpath + "/@Objekttyp");
                    if (nodeObjtyp != null)
                        m_Objekttyp = nodeObjtyp.Value;

                    XmlNode nodePkey = n.SelectSingleNode(vpath + "/@PKeySpalte");
                    if (nodePkey != null)
                        m_Column = nodePkey.Value;
                }

                // NAME is the fallback key column when neither the caller nor the configuration
                // supplied one.
                if (m_Column == null)
                    m_Column = "NAME";

                if (m_Objekttyp == null)
                    ReadViewModus = false;
            }
            catch (Exception)
            {
                return false;
            }

            return ReadViewModus;
        }

    }
}
