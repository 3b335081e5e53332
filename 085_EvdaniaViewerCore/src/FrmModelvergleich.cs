/*
 * Lets the user pick two model database files and the tables and views to compare, then runs a
 * comparison table by table through the viewer manager and lists whether each one differs. On
 * load, the check list is filled from the HE-Modell view configuration, keeping only nodes that
 * pass the InternalUse and Stammdaten tests. btnShow_Click walks the tables and views of database
 * A, filters them with the same tests against A's configuration, builds each column map and hands
 * it to OpenVergleichstabelle. The running and canClose flags are shared with btnAbort_Click, and
 * Application.DoEvents inside the loop lets an abort click arrive between tables. The group list
 * is read lazily from database B and reset each time the B browse button is used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;

namespace Evdania.Viewer.Core
{
  using System.IO;
  using System.Xml;
  using Evdania.Extran.Database;
  using Evdania.Gui.Controls;

  /// <summary>
  /// Formular zum Auswählen von Modellen, die verglichen werden sollen.
  /// </summary>
  public partial class FrmModelvergleich : FrmBaseWithViewerLogo
  {
    /// <summary>
    /// Supplies OpenDatabase for both files and OpenVergleichstabelle for each table.
    /// </summary>
    private ViewerManager manager;
    /// <summary>
    /// True while btnShow_Click is comparing; btnAbort_Click clears it, and the loop stops before
    /// the next table.
    /// </summary>
    private bool running;
    /// <summary>
    /// False during a run, so the abort button cannot close the form mid-comparison.
    /// </summary>
    private bool canClose = true;
    /// <summary>
    /// Path for which cbGruppe was last filled; any mismatch with txtB forces a reload on the next
    /// drop-down.
    /// </summary>
    private string lastDbB = string.Empty;
    /// <summary>
    /// Selected group name, passed to every comparison; empty means no group.
    /// </summary>
    private string aktuelleGruppe = string.Empty;

    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="FrmModelvergleich"/> Klasse.
    /// </summary>
    /// <param name="manager">Der Viewer Manager der Anwendung</param>
    public FrmModelvergleich(ViewerManager manager)
    {
      this.InitializeComponent();
      this.manager = manager;
      this.openFileDialog1.DefaultExt = "idbm";
      this.openFileDialog1.Filter = EvdaniaInfo.ModelDatabaseFilterStrict;
    }

    /// <summary>
    /// Anything whose TABLE_TYPE is not exactly TABLE or VIEW, ignoring case, counts as Internal
    /// and is skipped.
    /// </summary>
    private enum ETableType
    {
      Internal = 0,
      Table = 1,
      View = 2
    }

    /// <summary>
    /// Gibt den Pfad der ersten Datenbank zu vergleichenden Datenbank zurück.
    /// </summary>
    public string DatenbankA
    {
      get
      {
        return this.txtA.Text;
      }
    }

    /// <summary>
    /// Gibt den Pfad der zweiten Datenbank zu vergleichenden Datenbank zurück.
    /// </summary>
    public string DatenbankB
    {
      get
      {
        return this.txtB.Text;
      }
    }

    private ETableType GetTableType(DataRow row)
    {
      if (row["TABLE_TYPE"].ToString().ToUpperInvariant() == "TABLE")
      {
        return ETableType.Table;
      }

      if (row["TABLE_TYPE"].ToString().ToUpperInvariant() == "VIEW")
      {
        return ETableType.View;
      }

      return ETableType.Internal;
    }

    /// <summary>
    /// Only the first AddOn node with Art Modellvergleich is used; with none, the returned function
    /// answers false for every table and property.
    /// </summary>
    private Func<string, string, bool> GetPropertyCheckFunction(ViewModus currentViewMode)
    {
      IModellvergleichPropertyCheck? worker = null;

      foreach (XmlNode item in currentViewMode.Config.SelectNodes(@"/Viewdefinition/AddOn[@Art=""Modellvergleich""]"))
      {
        var assembly = item.SelectSingleNode("@Assembly");
        var klasse = item.SelectSingleNode("@Klasse");

        worker = ExtraFabrik.GetInterface<IModellvergleichPropertyCheck>(assembly.Value, klasse.Value);
        break;
      }

      return (tableName, propName) => worker != null ? worker.IsDependantProperty(tableName, propName) : false;
    }

    private void btnShow_Click(object sender, EventArgs e)
    {
      try
      {
        // Returns silently unless both paths are filled in and both files exist.
        if (string.IsNullOrEmpty(this.txtA.Text) || string.IsNullOrEmpty(this.txtB.Text))
        {
          return;
        }

        if (!File.Exists(this.txtA.Text) || !File.Exists(this.txtB.Text))
        {
          return;
        }

        this.Cursor = Cursors.WaitCursor;
        this.running = true;
        this.canClose = false;
        this.status.Text = string.Format(Properties.Resources.OeffneDatenbank, "A");
        var dbWorkerA = this.manager.OpenDatabase(this.DatenbankA);
        this.status.Text = string.Format(Properties.Resources.OeffneDatenbank, "B");
        var dbWorkerB = this.manager.OpenDatabase(this.DatenbankB);
        this.status.Text = string.Empty;
        this.Cursor = Cursors.Default;
        // Both databases must contain the HE-Modell result type, otherwise the flags are reset and
        // an error is shown.
        if (!dbWorkerA.HasResultType("HE-Modell") || !dbWorkerB.HasResultType("HE-Modell"))
        {
          this.running = false;
          this.canClose = true;
          MessageBox.Show(Properties.Resources.ModellvergleichFehler);
          return;
        }

        if (!this.running)
        {
          this.canClose = true;
          return;
        }

        // Only A's configuration decides which tables and columns are compared.
        var configA = dbWorkerA.CurrentMode;
        if (configA == null || configA.Config == null)
        {
          this.running = false;
          this.canClose = true;
          return;
        }

        this.Cursor = Cursors.WaitCursor;

        // Switches the form into result mode; nothing here re-enables these controls, so one form
        // instance runs a single comparison.
        this.btnShow.Enabled = false;
        this.btnA.Enabled = false;
        this.btnB.Enabled = false;
        this.txtA.ReadOnly = true;
        this.txtB.ReadOnly = true;
        this.lstResult.Visible = true;
        this.lstResult.Size = new System.Drawing.Size(this.lstResult.Size.Width, this.lstAuswahl.Size.Height);
        this.gbAuswahl.Visible = false;
        this.lstAuswahl.Visible = false;
        this.gbOptionen.Enabled = false;
        this.btnShow.Visible = false;
        this.lblGruppe.Enabled = this.cbGruppe.Enabled = false;

        // From now on the first click of this button stops the run and a later click closes the
        // form.
        this.btnAbort.Text = Properties.Resources.Schliessen;
        Application.DoEvents();

        var tableListA = dbWorkerA.DB.GetTablesAndViews();
        bool isTable = false;

        // Tags hold the internal table names, not the display texts.
        HashSet<string> selectedTables = new HashSet<string>();
        foreach (ListViewItem item in this.lstAuswahl.Items)
        {
          if (item.Checked)
          {
            selectedTables.Add(item.Tag.ToString());
          }
        }

        // Stays null when dependent changes should be shown, so no column is hidden as dependent.
        Func<string, string, bool>? isDepProperty = null;

        if (!this.chkShowDependantChanges.Checked)
        {
          isDepProperty = this.GetPropertyCheckFunction(configA);
        }

        foreach (DataRow rowTable in tableListA.Rows)
        {
          if (!this.running)
          {
            break;
          }

          var type = this.GetTableType(rowTable);
          if (type == ETableType.Internal)
          {
            continue;
          }

          isTable = type == ETableType.Table;

          var tabelle = rowTable["TABLE_NAME"].ToString().ToUpperInvariant();
          // The check list only filters when it is enabled; both sides are upper-cased, so the
          // match ignores case.
          if (this.lstAuswahl.Enabled && selectedTables.All(st => st.ToUpperInvariant() != tabelle))
          {
            continue;
          }

          var displayTableName = tabelle;

          if (tabelle.Contains('$'))
          {
            continue;
          }

          string query;

          // The query uses the upper-cased name, so the configuration's Name attribute must match
          // it exactly; a table read as "Abc" only matches Name="ABC".
          if (isTable)
          {
            query = $@"/Viewdefinition/Tabelle[@Name=""{tabelle}""]";
          }
          else
          {
            query = $@"/Viewdefinition/Ansicht[@Name=""{tabelle}""]";
          }

          // The follow-up queries start with a slash and are absolute, so they read the whole
          // configuration document regardless of this attribute node.
          var workerAttribute = configA.Config.SelectSingleNode(query)?.SelectSingleNode("@Name");
          if (workerAttribute == null)
          {
            continue;
          }

          // attributes maps each column to whether it takes part in the comparison; sequence keeps
          // configuration order, e.g. the first three columns get 0, 1 and 2. A repeated column
          // name makes Add throw, and the outer catch then ends the whole run.
          var attributes = new Dictionary<string, bool>();
          var sequence = new Dictionary<string, int>();
          int seqNum = 0;

          var objektTyp = string.Empty;

          // system table ?
          var intern = workerAttribute.SelectSingleNode(query + "/@InternalUse");
          // Internal tables are compared only when HE7intern returns true.
          if (intern != null && bool.Parse(intern.Value) && !HelperClassBase.HE7intern())
          {
            continue;
          }

          // Only tables flagged Stammdaten="true" are compared.
          var stammdaten = workerAttribute.SelectSingleNode(query + "/@Stammdaten");
          if (stammdaten == null || !bool.Parse(stammdaten.Value))
          {
            continue;
          }

          var attributeName = workerAttribute.SelectSingleNode(query + "/@Name");
          var displayName = workerAttribute.SelectSingleNode(query + "/@DisplayName");

          if (displayName != null)
          {
            displayTableName = displayName.Value;
          }

          foreach (var worker in workerAttribute.SelectNodes(query + "/Spalte"))
          {
            var colName = ((XmlNode)worker).SelectSingleNode("@Name");

            if (colName == null)
            {
              continue;
            }

            var name = colName.Value;

            var visible = ((XmlNode)worker).SelectSingleNode("@Visible");
            // Columns with Visible="false" are left out completely, while KeinStammattribut
            // columns stay in but are not checked.
            if (visible != null && !bool.Parse(visible.Value))
            {
              continue;
            }

            bool check = true;
            var keinStammattribut = ((XmlNode)worker).SelectSingleNode("@KeinStammattribut");

            if (keinStammattribut != null && bool.Parse(keinStammattribut.Value))
            {
              check = false;
            }

            if (isDepProperty != null)
            {
              // The dependency lookup key is the configured name for tables and the Objekttyp
              // attribute for views.
              objektTyp = isTable ? attributeName.Value : workerAttribute.SelectSingleNode(query + "/@Objekttyp").Value;

              if (isDepProperty(objektTyp, colName.Value))
              {
                check = false;
              }
            }

            attributes.Add(name, check);
            sequence.Add(name, seqNum++);
          }

          // The row is added before comparing, so the user sees which table is being processed.
          var item = this.lstResult.Items.Add(displayTableName);

          item.EnsureVisible();
          Application.DoEvents();

          Func<string, bool>? isHiddenProp = null;

          if (isDepProperty != null)
          {
            // Captures objektTyp as set by the column loop; for a table without columns it stays
            // empty.
            isHiddenProp = (s) => isDepProperty(objektTyp, s);
          }

          // Returns true when differences were found, which selects the text of the result column.
          var hasDifferences = this.manager.OpenVergleichstabelle(
            configA,
            dbWorkerA,
            dbWorkerB,
            tabelle,
            displayTableName,
            attributes,
            sequence,
            workerAttribute,
            isTable,
            this.aktuelleGruppe,
            this.chkIgnorieren.Checked,
            this.chkIgnoreNull.Checked,
            isHiddenProp,
            this.chkOnlyShowChangedColumns.Checked);

          if (hasDifferences)
          {
            item.SubItems.Add(Properties.Resources.ModellVergleichUnterschied);
          }
          else
          {
            item.SubItems.Add(Properties.Resources.ModellVergleichGleich);
          }

          // Pending messages are processed here as well, which is where an abort click takes
          // effect before the next table.
          this.Activate();
          Application.DoEvents();
        }
      }
      catch (Exception ex)
      {
        // Any exception ends the loop, but the cleanup below still runs.
        MessageBox.Show(ex.Message);
      }

      // Runs on every path except the early returns, leaving the form closable.
      this.running = false;
      this.canClose = true;
      this.Cursor = Cursors.Default;
      this.status.Text = Properties.Resources.Fertig;
      this.Activate();
    }

    private void btnA_Click(object sender, EventArgs e)
    {
      // Starts the dialog at the current path.
      this.openFileDialog1.FileName = this.txtA.Text;
      if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        this.txtA.Text = this.openFileDialog1.FileName;
      }
    }

    private void btnB_Click(object sender, EventArgs e)
    {
      this.openFileDialog1.FileName = this.txtB.Text;
      if (this.openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
      {
        this.txtB.Text = this.openFileDialog1.FileName;
      }

      // Group state is reset even when the dialog is cancelled; chkIgnorieren stays disabled until
      // a group is chosen.
      this.cbGruppe.Items.Clear();
      this.lastDbB = string.Empty;
      this.aktuelleGruppe = string.Empty;
      this.chkIgnorieren.Checked = false;
      this.chkIgnorieren.Enabled = false;
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      // A click during a run only requests the stop; closing needs a second click.
      if (this.running)
      {
        this.running = false;
        return;
      }

      if (this.canClose)
      {
        this.Close();
      }
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Modelvergleich);
    }

    /// <summary>
    /// Applies the same InternalUse and Stammdaten tests as btnShow_Click, so the list offers only
    /// tables that can be compared; a node without Name throws.
    /// </summary>
    private void CheckNode(XmlNode xmlNode, Action<string, string> addNodeToSelection)
    {
      var attributeName = xmlNode.SelectSingleNode("@Name").Value;
      var displayName = attributeName;
      var intern = xmlNode.SelectSingleNode("@InternalUse");

      if (intern != null && bool.Parse(intern.Value) && !HelperClassBase.HE7intern())
      {
        return;
      }

      var stammdaten = xmlNode.SelectSingleNode("@Stammdaten");
      if (stammdaten == null || !bool.Parse(stammdaten.Value))
      {
        return;
      }

      var attDisplay = xmlNode.SelectSingleNode("@DisplayName");

      if (attDisplay != null)
      {
        displayName = attDisplay.Value;
      }

      addNodeToSelection(attributeName, displayName);
    }

    /// <summary>
    /// Items start checked, and the list sorts them by display text.
    /// </summary>
    private void addNodeToSelection(string tableName, string displayName)
    {
      var itemAuswahl = this.lstAuswahl.Items.Add(displayName);
      itemAuswahl.Tag = tableName;
      itemAuswahl.Checked = true;
    }

    private void FrmModelvergleich_Load(object sender, EventArgs e)
    {
      // Without this configuration the check list is disabled and every qualifying table is
      // compared.
      var xmlDoc = ConfigFile.OpenXMLWithInclude("HE-Modell.view.config.xml", false);
      if (xmlDoc != null)
      {
        foreach (var workerTab in xmlDoc.SelectNodes(@"/Viewdefinition/Tabelle"))
        {
          this.CheckNode((XmlNode)workerTab, addNodeToSelection);
        }

        foreach (var workerView in xmlDoc.SelectNodes(@"/Viewdefinition/Ansicht"))
        {
          this.CheckNode((XmlNode)workerView, addNodeToSelection);
        }
      }
      else
      {
        this.lstAuswahl.Enabled = false;
      }
    }

    /// <summary>
    /// Checks every table in the list.
    /// </summary>
    private void cmdAlle_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item in this.lstAuswahl.Items)
      {
        item.Checked = true;
      }
    }

    /// <summary>
    /// Unchecks every table in the list.
    /// </summary>
    private void cmdAuswahlKeine_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item in this.lstAuswahl.Items)
      {
        item.Checked = false;
      }
    }

    /// <summary>
    /// Groups are reloaded only when path B has changed since the last load or the list was reset
    /// by btnB_Click. The empty first entry
    /// stands for no group.
    /// </summary>
    private void cbGruppe_DropDown(object sender, EventArgs e)
    {
      if (this.lastDbB != this.txtB.Text)
      {
        this.lastDbB = this.txtB.Text;
        this.cbGruppe.Items.Clear();
        // The empty entry is added even if the file is missing or unreadable.
        this.cbGruppe.Items.Add(string.Empty);

        if (!string.IsNullOrEmpty(this.lastDbB) && System.IO.File.Exists(this.lastDbB))
        {
          DirectDatabase dbWorkerB = new DirectDatabase();
          dbWorkerB.Open(lastDbB);

          try
          {
            // Errors while reading the groups are ignored, leaving whatever entries were added
            // before the failure.
            var reader = dbWorkerB.ReadSelect("SELECT NAME FROM GRUPPE order BY NAME");
            while (reader.Read())
            {
              this.cbGruppe.Items.Add(reader.GetString(0));
            }

            reader.Close();
          }
          catch (Exception)
          {
          }

          dbWorkerB.Close();
        }
      }
    }

    private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.cbGruppe.SelectedItem != null)
      {
        this.aktuelleGruppe = this.cbGruppe.SelectedItem.ToString();
      }
      else
      {
        this.aktuelleGruppe = string.Empty;
      }

      // Group-only options make sense only with a group selected.
      this.chkIgnorieren.Enabled = !string.IsNullOrEmpty(this.aktuelleGruppe);
    }

    private void txtB_DragDrop(object sender, DragEventArgs e)
    {
      // A null result leaves the current path unchanged; dropping on B does not reset the groups,
      // but the changed path forces a reload on the next drop-down.
      string file = HelperClassGeneral.GetDropFile(e);
      if (file != null)
      {
        this.txtB.Text = file;
      }
    }

    private void txtB_DragEnter(object sender, DragEventArgs e)
    {
      // Same file check as for A, restricted to the .idbm extension.
      HelperClassGeneral.DragEnterFile(e, ".idbm");
    }

    private void txtA_DragEnter(object sender, DragEventArgs e)
    {
      HelperClassGeneral.DragEnterFile(e, ".idbm");
    }

    private void txtA_DragDrop(object sender, DragEventArgs e)
    {
      string file = HelperClassGeneral.GetDropFile(e);

      if (file != null)
      {
        this.txtA.Text = file;
      }
    }

    /// <summary>
    /// Flips every check, so checked tables become unchecked and vice versa.
    /// </summary>
    private void cmdAuswahUmkehr_Click(object sender, EventArgs e)
    {
      foreach (ListViewItem item in this.lstAuswahl.Items)
      {
        item.Checked = !item.Checked;
      }
    }
  }
}
