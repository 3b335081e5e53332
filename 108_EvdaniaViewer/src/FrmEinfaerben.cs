/*
 * Colors diagram links or nodes by running a configured database command once per value range and
 * giving each range's color to the object names the command returns. StandardEinfaerbung does this
 * without showing the dialog, for every saved coloring whose identifier equals the
 * StandardEinfaerbung attribute of edges or nodes. The dialog lets the user pick edges or nodes, a
 * query definition (cbWas) and optionally a saved coloring (cbGespeichert) that fills the editable
 * range table; OK then runs the same Einfaerben routine on that table. Both paths share the column
 * layout color, from, to, found count, which Einfaerben and AddEinfaerbung address by position,
 * and they record applied colors in the database's DictKantenFarbe or DictKnotenFarbe.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Northwoods.Go;


namespace Evdania.Viewer
{
  /****************************************************************************/

  public class FrmEinfaerben : FrmStandardFensterBasis
  {
    //---------------------------------------------------------------------------

    private List<XmlNode> listeKante;
    private List<XmlNode> listeKnoten;
    /// <summary>
    /// Points at either listeKnoten or listeKante, whichever the radio buttons select; its order
    /// matches the cbWas items, so cbWas.SelectedIndex indexes it directly.
    /// </summary>
    private List<XmlNode> liste;
    private Datenbank aktuelleDatenbank;
    /// <summary>
    /// Saved colorings of the current object type; cbGespeichert item i maps to entry i - 1
    /// whenever item 0 is the prompt placeholder.
    /// </summary>
    private List<XmlNode> listeEinfaerbungen;
    /// <summary>
    /// Set in the constructor when the configuration names a default node or edge coloring; the
    /// node flag decides which radio button starts checked.
    /// </summary>
    private bool knotenHatStandardEinfaerbung;
    private bool kanteHatStandardEinfaerbung;

    private System.ComponentModel.IContainer components = null;
    private C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ComboBox cbWas;
    private System.Windows.Forms.RadioButton rbKante;
    private System.Windows.Forms.RadioButton rbKnoten;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.Button btnReset;
    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.ComboBox cbGespeichert;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label lbVordef;
    //---------------------------------------------------------------------------

    public static void StandardEinfaerbung()
    {
      // Without a main window, database, mode or configuration, nothing is colored and no error is
      // raised.
      if (FrmViewerMain.Instance == null ||
        FrmViewerMain.Instance.AktuelleDatenbank == null ||
        FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode == null ||
        FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config == null)
        return;


      // Saved colorings tied to a class listed here are skipped.
      List<string> lstInvisibleKlassen = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.InvisibleKlassen;
      XmlNode xmlQuelle;
      XmlNode xmlEinfaerben;
      DataTable table;

      xmlQuelle = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
        "/Viewdefinition/Netzansicht/Kanten/@StandardEinfaerbung");
      // Edges are handled first, then nodes; a missing or empty attribute skips that object type.
      if (xmlQuelle != null && !String.IsNullOrEmpty(xmlQuelle.Value))
      {
        foreach (XmlNode node in FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectNodes(
          "/Viewdefinition/Einfaerbung[@Objekttyp=\"Kante\"]"))
        {
          // Nur Auswerten, wenn die KlasseId nicht gequeryed werden soll
          if (node.SelectSingleNode("@InvisibleKlasse") != null && lstInvisibleKlassen.Contains((node.SelectSingleNode("@InvisibleKlasse").Value)))
            continue;

          // The saved coloring is matched by InternerNameEinfaerben, and its InternerName then
          // selects the query definition under Netzansicht/Kanten. Every match is applied in
          // document order, so a later match overwrites colors of the same names.
          if (node.SelectSingleNode("@InternerNameEinfaerben").Value == xmlQuelle.Value)
          {
            xmlEinfaerben = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
              String.Format("/Viewdefinition/Netzansicht/Kanten/Einfaerben[@InternerName=\"{0}\"]", node.SelectSingleNode("@InternerName").Value));
            // A fresh table per match keeps rows from an earlier coloring out of this run.
            table = CreateTable();
            AddEinfaerbung(node, table);

            Einfaerben(xmlEinfaerben, table, false);
          }
        }
      }

      xmlQuelle = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
        "/Viewdefinition/Netzansicht/Knoten/@StandardEinfaerbung");
      if (xmlQuelle != null && !String.IsNullOrEmpty(xmlQuelle.Value))
      {
        foreach (XmlNode node in FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectNodes(
          "/Viewdefinition/Einfaerbung[@Objekttyp=\"Knoten\"]"))
        {
          // Nur Auswerten, wenn die KlasseId nicht gequeryed werden soll
          if (node.SelectSingleNode("@InvisibleKlasse") != null && lstInvisibleKlassen.Contains((node.SelectSingleNode("@InvisibleKlasse").Value)))
            continue;

          if (node.SelectSingleNode("@InternerNameEinfaerben").Value == xmlQuelle.Value)
          {
            xmlEinfaerben = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
              String.Format("/Viewdefinition/Netzansicht/Knoten/Einfaerben[@InternerName=\"{0}\"]", node.SelectSingleNode("@InternerName").Value));
            table = CreateTable();
            AddEinfaerbung(node, table);

            Einfaerben(xmlEinfaerben, table, true);
          }
        }
      }
    }
    //---------------------------------------------------------------------------

    private static void Einfaerben(XmlNode nodeEinfaerben, DataTable table, bool istKnoten)
    {
      // The command text is the element's inner text; @1 and @2 stand for the lower and upper
      // bound and are added only if the text contains them, @1 before @2.
      string command = nodeEinfaerben.InnerText;
      System.Data.Common.DbCommand cmd = FrmViewerMain.Instance.AktuelleDatenbank.DB.NewCommand(command);
      System.Data.Common.DbParameter parameter;
      if (command.Contains("@1"))
      {
        parameter = cmd.CreateParameter();
        parameter.ParameterName = "@1";
        parameter.DbType = DbType.Double;
        cmd.Parameters.Add(parameter);
      }
      if (command.Contains("@2"))
      {
        parameter = cmd.CreateParameter();
        parameter.ParameterName = "@2";
        parameter.DbType = DbType.Double;
        cmd.Parameters.Add(parameter);
      }

      // Maps object name to color, collected across all rows of the table.
      Dictionary<string, Color> dict = new Dictionary<string, Color>();

      foreach (DataRow dr in table.Rows)
      {
        if (command.Contains("@1"))
          cmd.Parameters[0].Value = dr[1];
        // @2 sits at index 1 when @1 was added, else at index 0; for example, a command using only
        // @2 receives the row's upper bound in parameter 0.
        if (command.Contains("@2"))
          cmd.Parameters[command.Contains("@1") ? 1 : 0].Value = dr[2];

        // The same command runs once per row with that row's bounds; the first result column is
        // taken as the object name.
        System.Data.Common.DbDataReader myReader = FrmViewerMain.Instance.AktuelleDatenbank.DB.ReadSelect(cmd);

        int iLaenge = 0;
        while (myReader.Read())
        {
          // Dictionary.Add throws for a name an earlier row already claimed; the empty catch keeps
          // the first color and leaves the name uncounted. Example: row 1 returns A, B (count 2),
          // row 2 returns B, C; only C is added, so row 2 shows 1.
          try
          {
            dict.Add(myReader.GetString(0), (Color)dr[0]);
            iLaenge++;
          }
          catch (Exception)
          { }
        }
        // Fills the locked count column that the grid shows after OK.
        dr[3] = iLaenge;
        myReader.Close();
      }

      // Only links are touched for edges and only nodes for nodes; names absent from all query
      // results keep their current color.
      foreach (GoObject _go in FrmViewerMain.Instance.Netzansicht.Document)
      {
        if (!istKnoten && _go is DiagramLink)
        {
          DiagramLink link = _go as DiagramLink;
          Color val;
          if (dict.TryGetValue(link.Name, out val))
          {
            link.SetColor(val);
            // Records the color in the database's edge color map, replacing any earlier entry for
            // this name.
            if (FrmViewerMain.Instance.AktuelleDatenbank.DictKantenFarbe.ContainsKey(link.Name))
              FrmViewerMain.Instance.AktuelleDatenbank.DictKantenFarbe[link.Name] = val;
            else
              FrmViewerMain.Instance.AktuelleDatenbank.DictKantenFarbe.Add(link.Name, val);
          }
        }

        if (istKnoten && _go is DiagramNode)
        {
          DiagramNode node = _go as DiagramNode;
          Color val;
          if (dict.TryGetValue(node.Name, out val))
          {
            node.SetColor(val);
            // Records the color in the database's node color map, replacing any earlier entry for
            // this name.
            if (FrmViewerMain.Instance.AktuelleDatenbank.DictKnotenFarbe.ContainsKey(node.Name))
              FrmViewerMain.Instance.AktuelleDatenbank.DictKnotenFarbe[node.Name] = val;
            else
              FrmViewerMain.Instance.AktuelleDatenbank.DictKnotenFarbe.Add(node.Name, val);
          }
        }
      }
    }
    //---------------------------------------------------------------------------

    private static DataTable CreateTable()
    {
      // Same layout as the dialog's own table; column order matters because Einfaerben and
      // AddEinfaerbung read and write cells by index.
      DataTable neueTabelle = new DataTable();
      neueTabelle.Columns.Add(Evdania.Viewer.Properties.Resources.Farbe, typeof(Color));
      neueTabelle.Columns.Add(Evdania.Viewer.Properties.Resources.EinfaerbenVon, typeof(double));
      neueTabelle.Columns.Add(Evdania.Viewer.Properties.Resources.EinfaerbenBis, typeof(double));
      neueTabelle.Columns.Add(Evdania.Viewer.Properties.Resources.AnzahlGefunden, typeof(int));
      // Both bounds stay required here; only the dialog's table relaxes this per command in
      // cbWas_SelectedIndexChanged.
      neueTabelle.Columns[1].AllowDBNull = false;
      neueTabelle.Columns[2].AllowDBNull = false;
      return neueTabelle;
    }
    //---------------------------------------------------------------------------

    private DataTable table = new DataTable();

    /// <summary>
    /// Builds the grid table, collects the visible query definitions for edges and nodes, and picks
    /// the starting object type.
    /// </summary>
    public FrmEinfaerben(Datenbank db)
    {
      InitializeComponent();

      aktuelleDatenbank = db;

      listeKante = new List<XmlNode>();
      listeKnoten = new List<XmlNode>();
      liste = new List<XmlNode>();
      listeEinfaerbungen = new List<XmlNode>();

      this.Text = this.Text + " - " + db.Basename;

      table.Columns.Add(Evdania.Viewer.Properties.Resources.Farbe, typeof(Color));
      table.Columns.Add(Evdania.Viewer.Properties.Resources.EinfaerbenVon, typeof(double));
      table.Columns.Add(Evdania.Viewer.Properties.Resources.EinfaerbenBis, typeof(double));
      table.Columns.Add(Evdania.Viewer.Properties.Resources.AnzahlGefunden, typeof(int));
      table.Columns[1].AllowDBNull = false;
      table.Columns[2].AllowDBNull = false;

      grid.DataSource = table;

      // Column 0 is edited through a color picker; FetchStyle makes the grid call
      // grid_FetchCellStyle so the cell shows its color. Column 3 is locked and grey because
      // Einfaerben fills it.
      grid.Columns[0].Editor = new Evdania.Gui.Controls.ColorPicker();
      grid.AllowAddNew = true;
      grid.AllowDelete = true;
      grid.Splits[0].DisplayColumns[0].FetchStyle = true;
      grid.Splits[0].DisplayColumns[3].Locked = true;
      grid.Splits[0].DisplayColumns[3].Style.BackColor = Color.LightGray;

      // Definitions tied to a class listed as invisible in the current mode are left out of both
      // lists.
      foreach (XmlNode node in this.aktuelleDatenbank.CurrentMode.Config.SelectNodes(
        "/Viewdefinition/Netzansicht/Kanten/Einfaerben"))
      {
        // Nur Auswerten, wenn die KlasseId nicht gequeryed werden soll
        if (node.SelectSingleNode("@InvisibleKlasse") != null && this.aktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains((node.SelectSingleNode("@InvisibleKlasse").Value)))
          continue;

        this.listeKante.Add(node);
      }
      foreach (XmlNode node in this.aktuelleDatenbank.CurrentMode.Config.SelectNodes(
        "/Viewdefinition/Netzansicht/Knoten/Einfaerben"))
      {
        // Nur Auswerten, wenn die KlasseId nicht gequeryed werden soll
        if (node.SelectSingleNode("@InvisibleKlasse") != null && this.aktuelleDatenbank.CurrentMode.InvisibleKlassen.Contains((node.SelectSingleNode("@InvisibleKlasse").Value)))
          continue;

        this.listeKnoten.Add(node);
      }

      // The default-coloring flags are read from the main window's current database configuration.
      XmlNode xmlQuelle = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
        "/Viewdefinition/Netzansicht/Knoten/@StandardEinfaerbung");
      if (xmlQuelle != null && !String.IsNullOrEmpty(xmlQuelle.Value))
      {
        knotenHatStandardEinfaerbung = true;
      }

      xmlQuelle = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode(
        "/Viewdefinition/Netzansicht/Kanten/@StandardEinfaerbung");
      if (xmlQuelle != null && !String.IsNullOrEmpty(xmlQuelle.Value))
      {
        kanteHatStandardEinfaerbung = true;
      }

      // An object type with no query definitions cannot be chosen.
      this.rbKante.Enabled = listeKante.Count > 0;
      this.rbKnoten.Enabled = listeKnoten.Count > 0;

      // Edges start selected only when they have definitions and nodes have no default coloring;
      // otherwise nodes if available, else edges. Example: both types defined and a node default
      // present selects nodes.
      if (this.rbKante.Enabled && !knotenHatStandardEinfaerbung)
        rbKante.Checked = true;
      else if (this.rbKnoten.Enabled)
        rbKnoten.Checked = true;
      else if (this.rbKante.Enabled)
        rbKante.Checked = true;

      // Checking rbKnoten above already raised rbKnoten_CheckedChanged; these calls fill the
      // combos when it did not fire. FillGespeichert runs first so that cbWas's handler can reset
      // cbGespeichert to its placeholder.
      FillGespeichert();
      FillWas();
    }
    //---------------------------------------------------------------------------

    private void btnClose_Click(object sender, EventArgs e)
    {
      Close();
    }
    //---------------------------------------------------------------------------

    private void FillWas()
    {
      // Setting SelectedIndex to 0 raises cbWas_SelectedIndexChanged, which clears the grid; with
      // no definitions nothing is selected.
      this.cbWas.Items.Clear();
      if (this.rbKnoten.Checked)
        this.liste = listeKnoten;
      else
        this.liste = listeKante;

      foreach (XmlNode node in this.liste)
      {
        this.cbWas.Items.Add(node.SelectSingleNode("@DisplayName").Value);
      }
      if (this.cbWas.Items.Count > 0)
        this.cbWas.SelectedIndex = 0;
    }
    //---------------------------------------------------------------------------

    private void FillGespeichert()
    {
      this.cbGespeichert.Items.Clear();
      this.listeEinfaerbungen.Clear();

      List<string> lstInvisibleKlassen = FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.InvisibleKlassen;
      if (this.rbKnoten.Checked)
      {
        foreach (XmlNode node in FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectNodes(
          "/Viewdefinition/Einfaerbung[@Objekttyp=\"Knoten\"]"))
        {
          // Nur Auswerten, wenn die KlasseId nicht gequeryed werden soll
          if (node.SelectSingleNode("@InvisibleKlasse") != null && lstInvisibleKlassen.Contains((node.SelectSingleNode("@InvisibleKlasse").Value)))
            continue;

          listeEinfaerbungen.Add(node);
        }
      }
      else
      {
        foreach (XmlNode node in FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.Config.SelectNodes(
          "/Viewdefinition/Einfaerbung[@Objekttyp=\"Kante\"]"))
        {
          // Nur Auswerten, wenn die KlasseId nicht gequeryed werden soll
          if (node.SelectSingleNode("@InvisibleKlasse") != null && lstInvisibleKlassen.Contains((node.SelectSingleNode("@InvisibleKlasse").Value)))
            continue;

          listeEinfaerbungen.Add(node);
        }
      }

      // The prompt placeholder is added only when saved colorings exist; otherwise the combo and
      // its label are hidden.
      if (listeEinfaerbungen != null && listeEinfaerbungen.Count > 0)
        this.cbGespeichert.Items.Add("--- " + Evdania.Viewer.Properties.Resources.BitteSelektieren + " ---");

      foreach (XmlNode node in this.listeEinfaerbungen)
      {
        this.cbGespeichert.Items.Add(node.SelectSingleNode("@DisplayName").Value);
      }

      if (listeEinfaerbungen != null && listeEinfaerbungen.Count > 0)
      {
        cbGespeichert.Visible = true;
        // Index 0 is the placeholder, which cbGespeichert_SelectedIndexChanged ignores.
        cbGespeichert.SelectedIndex = 0;
        lbVordef.Visible = true;
      }
      else
      {
        cbGespeichert.Visible = false;
        lbVordef.Visible = false;
      }
    }
    //---------------------------------------------------------------------------

    private void rbKnoten_CheckedChanged(object sender, EventArgs e)
    {
      // Fires both when rbKnoten is checked and when it is unchecked, so it covers every switch
      // between the two buttons; rbKante has no handler of its own.
      FillGespeichert();
      FillWas();
    }
    //---------------------------------------------------------------------------

    private void btnOk_Click(object sender, EventArgs e)
    {
      // Without a database connection the dialog just closes.
      if (aktuelleDatenbank.DB == null)
      {
        Close();
        return;
      }

      this.Cursor = Cursors.WaitCursor;

      // Runs the selected definition with the ranges typed into the grid; the found counts are
      // written back into the same table.
      Einfaerben(liste[cbWas.SelectedIndex], table, rbKnoten.Checked);

      this.Cursor = Cursors.Default;
    }
    //---------------------------------------------------------------------------

    private void btnReset_Click(object sender, EventArgs e)
    {
      // Restores the default color of every link and node in the database's diagram; without a
      // diagram the dialog closes.
      if (aktuelleDatenbank.NetzDarstellung == null)
      {
        Close();
        return;
      }

      this.Cursor = Cursors.WaitCursor;

      foreach (GoObject _go in aktuelleDatenbank.NetzDarstellung)
      {
        if (_go is DiagramLink)
          (_go as DiagramLink).ResetColor();

        if (_go is DiagramNode)
          (_go as DiagramNode).ResetColor();
      }

      this.Cursor = Cursors.Default;
    }
    //---------------------------------------------------------------------------

    private void grid_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
    {
      // Paints the color cell in its own color; an empty cell (DBNull gives an empty string) is
      // skipped, so the cast to Color is not attempted.
      if (e.Col == 0)
      {
        Object value = grid.Columns[e.Col].CellValue(e.Row);

        if (value != null && value.ToString().Length > 0)
          e.CellStyle.BackColor = (Color)value;
      }
    }
    //---------------------------------------------------------------------------

    private void grid_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
    {
      // Repaints the edited color cell so its new background shows.
      if (e.ColIndex == 0)
        this.grid.Columns[e.ColIndex].RefreshCell();
    }
    //---------------------------------------------------------------------------

    private void grid_Error(object sender, C1.Win.C1TrueDBGrid.ErrorEventArgs e)
    {
      // While focus is on the close button, grid errors are swallowed and the grid continues
      // without a message box; elsewhere the message is shown.
      if (this.ActiveControl != this.btnClose)
      {
        MessageBox.Show(e.Exception.Message);
        e.Handled = true;

      }
      else
      {
        e.Handled = true;
        e.Continue = true;
      }
    }
    //---------------------------------------------------------------------------

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(Gui.Controls.EvdaniaHelp.SecretHelpParentWindow, Evdania.Viewer.Properties.Resources.HelpFile, HelpNavigator.TopicId, Gui.Controls.EvdaniaHelpTopicId.Einfaerben);
    }
    //---------------------------------------------------------------------------

    private void cbWas_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Switching definitions clears the ranges, and a bound column may be left empty only when
      // the command does not use that parameter.
      this.table.Clear();

      string command = liste[cbWas.SelectedIndex].InnerText;

      table.Columns[1].AllowDBNull = !command.Contains("@1");
      table.Columns[2].AllowDBNull = !command.Contains("@2");

      // A manual change of definition resets cbGespeichert to its placeholder; isIdxInternChanged
      // suppresses this when cbGespeichert itself changed cbWas.
      if (this.cbGespeichert.Visible && !this.isIdxInternChanged && this.cbGespeichert.Items.Count > 0)
      {
        this.cbGespeichert.SelectedIndex = 0;
      }
    }
    //---------------------------------------------------------------------------

    private bool isIdxInternChanged = false;

    /// <summary>
    /// Loads a saved coloring: finds the query definition with the same InternerName, selects it in
    /// cbWas, then fills the grid. The order matters because selecting in cbWas clears the table,
    /// so filling first would lose the rows.
    /// </summary>
    private void cbGespeichert_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.cbGespeichert.SelectedIndex > 0)
      {
        // Fülle das Grid mit den Einstellungen entspr. Auswahl in der "cbGespeichert"-Combobox
        XmlNode node = listeEinfaerbungen[cbGespeichert.SelectedIndex - 1];

        // Kompletten internen Namen holen
        string internerName = node.SelectSingleNode("@InternerName").Value;

        // Setze Knoten- oder Liste für die Einfärbungen
        if (rbKnoten.Checked)
          liste = listeKnoten;
        else
          liste = listeKante;

        // Hole den richtigen Index für Selection-Change in der Combobox
        int i = 0;
        // Linear search; for example, definitions X, Y, Z and a saved coloring naming Y give i =
        // 1. Without a match, i ends at liste.Count and the handler returns with the grid
        // unchanged.
        foreach (XmlNode nodeVordef in liste)
        {
          XmlNode attrUseInternerName = nodeVordef.SelectSingleNode("@InternerName");
          if (attrUseInternerName != null && !String.IsNullOrEmpty(attrUseInternerName.Value) && attrUseInternerName.Value == internerName)
          {
            break;
          }
          i++;
        }

        // Wird er nicht gefunden: Return
        if (i >= liste.Count)
          return;

        // Setze die Selection in den Dialog, wenn der Index nicht mit dem selektierten Index korrespondiert.
        if (this.cbWas.SelectedIndex != i)
        {
          // The flag is raised only around this assignment so that cbWas's handler keeps the saved
          // coloring selected.
          isIdxInternChanged = true;
          this.cbWas.SelectedIndex = i;
          isIdxInternChanged = false;
        }
        // Setze die spez. Einfaerben in das Grid
        AddEinfaerbung(node, table);
      }
    }
    //---------------------------------------------------------------------------

    private static void AddEinfaerbung(XmlNode xmlEinfaerbung, DataTable table)
    {
      // Replaces all rows with one row per Bedingung child, leaving the count column empty until
      // Einfaerben runs.
      table.Rows.Clear();

      DataRow neu;

      foreach (XmlNode node in xmlEinfaerbung.SelectNodes("Bedingung"))
      {
        neu = table.NewRow();
        // Each Bedingung supplies R, G, B, Von and Bis attributes; the resulting color is always
        // fully opaque.
        short R = short.Parse(node.SelectSingleNode("@R").Value);
        short G = short.Parse(node.SelectSingleNode("@G").Value);
        short B = short.Parse(node.SelectSingleNode("@B").Value);
        double von = double.Parse(node.SelectSingleNode("@Von").Value);
        double bis = double.Parse(node.SelectSingleNode("@Bis").Value);
        neu[0] = Color.FromArgb(255, R, G, B);
        neu[1] = von;
        neu[2] = bis;
        table.Rows.Add(neu);
      }
    }
    //---------------------------------------------------------------------------

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    //---------------------------------------------------------------------------

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmEinfaerben));
      this.grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
      this.panel1 = new System.Windows.Forms.Panel();
      this.label1 = new System.Windows.Forms.Label();
      this.lbVordef = new System.Windows.Forms.Label();
      this.cbGespeichert = new System.Windows.Forms.ComboBox();
      this.cbWas = new System.Windows.Forms.ComboBox();
      this.rbKante = new System.Windows.Forms.RadioButton();
      this.rbKnoten = new System.Windows.Forms.RadioButton();
      this.panel2 = new System.Windows.Forms.Panel();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnReset = new System.Windows.Forms.Button();
      this.btnOk = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.panel1.SuspendLayout();
      this.panel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // grid
      // 
      resources.ApplyResources(this.grid, "grid");
      this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
      this.grid.Name = "grid";
      this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.grid.PreviewInfo.ZoomFactor = 75D;
      this.grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("grid.PrintInfo.PageSettings")));
      this.grid.Error += new C1.Win.C1TrueDBGrid.ErrorEventHandler(this.grid_Error);
      this.grid.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
      this.grid.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
      this.grid.PropBag = resources.GetString("grid.PropBag");
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.label1);
      this.panel1.Controls.Add(this.lbVordef);
      this.panel1.Controls.Add(this.cbGespeichert);
      this.panel1.Controls.Add(this.cbWas);
      this.panel1.Controls.Add(this.rbKante);
      this.panel1.Controls.Add(this.rbKnoten);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // lbVordef
      // 
      resources.ApplyResources(this.lbVordef, "lbVordef");
      this.lbVordef.Name = "lbVordef";
      // 
      // cbGespeichert
      // 
      this.cbGespeichert.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGespeichert.FormattingEnabled = true;
      resources.ApplyResources(this.cbGespeichert, "cbGespeichert");
      this.cbGespeichert.Name = "cbGespeichert";
      this.cbGespeichert.SelectedIndexChanged += new System.EventHandler(this.cbGespeichert_SelectedIndexChanged);
      // 
      // cbWas
      // 
      this.cbWas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbWas.FormattingEnabled = true;
      resources.ApplyResources(this.cbWas, "cbWas");
      this.cbWas.Name = "cbWas";
      this.cbWas.SelectedIndexChanged += new System.EventHandler(this.cbWas_SelectedIndexChanged);
      // 
      // rbKante
      // 
      resources.ApplyResources(this.rbKante, "rbKante");
      this.rbKante.Name = "rbKante";
      this.rbKante.TabStop = true;
      this.rbKante.UseVisualStyleBackColor = true;
      // 
      // rbKnoten
      // 
      resources.ApplyResources(this.rbKnoten, "rbKnoten");
      this.rbKnoten.Name = "rbKnoten";
      this.rbKnoten.TabStop = true;
      this.rbKnoten.UseVisualStyleBackColor = true;
      this.rbKnoten.CheckedChanged += new System.EventHandler(this.rbKnoten_CheckedChanged);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.btnHelp);
      this.panel2.Controls.Add(this.btnClose);
      this.panel2.Controls.Add(this.btnReset);
      this.panel2.Controls.Add(this.btnOk);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnReset
      // 
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.btnReset.UseVisualStyleBackColor = true;
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // FrmEinfaerben
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.grid);
      this.Controls.Add(this.panel2);
      this.Controls.Add(this.panel1);
      this.Cursor = System.Windows.Forms.Cursors.Default;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "FrmEinfaerben";
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.panel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

  }
  /****************************************************************************/
}
