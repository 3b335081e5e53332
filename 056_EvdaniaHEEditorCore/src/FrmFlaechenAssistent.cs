/*
 * Runs a WinForms wizard that generates catchment areas (FlaecheDO) for pipe sections from one
 * shared parameter template. The constructor makes sure every pipe that is not a Q or H regulator
 * has a HaltungHystemDO with a computed area. Load then binds those records to the grid and fills
 * the group filter and the parameter combos. The user ticks rows (Erzeugen), can set the
 * impervious share in bulk, and picks the model type and values. btnExecute_Click then parses the
 * inputs into one HysParParametersatzDO and replaces the areas of every ticked record. The
 * executed flag carries the outcome to the dialog result set on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core.Properties;
using Evdania.IO;

namespace Evdania.HE_Editor.Core
{
  public class FrmFlaechenAssistent : FrmBasis
  {
    /// <summary>
    /// Project model that supplies the pipes, records, groups and runoff parameter sets, and
    /// creates new entities.
    /// </summary>
    private EvdaniaSystem extranSystem;
    /// <summary>
    /// Records shown in the grid, filled in Load. Bulk actions and generation walk this whole list,
    /// so rows hidden by the group filter are changed too.
    /// </summary>
    private BindingList<HaltungHystemDO> haltungsliste;
    private ContextMenuStrip cmnu;
    private ToolStripItem cmnuMehrfachzuweisung;
    private ToolStripItem cmnuKopieren;

    /// <summary>
    /// Set after at least one successful generation run, so btnClose_Click returns OK and the
    /// caller knows the model changed.
    /// </summary>
    private bool executed;
    private System.ComponentModel.IContainer components;
    private Button btnClose;
    private Button btnExecute;
    private Button btnHelp;
    private Panel panel2;
    private Panel panel3;
    private EvdaniaGrid grid;
    private BindingSource bindingSource1;
    private ErrorProvider errorProvider1;
    private Button cmdInvert;
    private Button cmdKeine;
    private Button cmdAlle;
    private ComboBox cbGruppe;
    private Label label1;
    private TabControl tabControl1;
    private TabPage tabPage1;
    private TabPage tabPage2;
    private Panel panel5;
    private Panel panel4;
    private Button btnBefestigungsgrad;
    private ToolTip toolTip1;
    private TextBox txtBefestigungsgrad;
    private Label label2;
    private Label label3;
    private TabControl tabControl2;
    private GroupBox groupBox1;
    private RadioButton rbEinzelereignis;
    private RadioButton rbKontinuierlich;
    private TabPage tabBefestigt;
    private TabPage tabUnbefestigt;
    private Label lblSpeicherkonstanteMinU;
    private TextBox txtSpeicherkonstanteU;
    private Label lblSpeicherkonstanteU;
    private TextBox txtSpeicheranzahlU;
    private Label lblSpeicheranzahlU;
    private TextBox txtFliesszeitparameterU;
    private Label label4;
    private Label lblSpeicherkonstanteMinD;
    private TextBox txtSpeicherkonstanteD;
    private Label lblSpeicherkonstanteD;
    private TextBox txtSpeicheranzahlD;
    private Label lblSpeicheranzahlD;
    private TextBox txtFliesszeitParameterD;
    private Label label11;
    private ComboBox cbParameterU1;
    private ComboBox cbParameterD1;
    private Label label5;
    private Label label6;

    public FrmFlaechenAssistent(EvdaniaSystem evdaniaSystem)
    {
      this.InitializeComponent();
      // Later handlers read from extranSystem, so it must be assigned before the pipe loop and
      // before Load runs.
      this.extranSystem = evdaniaSystem;

      // Default for the permeable flow-time field; the value is formatted with the current UI
      // culture, so it matches the parsing done later.
      this.txtFliesszeitParameterD.Text = string.Format(CultureInfo.CurrentUICulture, "{0}", 2.3);

      // manuelles Kontextmenue erzeugen
      this.cmnu = new ContextMenuStrip();

      this.cmnuMehrfachzuweisung = this.cmnu.Items.Add(Resources.Mehrfachzuweisung);
      this.cmnuMehrfachzuweisung.Click += new EventHandler(this.cmnuMehrfachzuweisung_Click);

      this.cmnuKopieren = this.cmnu.Items.Add(Resources.KontextMenuKopieren);
      this.cmnuKopieren.Click += new EventHandler(this.KopierenMenuItem_Click);

      this.grid.ContextMenuStrip = this.cmnu;
      // Opening, not Click, lets cmnu_Popup enable or disable multi-assignment for the column
      // under the cursor each time the menu opens.
      this.cmnu.Opening += new System.ComponentModel.CancelEventHandler(this.cmnu_Popup);

      //Haftungshystemobjekte erstellen
      List<RohrDO> rohre = this.extranSystem.GetList<RohrDO>();
      // This list is fetched once before the loop, so Find only sees records that existed
      // beforehand. Records created below are not added to it.
      List<HaltungHystemDO> haltungen = this.extranSystem.GetList<HaltungHystemDO>();

      foreach (RohrDO rohr in rohre)
      {
        // Regulators get no record and no area calculation.
        if (rohr is QReglerDO || rohr is HReglerDO)
          continue;

        // Matches by object reference on RohrRef, so each pipe pairs with at most the first record
        // pointing at it.
        HaltungHystemDO haltung = haltungen.Find(h => h.RohrRef == rohr);

        if (haltung == null)
        {
          // New records take the pipe name. cbGruppe_SelectedIndexChanged relies on this, because
          // its filter tests group element names against the Name column.
          haltung = this.extranSystem.CreateEntity<HaltungHystemDO>();
          haltung.Name = rohr.Name;
          haltung.RohrRef = rohr;
        }

        // Recomputed for existing records as well, so the grid shows current areas every time the
        // wizard opens.
        rohr.CalcHaltungsflaeche(haltung);
      }
    }
    private AbflussParameterDO GetAbfluss(ComboBox cb)
    {
      // Throws when nothing is selected. In btnExecute_Click this lands in the inner catch and its
      // message is shown.
      string name = cb.SelectedItem.ToString();
      return this.extranSystem.GetByName<AbflussParameterDO>(name);
    }

    private void btnExecute_Click(object sender, EventArgs e)
    {
      // Nothing is changed unless the user confirms with OK.
      if (MessageBox.Show(Resources.FlaechenErzeugen, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.OK)
        return;

      try
      {
        // One template is shared by every generated area, so all ticked records get identical
        // parameters.
        HysParParametersatzDO vorlage = new HysParParametersatzDO();

        try
        {
          // The event model needs only the two flow-time parameters. The continuous model below
          // also needs store counts and store constants for both area types.
          if (this.rbEinzelereignis.Checked)
          {
            if (string.IsNullOrEmpty(this.txtFliesszeitparameterU.Text)
              || string.IsNullOrEmpty(this.txtFliesszeitParameterD.Text))
            {
              MessageBox.Show(Resources.FlaechenAssiWertBenoetigt);
              return;
            }
          }

          if (this.rbKontinuierlich.Checked)
          {
            if (string.IsNullOrEmpty(this.txtSpeicheranzahlU.Text)
                || string.IsNullOrEmpty(this.txtSpeicheranzahlD.Text)
                || string.IsNullOrEmpty(this.txtSpeicherkonstanteU.Text)
                || string.IsNullOrEmpty(this.txtSpeicherkonstanteD.Text)
                || string.IsNullOrEmpty(this.txtSpeicherkonstanteD.Text)
                || string.IsNullOrEmpty(this.txtFliesszeitParameterD.Text)
                || string.IsNullOrEmpty(this.txtFliesszeitparameterU.Text)
                || string.IsNullOrEmpty(this.txtFliesszeitParameterD.Text)
           )
            {
              MessageBox.Show(Resources.FlaechenAssiWertBenoetigt);
              return;
            }
          }

          // The UI culture is used for parsing, matching how the constructor formatted the
          // default. With a German UI, for example, "2,3" parses to 2.3.
          CultureInfo currentCulture = CultureInfo.CurrentUICulture;

          if (this.rbEinzelereignis.Checked)
          {
            vorlage.Modellansatz = HystemParametersatzDO.EHystemModellAnsatz.EREIGNIS;
          }
          else
          {
            vorlage.Modellansatz = HystemParametersatzDO.EHystemModellAnsatz.KONTINUIERLICH;

            vorlage.SpeicheranzahlU = double.Parse(this.txtSpeicheranzahlU.Text, currentCulture);
            vorlage.SpeicheranzahlD = double.Parse(this.txtSpeicheranzahlD.Text, currentCulture);

            vorlage.SpeicherkonstanteU = double.Parse(this.txtSpeicherkonstanteU.Text, currentCulture);
            vorlage.SpeicherkonstanteD = double.Parse(this.txtSpeicherkonstanteD.Text, currentCulture);
          }

          vorlage.FliesszeitParameterU = double.Parse(this.txtFliesszeitparameterU.Text, currentCulture);
          vorlage.FliesszeitParameterD = double.Parse(this.txtFliesszeitParameterD.Text, currentCulture);

          //Parametersätze
          vorlage.ParametersatzUndurchlaessig = GetAbfluss(this.cbParameterU1);
          vorlage.ParametersatzDurchlaessig = GetAbfluss(this.cbParameterD1);

        } // try
        catch (Exception exc)
        {
          MessageBox.Show(exc.Message);
          return;
        } // catch

        this.Cursor = Cursors.WaitCursor;

        int counter = 0;

        // Walks the full list, not the filtered view, so ticked rows hidden by the group filter
        // are generated too.
        foreach (HaltungHystemDO haltung in this.haltungsliste)
        {
          if (haltung.Erzeugen)
          {
            // The token scope wraps the delete and the create, so the per-record section
            // calculation is interrupted for both steps.
            using (FlaecheDO.GetInterruptHaltungsberechnungToken())
            {
              // Removes earlier assistant areas first, so running the wizard twice replaces the
              // areas instead of doubling them.
              haltung.FlaechenLoeschenAssi();
              FlaecheDO.CreateFromHaltung(vorlage, haltung, false /* Aufsplittung in Teilflächen */);
            }
            // Counts processed records, not created areas. The message below reports this number.
            counter++;
          }
        } // foreach

        this.grid.Refresh();

        this.Cursor = Cursors.Default;
        this.executed = true;

        MessageBox.Show(string.Format(Resources.FlaechenErzeugt, counter));

      } // try
      catch (Exception exc)
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(exc.Message);
      }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      // Assigning DialogResult closes the modal form. OK tells the caller that generation ran at
      // least once.
      this.DialogResult = (this.executed ? System.Windows.Forms.DialogResult.OK : System.Windows.Forms.DialogResult.Cancel);
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HystemExtran.FlaechenAssistent);
    }

    private void FrmFlaechenAssistent_Load(object sender, EventArgs e)
    {
      // Records added by the constructor appear here only if extranSystem returns them from this
      // call.
      this.haltungsliste = this.extranSystem.GetBindingList<HaltungHystemDO>();

      this.bindingSource1.DataSource = this.haltungsliste;
      this.grid.DefaultEntity = BaseEntity.CreateEntity<HaltungHystemDO>();

      this.grid.DataSource = this.bindingSource1;
      this.errorProvider1.DataSource = this.bindingSource1;

      // Restricts the csWert cell editor to a drop-down of 1 to 4, and cwWert below to 1 to 5.
      this.grid.Columns["csWert"].ValueItems.Presentation = C1.Win.TrueDBGrid.PresentationEnum.ComboBox;
      this.grid.Columns["csWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("1", "1"));
      this.grid.Columns["csWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("2", "2"));
      this.grid.Columns["csWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("3", "3"));
      this.grid.Columns["csWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("4", "4"));

      this.grid.Columns["cwWert"].ValueItems.Presentation = C1.Win.TrueDBGrid.PresentationEnum.ComboBox;
      this.grid.Columns["cwWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("1", "1"));
      this.grid.Columns["cwWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("2", "2"));
      this.grid.Columns["cwWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("3", "3"));
      this.grid.Columns["cwWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("4", "4"));
      this.grid.Columns["cwWert"].ValueItems.Values.Add(new C1.Win.TrueDBGrid.ValueItem("5", "5"));

      BindingList<GruppeDO> gruppenliste = this.extranSystem.GetBindingList<GruppeDO>();

      // The "(all)" entry is added only when groups exist. If there are none, the combo stays
      // empty and is disabled.
      if (gruppenliste.Count > 0)
        this.cbGruppe.Items.Add("(" + Resources.Alle + ")");

      foreach (GruppeDO gruppe in gruppenliste)
        this.cbGruppe.Items.Add(gruppe.Name);

      if (this.cbGruppe.Items.Count > 0)
        this.cbGruppe.SelectedIndex = 0;

      if (gruppenliste.Count == 0)
        this.cbGruppe.Enabled = false;

      // InitParameter shows or hides the store fields for the preselected model, and
      // InitNeigungsklassen may disable btnExecute.
      this.InitParameter();
      this.InitNeigungsklassen();
    }

    private void cmdAlle_Click(object sender, EventArgs e)
    {
      // Suspending binding avoids a grid update for every row while all flags change.
      this.grid.SuspendBinding();

      foreach (HaltungHystemDO haltung in this.haltungsliste)
        haltung.Erzeugen = true;

      this.grid.ResumeBinding();
    }

    private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Filters are cleared first, so choosing "(all)" or an unknown name shows every row.
      this.bindingSource1.Filter = string.Empty;
      this.grid.Filterbedingung = string.Empty;
      this.grid.ClearFilter();

      GruppeDO gruppe = extranSystem.GetByName<GruppeDO>(cbGruppe.SelectedItem.ToString());
      if (gruppe != null)
      {
        try
        {
          // Only assignments of pipe elements count, because grid rows are named after their
          // pipes.
          BindingList<GruppenzuordnungDO> gruppenzuordnungen =
            extranSystem.GetBindingList<GruppenzuordnungDO>(delegate(GruppenzuordnungDO gz)
            { return gz.GruppeRef.Equals(gruppe) && gz.Elementtyp.Equals("RohrDO"); });

          String filterausdruck = String.Empty;
          List<String> elementnamenF = new List<string>();
          if (gruppenzuordnungen.Count > 0)
          {
            foreach (GruppenzuordnungDO gz in gruppenzuordnungen)
              elementnamenF.Add(gz.Element);
          }
          else
          { // keine Gruppenzuordnungen in Gruppe -> Platzhalter im Filter, damit nichts angezeigt wird
            // An empty group would otherwise produce an empty filter and show all rows. The
            // placeholder name matches no row, so the grid shows nothing.
            elementnamenF.Add("__keinElementInDieserGruppe__");
          }
          filterausdruck = Evdania.Gui.Forms.HelperClass.GetGridFilterAusdruck(elementnamenF, "Name");

          this.bindingSource1.Filter = filterausdruck;
          this.grid.Filterbedingung = filterausdruck;
        }
        catch (Exception exc)
        {
          MessageBox.Show(exc.Message);
        }
      }
    }

    private void cmdKeine_Click(object sender, EventArgs e)
    {
      this.grid.SuspendBinding();

      foreach (HaltungHystemDO haltung in this.haltungsliste)
        haltung.Erzeugen = false;

      this.grid.ResumeBinding();
    }

    private void cmdInvert_Click(object sender, EventArgs e)
    {
      this.grid.SuspendBinding();

      foreach (HaltungHystemDO haltung in this.haltungsliste)
        haltung.Erzeugen = !haltung.Erzeugen;

      this.grid.ResumeBinding();
    }

    private void cmnu_Popup(object sender, EventArgs e)
    {
      int col = this.grid.Col;

      // Multi-assignment is blocked on the Name column, on locked columns, and while the grid
      // holds an uncommitted edit whose value might not be the one copied.
      if (this.grid.Splits[0].DisplayColumns[col].DataColumn.DataField == "Name" ||
          this.grid.Splits[0].DisplayColumns[col].Locked ||
          this.grid.DataChanged)
      {
        this.cmnuMehrfachzuweisung.Enabled = false;
      }
      else
      {
        this.cmnuMehrfachzuweisung.Enabled = true;
      }
    }

    private void cmnuMehrfachzuweisung_Click(object sender, EventArgs e)
    {
      int col = this.grid.Col;

      // The value comes from the current row, which grid_MouseUp moved to the row that was
      // right-clicked.
      object value = this.grid.Splits[0].DisplayColumns[col].DataColumn.Value;
      string propertyName = this.grid.Splits[0].DisplayColumns[col].DataColumn.DataField;

      if (propertyName == "Name")
        return;

      // Text used only in the confirmation message. A null value is still assigned as null.
      string valueText = (value == null ? "Null" : value.ToString());

      if (MessageBox.Show(
            string.Format(Resources.FrageAllenElementenWertZuweisen, valueText,
              this.grid.Splits[0].DisplayColumns[col].DataColumn.Caption), this.Text + " " + Resources.Mehrfachzuweisung,
            MessageBoxButtons.OKCancel) != DialogResult.OK)
        return;

      // Sets the property named by the column's DataField on every record, including rows hidden
      // by the filter and unticked rows.
      foreach (HaltungHystemDO haltung in this.haltungsliste)
        haltung.SetPropertyValue(propertyName, value);

      this.grid.Invalidate();
    }

    private void grid_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;

      // The menu is detached outside the data area, so right-clicking headers or empty space shows
      // nothing.
      if (this.grid.PointAt(e.X, e.Y) != C1.Win.TrueDBGrid.PointAtEnum.AtDataArea)
      {
        this.grid.ContextMenuStrip = null;
        return;
      }

      this.grid.ContextMenuStrip = this.cmnu;
    }

    private void grid_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Right)
        return;

      // Moves the current row to the clicked one, so multi-assignment copies the value the user
      // clicked on.
      this.grid.Row = this.grid.RowContaining(e.Y);
    }

    private void btnBefestigungsgrad_Click(object sender, EventArgs e)
    {
      double befestigungsgrad = 0.0;

      try
      {
        befestigungsgrad = Double.Parse(this.txtBefestigungsgrad.Text, CultureInfo.CurrentUICulture);
      }
      catch (Exception exc)
      {
        MessageBox.Show(exc.Message);
        return;
      }

      // The input is a percentage, and 0 and 100 are allowed.
      if (befestigungsgrad < 0.0 || befestigungsgrad > 100.0)
      {
        MessageBox.Show(Resources.FalscherBefestigungsgrad);
        return;
      }

      // For example, 35 becomes 0.35, and a record with Gesamtflaeche 2.0 gets
      // UndurchlaessigeFlaeche 0.7.
      befestigungsgrad /= 100.0;

      this.grid.SuspendBinding();

      // Only ticked records change, including ticked rows hidden by the group filter.
      foreach (HaltungHystemDO haltung in this.haltungsliste)
        if (haltung.Erzeugen)
          haltung.UndurchlaessigeFlaeche = haltung.Gesamtflaeche * befestigungsgrad;

      this.grid.ResumeBinding();
    }

    private void rbEinzelereignis_CheckedChanged(object sender, EventArgs e)
    {
      // Both radio buttons are wired to this handler, so switching in either direction updates the
      // visibility.
      this.InitParameter();
    }

    private void InitParameter()
    {
      // Store counts and constants apply only to the continuous model. The flow-time fields and
      // parameter combos stay visible in both models.
      var visible = this.rbKontinuierlich.Checked;

      this.txtSpeicheranzahlD.Visible = visible;
      this.txtSpeicheranzahlU.Visible = visible;
      this.txtSpeicherkonstanteD.Visible = visible;
      this.txtSpeicherkonstanteU.Visible = visible;

      this.lblSpeicheranzahlD.Visible = visible;
      this.lblSpeicheranzahlU.Visible = visible;
      this.lblSpeicherkonstanteD.Visible = visible;
      this.lblSpeicherkonstanteU.Visible = visible;
      this.lblSpeicherkonstanteMinD.Visible = visible;
      this.lblSpeicherkonstanteMinU.Visible = visible;
    }

    private void InitNeigungsklassen()
    {
      this.cbParameterD1.Items.Clear();
      this.cbParameterU1.Items.Clear();

      List<AbflussParameterDO> parameterList = this.extranSystem.GetList<AbflussParameterDO>();

      foreach (AbflussParameterDO ap in parameterList)
      {
        // Sets of type Befestigt fill the impervious (U) combo. Every other type goes to the
        // permeable (D) combo.
        if (ap.Typ == ETypFlaechenArt.Befestigt)
          this.cbParameterU1.Items.Add(ap.Name);
        else
          this.cbParameterD1.Items.Add(ap.Name);
      }

      if (this.cbParameterD1.Items.Count > 0)
        this.cbParameterD1.SelectedIndex = 0;

      if (this.cbParameterU1.Items.Count > 0)
        this.cbParameterU1.SelectedIndex = 0;

      // Generation needs a set from each combo, so without both the user is told and Execute stays
      // disabled for this session.
      if (this.cbParameterD1.Items.Count == 0 || this.cbParameterU1.Items.Count == 0)
      {
        MessageBox.Show(Resources.KeineAbflussparameter);
        this.btnExecute.Enabled = false;
      }
    }

    private void KopierenMenuItem_Click(object sender, EventArgs e)
    {
      this.Cursor = Cursors.WaitCursor;

      MemoryStream stream = new MemoryStream();

      CSVWriter csvWriter = new CSVWriter(stream);
      csvWriter.Separator = CSVWriter.SeparatorType.Tab;

      // Writes the grid as tab-separated text, a format that pastes into spreadsheet cells.
      Evdania.Gui.Forms.HelperClass.SchreibeCSVZeilen(this.grid, this.Text, csvWriter, false, true, true);

      stream.Flush();

      StreamReader reader = new StreamReader(stream);
      // The writer leaves the stream at its end, so it must be rewound before reading or ReadToEnd
      // returns nothing.
      reader.BaseStream.Seek(0, SeekOrigin.Begin);
      string gridContent = reader.ReadToEnd();

      // Clipboard.SetText rejects an empty string, so the copy is skipped when there is no text.
      if (!string.IsNullOrEmpty(gridContent))
      {
        Clipboard.SetText(gridContent, TextDataFormat.Text);
      }

      this.Cursor = Cursors.Default;
    }

    #region Windows Form-Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Frees the designer container, which owns bindingSource1, errorProvider1 and toolTip1.
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFlaechenAssistent));
      this.btnClose = new System.Windows.Forms.Button();
      this.btnExecute = new System.Windows.Forms.Button();
      this.btnHelp = new System.Windows.Forms.Button();
      this.cbGruppe = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.cmdInvert = new System.Windows.Forms.Button();
      this.cmdKeine = new System.Windows.Forms.Button();
      this.cmdAlle = new System.Windows.Forms.Button();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPage1 = new System.Windows.Forms.TabPage();
      this.tabControl2 = new System.Windows.Forms.TabControl();
      this.tabBefestigt = new System.Windows.Forms.TabPage();
      this.label5 = new System.Windows.Forms.Label();
      this.lblSpeicherkonstanteMinU = new System.Windows.Forms.Label();
      this.txtSpeicherkonstanteU = new System.Windows.Forms.TextBox();
      this.lblSpeicherkonstanteU = new System.Windows.Forms.Label();
      this.txtSpeicheranzahlU = new System.Windows.Forms.TextBox();
      this.lblSpeicheranzahlU = new System.Windows.Forms.Label();
      this.txtFliesszeitparameterU = new System.Windows.Forms.TextBox();
      this.cbParameterU1 = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.tabUnbefestigt = new System.Windows.Forms.TabPage();
      this.label6 = new System.Windows.Forms.Label();
      this.lblSpeicherkonstanteMinD = new System.Windows.Forms.Label();
      this.txtSpeicherkonstanteD = new System.Windows.Forms.TextBox();
      this.lblSpeicherkonstanteD = new System.Windows.Forms.Label();
      this.txtSpeicheranzahlD = new System.Windows.Forms.TextBox();
      this.lblSpeicheranzahlD = new System.Windows.Forms.Label();
      this.txtFliesszeitParameterD = new System.Windows.Forms.TextBox();
      this.cbParameterD1 = new System.Windows.Forms.ComboBox();
      this.label11 = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.rbEinzelereignis = new System.Windows.Forms.RadioButton();
      this.rbKontinuierlich = new System.Windows.Forms.RadioButton();
      this.tabPage2 = new System.Windows.Forms.TabPage();
      this.panel5 = new System.Windows.Forms.Panel();
      this.grid = new Evdania.Gui.Forms.EvdaniaGrid();
      this.panel4 = new System.Windows.Forms.Panel();
      this.label3 = new System.Windows.Forms.Label();
      this.btnBefestigungsgrad = new System.Windows.Forms.Button();
      this.txtBefestigungsgrad = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
      this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.tabControl1.SuspendLayout();
      this.tabPage1.SuspendLayout();
      this.tabControl2.SuspendLayout();
      this.tabBefestigt.SuspendLayout();
      this.tabUnbefestigt.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.tabPage2.SuspendLayout();
      this.panel5.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnExecute
      // 
      resources.ApplyResources(this.btnExecute, "btnExecute");
      this.btnExecute.Name = "btnExecute";
      this.btnExecute.UseVisualStyleBackColor = true;
      this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // cbGruppe
      // 
      this.cbGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGruppe.FormattingEnabled = true;
      resources.ApplyResources(this.cbGruppe, "cbGruppe");
      this.cbGruppe.Name = "cbGruppe";
      this.cbGruppe.SelectedIndexChanged += new System.EventHandler(this.cbGruppe_SelectedIndexChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cmdInvert
      // 
      resources.ApplyResources(this.cmdInvert, "cmdInvert");
      this.cmdInvert.Name = "cmdInvert";
      this.cmdInvert.UseVisualStyleBackColor = true;
      this.cmdInvert.Click += new System.EventHandler(this.cmdInvert_Click);
      // 
      // cmdKeine
      // 
      resources.ApplyResources(this.cmdKeine, "cmdKeine");
      this.cmdKeine.Name = "cmdKeine";
      this.cmdKeine.UseVisualStyleBackColor = true;
      this.cmdKeine.Click += new System.EventHandler(this.cmdKeine_Click);
      // 
      // cmdAlle
      // 
      resources.ApplyResources(this.cmdAlle, "cmdAlle");
      this.cmdAlle.Name = "cmdAlle";
      this.cmdAlle.UseVisualStyleBackColor = true;
      this.cmdAlle.Click += new System.EventHandler(this.cmdAlle_Click);
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.btnExecute);
      this.panel2.Controls.Add(this.btnClose);
      this.panel2.Controls.Add(this.btnHelp);
      resources.ApplyResources(this.panel2, "panel2");
      this.panel2.Name = "panel2";
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this.tabControl1);
      resources.ApplyResources(this.panel3, "panel3");
      this.panel3.Name = "panel3";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPage1);
      this.tabControl1.Controls.Add(this.tabPage2);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabPage1
      // 
      this.tabPage1.Controls.Add(this.tabControl2);
      this.tabPage1.Controls.Add(this.groupBox1);
      resources.ApplyResources(this.tabPage1, "tabPage1");
      this.tabPage1.Name = "tabPage1";
      this.tabPage1.UseVisualStyleBackColor = true;
      // 
      // tabControl2
      // 
      this.tabControl2.Controls.Add(this.tabBefestigt);
      this.tabControl2.Controls.Add(this.tabUnbefestigt);
      resources.ApplyResources(this.tabControl2, "tabControl2");
      this.tabControl2.Name = "tabControl2";
      this.tabControl2.SelectedIndex = 0;
      // 
      // tabBefestigt
      // 
      this.tabBefestigt.Controls.Add(this.label5);
      this.tabBefestigt.Controls.Add(this.lblSpeicherkonstanteMinU);
      this.tabBefestigt.Controls.Add(this.txtSpeicherkonstanteU);
      this.tabBefestigt.Controls.Add(this.lblSpeicherkonstanteU);
      this.tabBefestigt.Controls.Add(this.txtSpeicheranzahlU);
      this.tabBefestigt.Controls.Add(this.lblSpeicheranzahlU);
      this.tabBefestigt.Controls.Add(this.txtFliesszeitparameterU);
      this.tabBefestigt.Controls.Add(this.cbParameterU1);
      this.tabBefestigt.Controls.Add(this.label4);
      resources.ApplyResources(this.tabBefestigt, "tabBefestigt");
      this.tabBefestigt.Name = "tabBefestigt";
      this.tabBefestigt.UseVisualStyleBackColor = true;
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // lblSpeicherkonstanteMinU
      // 
      resources.ApplyResources(this.lblSpeicherkonstanteMinU, "lblSpeicherkonstanteMinU");
      this.lblSpeicherkonstanteMinU.Name = "lblSpeicherkonstanteMinU";
      // 
      // txtSpeicherkonstanteU
      // 
      resources.ApplyResources(this.txtSpeicherkonstanteU, "txtSpeicherkonstanteU");
      this.txtSpeicherkonstanteU.Name = "txtSpeicherkonstanteU";
      // 
      // lblSpeicherkonstanteU
      // 
      resources.ApplyResources(this.lblSpeicherkonstanteU, "lblSpeicherkonstanteU");
      this.lblSpeicherkonstanteU.Name = "lblSpeicherkonstanteU";
      // 
      // txtSpeicheranzahlU
      // 
      resources.ApplyResources(this.txtSpeicheranzahlU, "txtSpeicheranzahlU");
      this.txtSpeicheranzahlU.Name = "txtSpeicheranzahlU";
      // 
      // lblSpeicheranzahlU
      // 
      resources.ApplyResources(this.lblSpeicheranzahlU, "lblSpeicheranzahlU");
      this.lblSpeicheranzahlU.Name = "lblSpeicheranzahlU";
      // 
      // txtFliesszeitparameterU
      // 
      resources.ApplyResources(this.txtFliesszeitparameterU, "txtFliesszeitparameterU");
      this.txtFliesszeitparameterU.Name = "txtFliesszeitparameterU";
      // 
      // cbParameterU1
      // 
      this.cbParameterU1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbParameterU1.FormattingEnabled = true;
      resources.ApplyResources(this.cbParameterU1, "cbParameterU1");
      this.cbParameterU1.Name = "cbParameterU1";
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // tabUnbefestigt
      // 
      this.tabUnbefestigt.Controls.Add(this.label6);
      this.tabUnbefestigt.Controls.Add(this.lblSpeicherkonstanteMinD);
      this.tabUnbefestigt.Controls.Add(this.txtSpeicherkonstanteD);
      this.tabUnbefestigt.Controls.Add(this.lblSpeicherkonstanteD);
      this.tabUnbefestigt.Controls.Add(this.txtSpeicheranzahlD);
      this.tabUnbefestigt.Controls.Add(this.lblSpeicheranzahlD);
      this.tabUnbefestigt.Controls.Add(this.txtFliesszeitParameterD);
      this.tabUnbefestigt.Controls.Add(this.cbParameterD1);
      this.tabUnbefestigt.Controls.Add(this.label11);
      resources.ApplyResources(this.tabUnbefestigt, "tabUnbefestigt");
      this.tabUnbefestigt.Name = "tabUnbefestigt";
      this.tabUnbefestigt.UseVisualStyleBackColor = true;
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // lblSpeicherkonstanteMinD
      // 
      resources.ApplyResources(this.lblSpeicherkonstanteMinD, "lblSpeicherkonstanteMinD");
      this.lblSpeicherkonstanteMinD.Name = "lblSpeicherkonstanteMinD";
      // 
      // txtSpeicherkonstanteD
      // 
      resources.ApplyResources(this.txtSpeicherkonstanteD, "txtSpeicherkonstanteD");
      this.txtSpeicherkonstanteD.Name = "txtSpeicherkonstanteD";
      // 
      // lblSpeicherkonstanteD
      // 
      resources.ApplyResources(this.lblSpeicherkonstanteD, "lblSpeicherkonstanteD");
      this.lblSpeicherkonstanteD.Name = "lblSpeicherkonstanteD";
      // 
      // txtSpeicheranzahlD
      // 
      resources.ApplyResources(this.txtSpeicheranzahlD, "txtSpeicheranzahlD");
      this.txtSpeicheranzahlD.Name = "txtSpeicheranzahlD";
      // 
      // lblSpeicheranzahlD
      // 
      resources.ApplyResources(this.lblSpeicheranzahlD, "lblSpeicheranzahlD");
      this.lblSpeicheranzahlD.Name = "lblSpeicheranzahlD";
      // 
      // txtFliesszeitParameterD
      // 
      resources.ApplyResources(this.txtFliesszeitParameterD, "txtFliesszeitParameterD");
      this.txtFliesszeitParameterD.Name = "txtFliesszeitParameterD";
      // 
      // cbParameterD1
      // 
      this.cbParameterD1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbParameterD1.FormattingEnabled = true;
      resources.ApplyResources(this.cbParameterD1, "cbParameterD1");
      this.cbParameterD1.Name = "cbParameterD1";
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.rbEinzelereignis);
      this.groupBox1.Controls.Add(this.rbKontinuierlich);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // rbEinzelereignis
      // 
      resources.ApplyResources(this.rbEinzelereignis, "rbEinzelereignis");
      this.rbEinzelereignis.Checked = true;
      this.rbEinzelereignis.Name = "rbEinzelereignis";
      this.rbEinzelereignis.TabStop = true;
      this.rbEinzelereignis.UseVisualStyleBackColor = true;
      this.rbEinzelereignis.CheckedChanged += new System.EventHandler(this.rbEinzelereignis_CheckedChanged);
      // 
      // rbKontinuierlich
      // 
      resources.ApplyResources(this.rbKontinuierlich, "rbKontinuierlich");
      this.rbKontinuierlich.Name = "rbKontinuierlich";
      this.rbKontinuierlich.TabStop = true;
      this.rbKontinuierlich.UseVisualStyleBackColor = true;
      this.rbKontinuierlich.CheckedChanged += new System.EventHandler(this.rbEinzelereignis_CheckedChanged);
      // 
      // tabPage2
      // 
      this.tabPage2.Controls.Add(this.panel5);
      this.tabPage2.Controls.Add(this.panel4);
      resources.ApplyResources(this.tabPage2, "tabPage2");
      this.tabPage2.Name = "tabPage2";
      this.tabPage2.UseVisualStyleBackColor = true;
      // 
      // panel5
      // 
      this.panel5.Controls.Add(this.grid);
      resources.ApplyResources(this.panel5, "panel5");
      this.panel5.Name = "panel5";
      // 
      // grid
      // 
      resources.ApplyResources(this.grid, "grid");
      this.grid.CellTips = C1.Win.TrueDBGrid.CellTipEnum.Floating;
      this.grid.DefaultEntity = null;
      this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
      this.grid.Name = "grid";
      this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.grid.PreviewInfo.ZoomFactor = 75D;
      this.grid.ShowObjectType = false;
      this.grid.ShowState = false;
      this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
      this.grid.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grid_MouseUp);
      this.grid.PropBag = resources.GetString("grid.PropBag");
      // 
      // panel4
      // 
      this.panel4.Controls.Add(this.label3);
      this.panel4.Controls.Add(this.btnBefestigungsgrad);
      this.panel4.Controls.Add(this.txtBefestigungsgrad);
      this.panel4.Controls.Add(this.label2);
      this.panel4.Controls.Add(this.cbGruppe);
      this.panel4.Controls.Add(this.cmdAlle);
      this.panel4.Controls.Add(this.label1);
      this.panel4.Controls.Add(this.cmdKeine);
      this.panel4.Controls.Add(this.cmdInvert);
      resources.ApplyResources(this.panel4, "panel4");
      this.panel4.Name = "panel4";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // btnBefestigungsgrad
      // 
      resources.ApplyResources(this.btnBefestigungsgrad, "btnBefestigungsgrad");
      this.btnBefestigungsgrad.Name = "btnBefestigungsgrad";
      this.toolTip1.SetToolTip(this.btnBefestigungsgrad, resources.GetString("btnBefestigungsgrad.ToolTip"));
      this.btnBefestigungsgrad.UseVisualStyleBackColor = true;
      this.btnBefestigungsgrad.Click += new System.EventHandler(this.btnBefestigungsgrad_Click);
      // 
      // txtBefestigungsgrad
      // 
      resources.ApplyResources(this.txtBefestigungsgrad, "txtBefestigungsgrad");
      this.txtBefestigungsgrad.Name = "txtBefestigungsgrad";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // errorProvider1
      // 
      this.errorProvider1.ContainerControl = this;
      // 
      // FrmFlaechenAssistent
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.panel3);
      this.Controls.Add(this.panel2);
      this.Name = "FrmFlaechenAssistent";
      this.Load += new System.EventHandler(this.FrmFlaechenAssistent_Load);
      this.panel2.ResumeLayout(false);
      this.panel3.ResumeLayout(false);
      this.tabControl1.ResumeLayout(false);
      this.tabPage1.ResumeLayout(false);
      this.tabControl2.ResumeLayout(false);
      this.tabBefestigt.ResumeLayout(false);
      this.tabBefestigt.PerformLayout();
      this.tabUnbefestigt.ResumeLayout(false);
      this.tabUnbefestigt.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.tabPage2.ResumeLayout(false);
      this.panel5.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
      this.panel4.ResumeLayout(false);
      this.panel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

  }
}
