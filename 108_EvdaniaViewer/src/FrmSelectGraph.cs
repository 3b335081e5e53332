/*
 * Lists the graph definitions from the passed XML nodes, lets the user pick one plus an optional
 * element type filter, fills the variable comboboxes from each definition's SQL, and on show runs
 * the definition's query and opens the result as a UcShowGraph. Choosing a type in cbTyp sets
 * ganglinie and refills cboxElemTyp. Setting its index to 0 then loads the variable lists.
 * btnShow_Click relies on ganglinie set by that chain. Closing only hides the dialog, so the
 * instance, its selection and its cached query results persist between uses.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Collections.Generic;
using Evdania.Gui.Controls;
using Evdania.Viewer.Properties;

namespace Evdania.Viewer
{
  /// <summary>
  /// Dialog to select possible graphs
  /// </summary>
  public partial class FrmSelectGraph : FrmStandardFensterBasis
  {
    private Datenbank                            datenbank;
    private XmlNodeList                          definitionen;
    /// <summary>
    /// The definition node picked in cbTyp; null until a type has been chosen or when no definition
    /// matches the selected text.
    /// </summary>
    private XmlNode                              ganglinie;
    private XmlNodeList                          listeKonstanten;
    /// <summary>
    /// Cache of variable-list query results, keyed by the final SQL text. Entries are never
    /// refreshed while this form instance lives.
    /// </summary>
    private Dictionary<String, DataTable> auswahlisten;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="db"></param>
    /// <param name="xmlGanglinien"></param>
    public FrmSelectGraph(Datenbank db, XmlNodeList xmlGanglinien)
    {
      InitializeComponent();

      datenbank = db;
      definitionen = xmlGanglinien;
      foreach (XmlNode e in definitionen)
      {
        // A definition with an AbVersion attribute is listed only when the current program version
        // compares greater than or equal to it. Definitions without the attribute are always
        // listed.
        XmlNode v = e.SelectSingleNode("@AbVersion");
        if ((null == v) ||
            (0 <= datenbank.CurrentMode.Programmversion.CompareTo(v.Value)))
          cbTyp.Items.Add(e.Attributes["DisplayName"].Value);
      }

      lblDateiname.Text = datenbank.Basename;
      
      auswahlisten = new Dictionary<String, DataTable>();
    }

    /// <summary>
    /// listen for click on Button abort 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAbort_Click(object sender, EventArgs e)
    {
      // Hides instead of closing, matching FrmSelectGraph_FormClosing, so the same instance can be
      // shown again.
      this.Hide();
    }

    /// <summary>
    /// Fills label and combobox for a graph variable
    /// </summary>
    /// <param name="nr">graph variable number</param>
    /// <param name="lbl">label variable</param>
    /// <param name="cb">combobox variable</param>
    /// <param name="filter">filter of type element or null if no filter</param>
    private void Variablenauswahl(Int32 nr, Label lbl, ComboBox cb, Viewer.TypFilterElementtyp filter)
    {
      // Looks up the Variable child whose Nummer attribute equals nr. Without one, the label and
      // combobox are hidden in the else branch.
      XmlNode v = ganglinie.SelectSingleNode(String.Format("Variable[@Nummer=\"{0}\"]", nr));
      if (v != null)
      {
        lbl.Visible = true;
        cb.Visible = true;

        lbl.Text = v.Attributes["DisplayName"].Value;
        String s = v.SelectSingleNode("Select").InnerText;
        //wenn wir einen Filter für den Elementtyp haben, dann müssen wir die Abfrage ggf. verändern
        if (filter != null)
        {
          // Rewrites the query by splitting on single spaces. Example: "SELECT knotenname FROM
          // knoten ORDER BY knotenname" gives 6 tokens, so joinTable=knoten and
          // joinColumn=knotenname. The result is "SELECT knotenname FROM knoten INNER JOIN T ON
          // knoten.knotenname=T.M ORDER BY knotenname". Lowercase keywords or fewer than 5 tokens
          // leave the query unchanged.
          String[] arrSlq = s.Split(' ');
          String joinTable = "";
          String joinColumn = "";
          //wir gehen davon aus, dass bei der Elementauswahl das Select so ausschaut: Select knotenname from knoten order by knotenname
          //dabei besteht das Select aus 2 Spalten und  muss mindestens 4 Felder lang sein
          if (arrSlq.Length > 4 && arrSlq[0].Equals("SELECT") && arrSlq[2].Equals("FROM"))
          {
            joinTable = arrSlq[3];
            joinColumn = arrSlq[1];              
          }
          if (joinTable.Length > 0 && joinColumn.Length > 0)
          {
            String joinClause = String.Format("INNER JOIN {0} ON {2}.{3}={0}.{1}", filter.Elementtyptabelle, filter.MatchColumn, joinTable, joinColumn);
            System.Text.StringBuilder sSql = new System.Text.StringBuilder();
            if (arrSlq.Length >= 4)
            {
              sSql.Append(String.Format("{0} {1} {2} {3}", arrSlq[0], arrSlq[1], arrSlq[2], arrSlq[3]));
              sSql.Append(String.Format(" {0} ", joinClause));
              for (int j = 4; j < arrSlq.Length; j++)
              {
                sSql.Append(" " + arrSlq[j]);
              }
            }
            s = sSql.ToString();
          }
        }

        try
        {
          DataTable table;
          // Because the key is the rewritten SQL, filtered and unfiltered lists are cached
          // separately.
          if (!auswahlisten.ContainsKey(s))
          {
            table = new DataTable();
            table.Load(datenbank.DB.ReadSelect(s));
            auswahlisten.Add(s, table);
          }
          else
            table = auswahlisten[s];
          // An empty result clears and disables the combobox, so btnShow_Click then substitutes
          // its empty text.
          if (table.Rows.Count > 0)
          {
            cb.DataSource = table;
            // The first column of the result is what the user sees and picks.
            cb.DisplayMember = table.Columns[0].ColumnName;
            cb.Enabled = true;
          }
          else
          {
            cb.DataSource = null;
            cb.Enabled = false;
          }
          txtError.Visible = false;
        }
        catch (Exception ex)
        {
          // On a query error the combobox keeps its previous contents; only the message is shown.
          txtError.Text = ex.Message;
          txtError.Visible = true;
        }
      }
      else
      {
        lbl.Visible = false;
        cb.Visible = false;
      }
    }

    private void cbTyp_SelectedValueChanged(object sender, EventArgs e)
    {
      ganglinie = null;
      foreach (XmlNode n in definitionen)
      {
        // The first definition whose DisplayName equals the selected text wins.
        if (n.Attributes["DisplayName"].Value == cbTyp.SelectedItem.ToString())
        {
          ganglinie = n;
          break;
        }
      }
      if (ganglinie == null)
        return;
      
      cboxElemTyp.Items.Clear();
      // Index 0 is the localized "Alles" entry meaning no filter; the filter objects follow from
      // index 1.
      cboxElemTyp.Items.Add(Evdania.Viewer.Properties.Resources.Alles);
      XmlNodeList elemFilternodes = ganglinie.SelectNodes("FilterElementtyp");
      if (elemFilternodes != null && elemFilternodes.Count > 0)
      {
        Viewer.TypFilterElementtyp elemFilter = null;
        for (int i = 0; i < elemFilternodes.Count; i++)
        {
          XmlNode n = elemFilternodes.Item(i);
          elemFilter = new Viewer.TypFilterElementtyp();
          elemFilter.DisplayName = n.Attributes["DisplayName"].Value;          
          elemFilter.Elementtyptabelle = n.Attributes["Elementtyptabelle"].Value;
          elemFilter.MatchColumn = n.Attributes["MatchColumn"].Value;
          cboxElemTyp.Items.Add(elemFilter);
        }
      }
      // This fires cboxElemTyp_SelectedIndexChanged, which is what loads the variable lists for
      // the new type.
      cboxElemTyp.SelectedIndex = 0;      
    }

    private void cboxElemTyp_SelectedIndexChanged(object sender, EventArgs e)
    {      
      this.Cursor = Cursors.WaitCursor;
      
      Viewer.TypFilterElementtyp filterElemTyp=null;
      // Only variable 1 gets the element type filter; variable 2 is always loaded unfiltered.
      if (cboxElemTyp.SelectedIndex != -1 && !cboxElemTyp.SelectedItem.Equals(Evdania.Viewer.Properties.Resources.Alles))
      {        
        filterElemTyp = cboxElemTyp.SelectedItem as Viewer.TypFilterElementtyp;
      }      
      Variablenauswahl(1, lblVariable1, cbVariable1, filterElemTyp);
      Variablenauswahl(2, lblVariable2, cbVariable2, null);
      // The constants checkbox appears, pre-checked, only when the definition has Konstante nodes.
      // Its state is passed on to UcShowGraph.
      listeKonstanten = ganglinie.SelectNodes("Konstante");
      if (listeKonstanten != null && 0 < listeKonstanten.Count)
      {
        chkKonstanten.Visible = true;
        chkKonstanten.Checked = true;
      }
      else
        chkKonstanten.Visible = false;
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// listen for click on Button show graph
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnShow_Click(object sender, EventArgs e)
    {
      if (ganglinie == null)
        return;

      this.Cursor = Cursors.WaitCursor;
      // Placeholders @1 and @2 are replaced only for visible comboboxes, with single quotes
      // doubled, so O'Brien becomes O''Brien inside an SQL literal.
      String command = ganglinie.SelectSingleNode("SQL").InnerText;
      String elementName = "";
      if (cbVariable1.Visible)
      {
        elementName = cbVariable1.Text;
        command = command.Replace("@1", elementName.Replace("'", "''"));
      }
      if (cbVariable2.Visible)
      {
        command = command.Replace("@2", cbVariable2.Text.Replace("'", "''"));
      }
      // A failure of the main query shows the message and aborts; no graph is opened.
      DataTable datenVar = new DataTable();
      try
      {
        datenVar.Load(datenbank.DB.ReadSelect(command));
      }
      catch (Exception ex)
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(ex.Message);
        return;
      }
      List<DataTable> datenTabellenliste = new List<DataTable>();
      datenTabellenliste.Add(datenVar);

      try
      {
        // The optional SQL2 query is best effort. Its errors are swallowed, and its table is added
        // only when it returns rows.
        if (ganglinie.SelectSingleNode("SQL2") != null)
        {
          String zweiterCommand = ganglinie.SelectSingleNode("SQL2").InnerText;

          if (cbVariable1.Visible)
          {
            zweiterCommand = zweiterCommand.Replace("@1", elementName.Replace("'", "''"));
          }
          if (cbVariable2.Visible)
          {
            zweiterCommand = zweiterCommand.Replace("@2", cbVariable2.Text.Replace("'", "''"));
          }

          DataTable konstSQL2tab1 = new DataTable();
          konstSQL2tab1.Load(datenbank.DB.ReadSelect(zweiterCommand));
          if (konstSQL2tab1 != null && 0 < konstSQL2tab1.Rows.Count)
          {
            datenTabellenliste.Add(konstSQL2tab1);
          }
        }
      }
      catch {}

      // A graph needs more than one row; zero or one row reports KeineGanglinie with the element
      // name instead.
      if (1 < datenVar.Rows.Count)
      {
        int elemtypnr=-1;
        HelperClass.TryGetElementtypNummer(elementName, Program.MainForm.NetzansichtDocument, out elemtypnr);
        UcShowGraph diagrammForm = new UcShowGraph(datenbank, datenTabellenliste, elementName, cbVariable2.Text, datenbank.Basename, chkKonstanten.Checked, ganglinie, elemtypnr);
        diagrammForm.PlaceOnTabPage();
        this.Cursor = Cursors.Default;
      }
      else
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(String.Format(Evdania.Viewer.Properties.Resources.KeineGanglinie, elementName));
      }

    }  // method btnShow_Click

    /// <summary>
    /// Cancelling the close and hiding keeps the instance alive for reuse.
    /// </summary>
    private void FrmSelectGraph_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.Hide();
      e.Cancel = true;
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.GanglinienDefinieren);      
    }

    /// <summary>
    /// The element type selection is shown only while a graph type is selected.
    /// </summary>
    private void cbTyp_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool enable = true;
      if (cbTyp.SelectedIndex == -1)
        enable = false;
      lbElemTyp.Visible = enable;
      cboxElemTyp.Visible = enable;
    }

  }  //class FrmSelectGraph
}  //namespace Evdania.Viewer
