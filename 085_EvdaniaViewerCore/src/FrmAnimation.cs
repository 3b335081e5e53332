/*
 * Windows Forms dialog that sets up and plays a step-by-step colouring animation for network nodes
 * and edges. ShowInstance keeps only one dialog open. The constructor fills the node and edge
 * combo boxes from XML definitions that carry an Animation section, binds a DataTable to each grid
 * and fills the bar list. Choosing a definition loads its colouring conditions into the matching
 * table through abfrage. OK copies the inputs into Einstellungen, builds an Animation and shows
 * the control tab, where the timer, Step and the track bar move through the steps. The settings
 * button or closing the form stops the animation and removes that tab again.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using C1.Win.List;
using C1.Win.TrueDBGrid;

using Evdania.Coloring;
using Evdania.Viewer.Core.Coloring;
using Evdania.Gui.Controls;

namespace Evdania.Viewer.Core
{
  [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
  public class FrmAnimation : FrmBaseWithViewerLogo
  {
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds the open dialog; it is set by ShowInstance and cleared in FrmAnimation_FormClosed, so
    /// a closed dialog is rebuilt on the next call.
    /// </summary>
    private static FrmAnimation instance;
    /// <summary>
    /// Enabled states of the two wizard buttons, saved when the animation starts and restored when
    /// the dialog returns to settings mode.
    /// </summary>
    private bool saveAssistentKanten;
    private bool saveAssistentKnoten;
    /// <summary>
    /// Built in StartAnimation; the step, reset and scroll handlers use it, and their controls sit
    /// on the control tab, which is only added after the animation is built.
    /// </summary>
    private Animation animation;
    private Button btnOK;
    private Button btnAbort;
    private ComboBox cbKnoten;
    private Label label1;
    private Label label2;
    private ComboBox cbKanten;
    private CheckBox chkGanglinien;
    private CheckBox chkLaengsschnitt;
    private NumericUpDown txtGangliniendauer;
    private C1.Win.List.C1List lstBalken;
    private Label lblGangliniendauer;
    private TabControl tabControl1;
    private TabPage tabPageKnoten;
    private TabPage tabPageKanten;
    private TabPage tabPageBalken;
    private TabPage tabPageGanglinien;
    private TabPage tabPageSteuerung;
    private System.Collections.Generic.List<XmlNode> listeKnotenDefinition;
    private System.Collections.Generic.List<XmlNode> listeKantenDefinition;
    private Button btnEinstellungen;
    private TextBox txtTimer;
    private Label label3;
    private TextBox txtZeitpunkt;
    private Label label4;
    private Button btnReset;
    private TrackBar trackBar1;
    private Button btnStep;
    private Button btnPause;
    private Button btnStart;
    private Timer timer1;
    private TextBox txtStatistikKnoten;
    private Label label5;
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridKnoten;
    /// <summary>
    /// Tables bound to the node and edge grids; they hold the conditions of the selected definition
    /// and are handed by reference to Einstellungen on OK.
    /// </summary>
    private DataTable tableKnoten;
    private DataTable tableKanten;
    private Button btnStatistikKnoten;
    private Button btnAssistentKnoten;
    private Button btnAssistentKanten;
    private Button btnStatistikKanten;
    private TextBox txtStatistikKanten;
    private Label label6;
    private C1.Win.TrueDBGrid.C1TrueDBGrid gridKanten;
    private EinfaerbungAbfrage abfrage;
    /// <summary>
    /// True when the database has a longitudinal-section animation definition; it decides whether
    /// chkLaengsschnitt can ever be enabled.
    /// </summary>
    private bool laengsschnittDefinitionVorhanden;
    private C1.Win.SuperTooltip.C1SuperTooltip c1SuperTooltip1;
    private Button btnHelp;
    private Button btnSaveKnoten;
    private Button btnSaveKanten;
    /// <summary>
    /// Zeigt den Animationsdialog an.
    /// </summary>
    public static void ShowInstance()
    {
      if (instance == null)
      {
        if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)  // Konfigurationsdialog kommen, wenn noch nicht gesetzt
        {
          MessageBox.Show(Properties.Resources.KeineKonfiguration);
        }
        else if(!String.IsNullOrEmpty(ViewerManager.Manager.AktuelleDatenbank.ResultFunction))
        {
          MessageBox.Show(Properties.Resources.KeineLaufendeAusgabe);
        }
        else
        {
          instance = new FrmAnimation();
          instance.Show();
        }
      }
      else
      {
        // Animationsdialog ist bereits geöffnet
        instance.Activate();
      }
    }
    /// <summary>
    /// Privater Konstruktor der Klasse FrmAnimation
    /// </summary>
    private FrmAnimation()
    {
      // Must run first, because every later step fills or configures controls it creates.
      InitializeComponent();

      listeKnotenDefinition = NetzEinfaerben.GetListeKnotendefinition();
      listeKantenDefinition = NetzEinfaerben.GetListeKantendefinition();

      // Knotentabelle füllen:
      cbKnoten.Items.Add(new Animation.EinfaerbenItem("", null)); // Dummy für "Keiner"
      // Index 0 of each combo box is a dummy with null XML, which is why the handlers below only
      // act when SelectedIndex > 0.
      foreach (XmlNode node in listeKnotenDefinition)
      {
        // Only definitions whose Animation child has at least one child node are offered; the
        // Animation's own DisplayName attribute takes precedence over the definition's.
        XmlNode an = node.SelectSingleNode("Animation");
        if ((an != null) && an.FirstChild != null)
        {
          string dn;
          XmlNode n = an.SelectSingleNode("@DisplayName");
          if (n != null)
            dn = n.Value;
          else
            dn = node.SelectSingleNode("@DisplayName").Value;
          cbKnoten.Items.Add(new Animation.EinfaerbenItem(dn, node));
        }
      }

      // Kantentabelle füllen:
      cbKanten.Items.Add(new Animation.EinfaerbenItem("", null)); // Dummy für "Keiner"
      foreach (XmlNode node in listeKantenDefinition)
      {
        XmlNode an = node.SelectSingleNode("Animation");
        if ((an != null) && an.FirstChild != null)
        {
          string dn;
          XmlNode n = an.SelectSingleNode("@DisplayName");
          if (n != null)
            dn = n.Value;
          else
            dn = node.SelectSingleNode("@DisplayName").Value;
          cbKanten.Items.Add(new Animation.EinfaerbenItem(dn, node));
        }
      }
      Einstellungen = new AnimationEinstellungen();

      abfrage = new ViewerEinfaerbungAbfrage(ViewerManager.Manager.AktuelleDatenbank);

      // The tables and abfrage must exist before an index is selected below, because selecting
      // fires SelectedIndexChanged, which reads conditions into these tables.
      tableKnoten = PrepareGrid(gridKnoten);
      tableKanten = PrepareGrid(gridKanten);

      // KOTEN: den ersten (nichtleeren) Eintrag auswählen:
      if (cbKnoten.Items.Count > 1)
        cbKnoten.SelectedIndex = 1;

      // KANTEN: den ersten (nichtleeren) Eintrag auswählen:
      if (cbKanten.Items.Count > 1)
        cbKanten.SelectedIndex = 1;

      // Balkenliste füllen
      List<string> balken = Animation.GetBalkenliste(ViewerManager.Manager.AktuelleDatenbank);
      foreach (String b in balken)
        lstBalken.AddItem(b);

      // Prüfen, ob Längsschnitt-Darstellung möglich ist
      laengsschnittDefinitionVorhanden = Animation.GetLaengsschnittAnimationXmlNode(ViewerManager.Manager.AktuelleDatenbank) != null;
      // Without a longitudinal-section definition the checkbox is forced off, so the default
      // checked state from the designer is not passed to the animation.
      if (!laengsschnittDefinitionVorhanden)
      {
        chkLaengsschnitt.Checked = false;
        chkLaengsschnitt.Enabled = false;
      }

      // Animations-Tab Steuerung entfernen
      this.tabControl1.TabPages.Remove(this.tabPageSteuerung);
    }
    /// <summary>
    /// state true means animation mode: settings controls are disabled and only btnEinstellungen is
    /// enabled; false reverses this.
    /// </summary>
    private void SetControlStateAnimation(Boolean state)
    {
      btnOK.Enabled = !state;
      btnEinstellungen.Enabled = state;

      cbKanten.Enabled = !state;
      cbKnoten.Enabled = !state;

      chkGanglinien.Enabled = !state;
      // Stays disabled in settings mode too when no longitudinal-section definition exists.
      chkLaengsschnitt.Enabled = !state && laengsschnittDefinitionVorhanden;

      gridKanten.Enabled = !state;
      gridKnoten.Enabled = !state;

      lstBalken.Enabled = !state;
      txtGangliniendauer.Enabled = !state;

      btnSaveKnoten.Enabled = !state;
      btnSaveKanten.Enabled = !state;

      // Assistenten-Buttons sind Spezialfall: ihr Zustand wird während der Animation gesichert und danach wiederhergestellt
      if (state == true)
      {
        // The states must be saved before the buttons are disabled, otherwise the restore in the
        // else branch would always bring back false.
        saveAssistentKanten = btnAssistentKanten.Enabled;
        saveAssistentKnoten = btnAssistentKnoten.Enabled;

        btnAssistentKanten.Enabled = !state;
        btnAssistentKnoten.Enabled = !state;
      }
      else
      {
        btnAssistentKanten.Enabled = saveAssistentKanten;
        btnAssistentKnoten.Enabled = saveAssistentKnoten;
      }
    }
    /// <summary>
    /// A definition is passed only when an entry is selected and its grid has at least one row;
    /// otherwise it is set to null.
    /// </summary>
    private void btnOK_Click(object sender, EventArgs e)
    {
      // Einstellungen übernehmen:
      if (cbKnoten.SelectedItem != null
      && gridKnoten.RowCount > 0)
      {
        Einstellungen.KnotenDefinition = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
      }
      else Einstellungen.KnotenDefinition = null;
      if (cbKanten.SelectedItem != null
      && gridKanten.RowCount > 0)
      {
        Einstellungen.KantenDefinition = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
      }
      else Einstellungen.KantenDefinition = null;

      Einstellungen.TableKnoten = tableKnoten;
      Einstellungen.TableKanten = tableKanten;
      Einstellungen.AnimateGanglinien = chkGanglinien.Checked;
      Einstellungen.AnimateLaengsschnitt = chkLaengsschnitt.Checked;
      // The decimal is truncated to int before the integer halving, so 60 gives 30 minutes and 45
      // gives 22 minutes.
      Einstellungen.GanglinieDauer = new TimeSpan(0, (int)txtGangliniendauer.Value / 2, 0);

      Einstellungen.Balken = new List<string>();
      // With CheckBox selection mode the selected indices are the checked rows; the text of column
      // 0 of each row becomes a bar name.
      foreach (int i in lstBalken.SelectedIndices)
        Einstellungen.Balken.Add(lstBalken.GetItemText(i, 0));

      // If starting fails, started is false and the controls stay in settings mode.
      Boolean started = StartAnimation();
      SetControlStateAnimation(started);
    }

    /// <summary>
    /// Closing fires FormClosing, which stops any running animation.
    /// </summary>
    private void btnAbort_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Abort;
      Close();
    }

    public AnimationEinstellungen Einstellungen { get; set; }

    private void chkGanglinien_CheckedChanged(object sender, EventArgs e)
    {
      txtGangliniendauer.Enabled = chkGanglinien.Checked;
      lblGangliniendauer.Enabled = chkGanglinien.Checked;
    }

    /// <summary>
    /// While running, only Pause is enabled; Start, Step and the settings button are disabled so
    /// the animation cannot be stepped or torn down under the timer.
    /// </summary>
    private void RunTimer(Boolean run)
    {
      btnPause.Enabled = run;
      btnStart.Enabled = !run;
      btnStep.Enabled = !run;
      btnEinstellungen.Enabled = !run;

      if (run)
        timer1.Start();
      else
        timer1.Stop();
    }

    private void btnStart_Click(object sender, EventArgs e)
    {
      RunTimer(true);
    }

    /// <summary>
    /// The return value of Step is ignored here; IncrementTrackbar keeps the track bar from going
    /// past its maximum.
    /// </summary>
    private void btnStep_Click(object sender, EventArgs e)
    {
      animation.Step();
      IncrementTrackbar();
      SetZeitpunkt();
    }

    private void btnReset_Click(object sender, EventArgs e)
    {
      animation.Reset();
      trackBar1.Value = 0;
      SetZeitpunkt();
    }
    private void SetZeitpunkt()
    {
      // Day.month. hour:minute, e.g. "05.03. 14:30".
      txtZeitpunkt.Text = animation.AktuellerZeitpunkt.ToString("dd.MM. HH:mm");
    }
    private void btnPause_Click(object sender, EventArgs e)
    {
      RunTimer(false);
    }
    /// <summary>
    /// Setting a TrackBar Value above Maximum throws ArgumentOutOfRangeException, so the value is
    /// only raised below the limit.
    /// </summary>
    private void IncrementTrackbar()
    {
      if (trackBar1.Value < trackBar1.Maximum)
        trackBar1.Value += 1;
    }
    /// <summary>
    /// Step returns false once no further step can be taken; the timer then stops and the buttons
    /// return to the paused layout.
    /// </summary>
    private void timer1_Tick(object sender, EventArgs e)
    {
      if (animation.Step())
      {
        SetZeitpunkt();
        IncrementTrackbar();
      }
      else RunTimer(false);
    }
    /// <summary>
    /// Non-numeric text or values of 0 or less are ignored, leaving the previous interval in place.
    /// </summary>
    private void txtTimer_TextChanged(object sender, EventArgs e)
    {
      int time;
      if (Int32.TryParse(txtTimer.Text, out time))
      {
        if (time > 0)
          timer1.Interval = time;
      }
    }
    /// <summary>
    /// Jumps the animation directly to the step under the track bar's thumb.
    /// </summary>
    private void trackBar1_Scroll(object sender, EventArgs e)
    {
      animation.SetzeStep(trackBar1.Value);
      SetZeitpunkt();
    }
    /// <summary>
    /// If the Animation constructor throws AnimationBalkenNoDataException, a message is shown and
    /// false returned; the control tab is not added because Add comes after the constructor. The
    /// finally block restores the cursor in both cases, and any other exception propagates.
    /// </summary>
    private Boolean StartAnimation()
    {
      try
      {
        Cursor = Cursors.WaitCursor;
        animation = new Animation(ViewerManager.Manager.AktuelleDatenbank, Einstellungen);
        tabControl1.TabPages.Add(this.tabPageSteuerung);
        // Setting the text fires txtTimer_TextChanged, which writes the same interval back.
        txtTimer.Text = timer1.Interval.ToString();
        // One track bar position per animation step.
        trackBar1.Maximum = animation.MaxAnzahlSteps;
        trackBar1.Value = 0;
        txtZeitpunkt.Text = String.Empty;
        tabControl1.SelectTab(this.tabPageSteuerung);
        return true;
      }
      catch (Animation.AnimationBalkenNoDataException)
      {
        MessageBox.Show(Properties.Resources.AnimationNoData);
        return false;
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }
    /// <summary>
    /// Called from the settings button and from FormClosing; the null check covers closing before
    /// any animation was started.
    /// </summary>
    private void StopAnimation()
    {
      timer1.Stop();
      if (animation != null)
        animation.Close();
      tabControl1.TabPages.Remove(this.tabPageSteuerung);
    }
    /// <summary>
    /// Controls are switched back to settings mode first, then the timer is stopped and the
    /// animation closed.
    /// </summary>
    private void btnEinstellungen_Click(object sender, EventArgs e)
    {
      SetControlStateAnimation(false);
      StopAnimation();
    }
    private void FrmAnimationEinstellungen_FormClosing(object sender, FormClosingEventArgs e)
    {
      StopAnimation();
    }

    /// <summary>
    /// Opens the statistics for the chosen node definition, writing into txtStatistikKnoten and
    /// tableKnoten.
    /// </summary>
    private void btnStatistikKnoten_Click(object sender, EventArgs e)
    {
      if (cbKnoten.SelectedIndex > 0)
      {
        XmlNode node = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
        EinfaerbenAssistentManager ft = new EinfaerbenAssistentManager(
          txtStatistikKnoten,
          tableKnoten,
          node,
          ViewerManager.Manager.AktuelleDatenbank.DB);
        ft.ShowStatistik();
      }
    }

    /// <summary>
    /// A Statistik child in the definition enables both the wizard and the statistics button; the
    /// dummy entry disables both and empties the table.
    /// </summary>
    private void cbKnoten_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cbKnoten.SelectedIndex > 0)
      {
        XmlNode node = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
        if (node.SelectSingleNode("Statistik") != null)
        {
          btnAssistentKnoten.Enabled = true;
        }
        else btnAssistentKnoten.Enabled = false;
        btnStatistikKnoten.Enabled = btnAssistentKnoten.Enabled;
        ReadEinfaerbungenInTable(node, tableKnoten, txtStatistikKnoten);
      }
      else
      {
        btnAssistentKnoten.Enabled = false;
        btnStatistikKnoten.Enabled = false;
        tableKnoten.Clear();
      }
    }

    /// <summary>
    /// Column 0 holds the colour: it gets a colour-picker editor and FetchStyle so
    /// grid_FetchCellStyle paints it. Columns 1 and 2 get width 120, and column 3 is locked, grey
    /// and hidden.
    /// </summary>
    private DataTable PrepareGrid(C1.Win.TrueDBGrid.C1TrueDBGrid grid)
    {
      DataTable table = NetzEinfaerben.CreateTable(false);

      grid.DataSource = table;
      grid.Rebind(false);

      GridColorPicker colorPicker = new GridColorPicker();
      grid.Columns[0].Editor = colorPicker;      
      grid.AllowAddNew = true;
      grid.AllowDelete = true;
      grid.Splits[0].DisplayColumns[0].FetchStyle = true;      
      grid.Splits[0].DisplayColumns[1].Width = 120;
      grid.Splits[0].DisplayColumns[2].Width = 120;

      // Graue Zusatzspalte über die Tabelle hinaus:
      const int zusatzspalte = 3;
      grid.Splits[0].DisplayColumns[zusatzspalte].Locked = true;
      grid.Splits[0].DisplayColumns[zusatzspalte].Style.BackColor = Color.LightGray;
      grid.Splits[0].DisplayColumns[zusatzspalte].Width = 10;
      grid.Splits[0].DisplayColumns[zusatzspalte].Visible = false;

      return table;
    }

    private Boolean GetSelection(XmlNode xmlNode, out String modus, out String internername, out Evdania.Coloring.SpecifiedParameter specParam)
    {
      Boolean gefunden = false;
      modus = "BESTAND";

      if (xmlNode.FirstChild.InnerText.Contains("@2"))
        specParam = Evdania.Coloring.SpecifiedParameter.SecondParameter;
      else
        specParam = Evdania.Coloring.SpecifiedParameter.DefaultParameter;

      XmlNode n = xmlNode.SelectSingleNode("@InternerName");
      if (n != null)
      {
        gefunden = true;
        internername = n.Value;
      }
      else
      {
        n = xmlNode.SelectSingleNode("@DisplayName");
        if (n != null)
        {
          gefunden = true;
          internername = n.Value;
        }
        else internername = String.Empty;
      }
      return gefunden;
    }

    private void ReadEinfaerbungenInTable(XmlNode xmlNode, DataTable table, TextBox txtStatistik)
    {
      table.Clear();
      txtStatistik.Clear();

      String full = xmlNode.FirstChild.InnerText;

      table.Columns[1].AllowDBNull = !full.Contains("@1");
      if (table.Columns.Count >= 2)
        table.Columns[2].AllowDBNull = !full.Contains("@2");

      // The object type is chosen by comparing the table reference with tableKnoten.
      Evdania.Coloring.Objecttype typ = (table == tableKnoten) ? Evdania.Coloring.Objecttype.Knoten : Evdania.Coloring.Objecttype.Kante;
      Evdania.Coloring.SpecifiedParameter specParam;
      String modus, internername;
      if (GetSelection(xmlNode, out modus, out internername, out specParam))
        abfrage.ReadEinfaerbeBedingungen(modus, typ, internername, specParam, table);
    }

    /// <summary>
    /// Only column 0 is styled: a non-null, non-empty cell value is unboxed as a Color and used as
    /// the background, so the cell shows its own colour.
    /// </summary>
    private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
    {
      C1TrueDBGrid grid = sender as C1TrueDBGrid;
      if ((e.Col > -1) && (e.Col < 3))
      {
        if (e.Col == 0)
        {
          Object colorCell = grid.Columns[e.Col].CellValue(e.Row);
          if (colorCell != null && colorCell.ToString().Length > 0)
          {
            e.CellStyle.BackColor = (Color)colorCell;
          }
        }
      }
    }

    /// <summary>
    /// Refreshing the edited colour cell makes the grid fetch its style again, so the new colour
    /// appears at once.
    /// </summary>
    private void grid_AfterColUpdate(object sender, ColEventArgs e)
    {
      C1TrueDBGrid grid = sender as C1TrueDBGrid;
      if (e.ColIndex == 0)
      {
        grid.Columns[e.ColIndex].RefreshCell();
      }
    }

    /// <summary>
    /// When focus is on the abort button the error is swallowed with Continue set, so no message
    /// box appears while the user is leaving; otherwise the error text is shown.
    /// </summary>
    private void grid_Error(object sender, ErrorEventArgs e)
    {
      if (ActiveControl != btnAbort)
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

    private void btnStatistikKanten_Click(object sender, EventArgs e)
    {
      if (cbKanten.SelectedIndex > 0)
      {
        XmlNode node = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
        EinfaerbenAssistentManager ft = new EinfaerbenAssistentManager(
          txtStatistikKanten,
          tableKanten,
          node,
          ViewerManager.Manager.AktuelleDatenbank.DB);
        ft.ShowStatistik();
      }
    }

    /// <summary>
    /// Opens the wizard for the chosen edge definition, working on tableKanten and
    /// txtStatistikKanten.
    /// </summary>
    private void btnAssistentKanten_Click(object sender, EventArgs e)
    {
      if (cbKanten.SelectedIndex > 0)
      {
        XmlNode node = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
        EinfaerbenAssistentManager ft = new EinfaerbenAssistentManager(
          txtStatistikKanten,
          tableKanten,
          node,
          ViewerManager.Manager.AktuelleDatenbank.DB);
        ft.ShowDialog(true);
      }
    }

    private void cbKanten_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (cbKanten.SelectedIndex > 0)
      {
        XmlNode node = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
        if (node.SelectSingleNode("Statistik") != null)
        {
          btnAssistentKanten.Enabled = true;
        }
        else btnAssistentKanten.Enabled = false;
        btnStatistikKanten.Enabled = btnAssistentKanten.Enabled;
        ReadEinfaerbungenInTable(node, tableKanten, txtStatistikKanten);
      }
      else
      {
        btnAssistentKanten.Enabled = false;
        btnStatistikKanten.Enabled = false;
        tableKanten.Clear();
      }
    }

    /// <summary>
    /// Same as the edge wizard, but the wizard also takes this form's icon.
    /// </summary>
    private void btnAssistentKnoten_Click(object sender, EventArgs e)
    {
      if (cbKnoten.SelectedIndex > 0)
      {
        XmlNode node = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
        EinfaerbenAssistentManager ft = new EinfaerbenAssistentManager(
          txtStatistikKnoten,
          tableKnoten,
          node,
          ViewerManager.Manager.AktuelleDatenbank.DB);
        ft.Icon = Icon;
        ft.ShowDialog(true);
      }
    }

    /// <summary>
    /// Writes the table's conditions back through abfrage, using the same modus, type and name that
    /// GetSelection produced for reading.
    /// </summary>
    private void UpdateEinfaerbungenFromTable(XmlNode xmlNode, DataTable table)
    {
      Evdania.Coloring.Objecttype typ = (table == tableKnoten) ? Evdania.Coloring.Objecttype.Knoten : Evdania.Coloring.Objecttype.Kante;
      Evdania.Coloring.SpecifiedParameter specParam;
      String modus, internername;      
      if (GetSelection(xmlNode, out modus, out internername, out specParam))
        abfrage.UpdateEinfaerbung(modus, typ, internername, specParam, table);
    }

    /// <summary>
    /// Saves the node conditions only when a real definition, not the dummy, is selected.
    /// </summary>
    private void btnSaveKnoten_Click(object sender, EventArgs e)
    {
      if (cbKnoten.SelectedIndex > 0)
      {
        XmlNode node = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;        
        UpdateEinfaerbungenFromTable(node, tableKnoten);
      }
    }

    private void btnSaveKanten_Click(object sender, EventArgs e)
    {
      if (cbKanten.SelectedIndex > 0)
      {
        XmlNode node = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
        UpdateEinfaerbungenFromTable(node, tableKanten);
      }
    }

    private void FrmAnimation_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Dialog als geschlossen markieren, damit er ggf. beim nächsten mal wieder neu erzeugt werden muss
      instance = null;
    }


    /// <summary>
    /// Opens the help topic for the animation dialog.
    /// </summary>
    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Animation);
    }

    /// <summary>
    /// components owns the timer and tooltip, so disposing it also releases the timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds all controls; tabPageSteuerung is added here and removed again in the constructor
    /// until an animation starts.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnimation));
      this.btnOK = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.cbKnoten = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.cbKanten = new System.Windows.Forms.ComboBox();
      this.chkGanglinien = new System.Windows.Forms.CheckBox();
      this.chkLaengsschnitt = new System.Windows.Forms.CheckBox();
      this.txtGangliniendauer = new System.Windows.Forms.NumericUpDown();
      this.lstBalken = new C1.Win.List.C1List();
      this.lblGangliniendauer = new System.Windows.Forms.Label();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.tabPageKnoten = new System.Windows.Forms.TabPage();
      this.btnSaveKnoten = new System.Windows.Forms.Button();
      this.btnAssistentKnoten = new System.Windows.Forms.Button();
      this.btnStatistikKnoten = new System.Windows.Forms.Button();
      this.txtStatistikKnoten = new System.Windows.Forms.TextBox();
      this.label5 = new System.Windows.Forms.Label();
      this.gridKnoten = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.tabPageKanten = new System.Windows.Forms.TabPage();
      this.btnSaveKanten = new System.Windows.Forms.Button();
      this.btnAssistentKanten = new System.Windows.Forms.Button();
      this.btnStatistikKanten = new System.Windows.Forms.Button();
      this.txtStatistikKanten = new System.Windows.Forms.TextBox();
      this.label6 = new System.Windows.Forms.Label();
      this.gridKanten = new C1.Win.TrueDBGrid.C1TrueDBGrid();
      this.tabPageBalken = new System.Windows.Forms.TabPage();
      this.tabPageGanglinien = new System.Windows.Forms.TabPage();
      this.tabPageSteuerung = new System.Windows.Forms.TabPage();
      this.txtTimer = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.txtZeitpunkt = new System.Windows.Forms.TextBox();
      this.label4 = new System.Windows.Forms.Label();
      this.btnReset = new System.Windows.Forms.Button();
      this.trackBar1 = new System.Windows.Forms.TrackBar();
      this.btnStep = new System.Windows.Forms.Button();
      this.btnPause = new System.Windows.Forms.Button();
      this.btnStart = new System.Windows.Forms.Button();
      this.btnEinstellungen = new System.Windows.Forms.Button();
      this.timer1 = new System.Windows.Forms.Timer(this.components);
      this.c1SuperTooltip1 = new C1.Win.SuperTooltip.C1SuperTooltip(this.components);
      this.btnHelp = new System.Windows.Forms.Button();
      ((System.ComponentModel.ISupportInitialize)(this.txtGangliniendauer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstBalken)).BeginInit();
      this.tabControl1.SuspendLayout();
      this.tabPageKnoten.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridKnoten)).BeginInit();
      this.tabPageKanten.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridKanten)).BeginInit();
      this.tabPageBalken.SuspendLayout();
      this.tabPageGanglinien.SuspendLayout();
      this.tabPageSteuerung.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
      this.SuspendLayout();
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.c1SuperTooltip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.Name = "btnAbort";
      this.c1SuperTooltip1.SetToolTip(this.btnAbort, resources.GetString("btnAbort.ToolTip"));
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // cbKnoten
      // 
      this.cbKnoten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbKnoten.FormattingEnabled = true;
      resources.ApplyResources(this.cbKnoten, "cbKnoten");
      this.cbKnoten.Name = "cbKnoten";
      this.c1SuperTooltip1.SetToolTip(this.cbKnoten, resources.GetString("cbKnoten.ToolTip"));
      this.cbKnoten.SelectedIndexChanged += new System.EventHandler(this.cbKnoten_SelectedIndexChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // cbKanten
      // 
      this.cbKanten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbKanten.FormattingEnabled = true;
      resources.ApplyResources(this.cbKanten, "cbKanten");
      this.cbKanten.Name = "cbKanten";
      this.c1SuperTooltip1.SetToolTip(this.cbKanten, resources.GetString("cbKanten.ToolTip"));
      this.cbKanten.SelectedIndexChanged += new System.EventHandler(this.cbKanten_SelectedIndexChanged);
      // 
      // chkGanglinien
      // 
      resources.ApplyResources(this.chkGanglinien, "chkGanglinien");
      this.chkGanglinien.Checked = true;
      this.chkGanglinien.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkGanglinien.Name = "chkGanglinien";
      this.c1SuperTooltip1.SetToolTip(this.chkGanglinien, resources.GetString("chkGanglinien.ToolTip"));
      this.chkGanglinien.UseVisualStyleBackColor = true;
      this.chkGanglinien.CheckedChanged += new System.EventHandler(this.chkGanglinien_CheckedChanged);
      // 
      // chkLaengsschnitt
      // 
      resources.ApplyResources(this.chkLaengsschnitt, "chkLaengsschnitt");
      this.chkLaengsschnitt.Checked = true;
      this.chkLaengsschnitt.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkLaengsschnitt.Name = "chkLaengsschnitt";
      this.c1SuperTooltip1.SetToolTip(this.chkLaengsschnitt, resources.GetString("chkLaengsschnitt.ToolTip"));
      this.chkLaengsschnitt.UseVisualStyleBackColor = true;
      // 
      // txtGangliniendauer
      // 
      this.txtGangliniendauer.Increment = new decimal(new int[] { 10, 0, 0, 0 });
      resources.ApplyResources(this.txtGangliniendauer, "txtGangliniendauer");
      this.txtGangliniendauer.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
      this.txtGangliniendauer.Name = "txtGangliniendauer";
      this.c1SuperTooltip1.SetToolTip(this.txtGangliniendauer, resources.GetString("txtGangliniendauer.ToolTip"));
      this.txtGangliniendauer.Value = new decimal(new int[] { 60, 0, 0, 0 });
      // 
      // lstBalken
      // 
      this.lstBalken.AllowColMove = false;
      this.lstBalken.AllowSort = false;
      resources.ApplyResources(this.lstBalken, "lstBalken");
      this.lstBalken.ColumnHeaders = false;
      this.lstBalken.DataMode = C1.Win.List.DataModeEnum.AddItem;
      this.lstBalken.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
      this.lstBalken.ExtendRightColumn = true;
      this.lstBalken.Images.Add(((System.Drawing.Image)(resources.GetObject("lstBalken.Images"))));
      this.lstBalken.MatchEntryTimeout = ((long)(2000));
      this.lstBalken.Name = "lstBalken";
      this.lstBalken.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.lstBalken.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.lstBalken.PreviewInfo.ZoomFactor = 75D;
      this.lstBalken.PropBag = resources.GetString("lstBalken.PropBag");
      this.lstBalken.RowSubDividerColor = System.Drawing.Color.DarkGray;
      this.lstBalken.SelectionMode = C1.Win.List.SelectionModeEnum.CheckBox;
      this.c1SuperTooltip1.SetToolTip(this.lstBalken, resources.GetString("lstBalken.ToolTip"));
      // 
      // lblGangliniendauer
      // 
      resources.ApplyResources(this.lblGangliniendauer, "lblGangliniendauer");
      this.lblGangliniendauer.Name = "lblGangliniendauer";
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.tabPageKnoten);
      this.tabControl1.Controls.Add(this.tabPageKanten);
      this.tabControl1.Controls.Add(this.tabPageBalken);
      this.tabControl1.Controls.Add(this.tabPageGanglinien);
      this.tabControl1.Controls.Add(this.tabPageSteuerung);
      resources.ApplyResources(this.tabControl1, "tabControl1");
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      // 
      // tabPageKnoten
      // 
      this.tabPageKnoten.Controls.Add(this.btnSaveKnoten);
      this.tabPageKnoten.Controls.Add(this.btnAssistentKnoten);
      this.tabPageKnoten.Controls.Add(this.btnStatistikKnoten);
      this.tabPageKnoten.Controls.Add(this.txtStatistikKnoten);
      this.tabPageKnoten.Controls.Add(this.label5);
      this.tabPageKnoten.Controls.Add(this.gridKnoten);
      this.tabPageKnoten.Controls.Add(this.cbKnoten);
      this.tabPageKnoten.Controls.Add(this.label1);
      resources.ApplyResources(this.tabPageKnoten, "tabPageKnoten");
      this.tabPageKnoten.Name = "tabPageKnoten";
      this.tabPageKnoten.UseVisualStyleBackColor = true;
      // 
      // btnSaveKnoten
      // 
      resources.ApplyResources(this.btnSaveKnoten, "btnSaveKnoten");
      this.btnSaveKnoten.Name = "btnSaveKnoten";
      this.c1SuperTooltip1.SetToolTip(this.btnSaveKnoten, resources.GetString("btnSaveKnoten.ToolTip"));
      this.btnSaveKnoten.UseVisualStyleBackColor = true;
      this.btnSaveKnoten.Click += new System.EventHandler(this.btnSaveKnoten_Click);
      // 
      // btnAssistentKnoten
      // 
      resources.ApplyResources(this.btnAssistentKnoten, "btnAssistentKnoten");
      this.btnAssistentKnoten.Name = "btnAssistentKnoten";
      this.c1SuperTooltip1.SetToolTip(this.btnAssistentKnoten, resources.GetString("btnAssistentKnoten.ToolTip"));
      this.btnAssistentKnoten.UseVisualStyleBackColor = true;
      this.btnAssistentKnoten.Click += new System.EventHandler(this.btnAssistentKnoten_Click);
      // 
      // btnStatistikKnoten
      // 
      resources.ApplyResources(this.btnStatistikKnoten, "btnStatistikKnoten");
      this.btnStatistikKnoten.Name = "btnStatistikKnoten";
      this.c1SuperTooltip1.SetToolTip(this.btnStatistikKnoten, resources.GetString("btnStatistikKnoten.ToolTip"));
      this.btnStatistikKnoten.UseVisualStyleBackColor = true;
      this.btnStatistikKnoten.Click += new System.EventHandler(this.btnStatistikKnoten_Click);
      // 
      // txtStatistikKnoten
      // 
      resources.ApplyResources(this.txtStatistikKnoten, "txtStatistikKnoten");
      this.txtStatistikKnoten.Name = "txtStatistikKnoten";
      this.txtStatistikKnoten.ReadOnly = true;
      this.c1SuperTooltip1.SetToolTip(this.txtStatistikKnoten, resources.GetString("txtStatistikKnoten.ToolTip"));
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // gridKnoten
      // 
      resources.ApplyResources(this.gridKnoten, "gridKnoten");
      this.gridKnoten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKnoten.Images"))));
      this.gridKnoten.Name = "gridKnoten";
      this.gridKnoten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridKnoten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridKnoten.PreviewInfo.ZoomFactor = 75D;
      this.gridKnoten.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
      this.gridKnoten.PrintInfo.MeasurementPrinterName = null;
      this.gridKnoten.PropBag = resources.GetString("gridKnoten.PropBag");
      this.gridKnoten.AfterColUpdate += new C1.Win.TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
      this.gridKnoten.FetchCellStyle += new C1.Win.TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
      this.gridKnoten.Error += new C1.Win.TrueDBGrid.ErrorEventHandler(this.grid_Error);
      // 
      // tabPageKanten
      // 
      this.tabPageKanten.Controls.Add(this.btnSaveKanten);
      this.tabPageKanten.Controls.Add(this.btnAssistentKanten);
      this.tabPageKanten.Controls.Add(this.btnStatistikKanten);
      this.tabPageKanten.Controls.Add(this.txtStatistikKanten);
      this.tabPageKanten.Controls.Add(this.label6);
      this.tabPageKanten.Controls.Add(this.gridKanten);
      this.tabPageKanten.Controls.Add(this.cbKanten);
      this.tabPageKanten.Controls.Add(this.label2);
      resources.ApplyResources(this.tabPageKanten, "tabPageKanten");
      this.tabPageKanten.Name = "tabPageKanten";
      this.tabPageKanten.UseVisualStyleBackColor = true;
      // 
      // btnSaveKanten
      // 
      resources.ApplyResources(this.btnSaveKanten, "btnSaveKanten");
      this.btnSaveKanten.Name = "btnSaveKanten";
      this.c1SuperTooltip1.SetToolTip(this.btnSaveKanten, resources.GetString("btnSaveKanten.ToolTip"));
      this.btnSaveKanten.UseVisualStyleBackColor = true;
      this.btnSaveKanten.Click += new System.EventHandler(this.btnSaveKanten_Click);
      // 
      // btnAssistentKanten
      // 
      resources.ApplyResources(this.btnAssistentKanten, "btnAssistentKanten");
      this.btnAssistentKanten.Name = "btnAssistentKanten";
      this.c1SuperTooltip1.SetToolTip(this.btnAssistentKanten, resources.GetString("btnAssistentKanten.ToolTip"));
      this.btnAssistentKanten.UseVisualStyleBackColor = true;
      this.btnAssistentKanten.Click += new System.EventHandler(this.btnAssistentKanten_Click);
      // 
      // btnStatistikKanten
      // 
      resources.ApplyResources(this.btnStatistikKanten, "btnStatistikKanten");
      this.btnStatistikKanten.Name = "btnStatistikKanten";
      this.c1SuperTooltip1.SetToolTip(this.btnStatistikKanten, resources.GetString("btnStatistikKanten.ToolTip"));
      this.btnStatistikKanten.UseVisualStyleBackColor = true;
      this.btnStatistikKanten.Click += new System.EventHandler(this.btnStatistikKanten_Click);
      // 
      // txtStatistikKanten
      // 
      resources.ApplyResources(this.txtStatistikKanten, "txtStatistikKanten");
      this.txtStatistikKanten.Name = "txtStatistikKanten";
      this.txtStatistikKanten.ReadOnly = true;
      this.c1SuperTooltip1.SetToolTip(this.txtStatistikKanten, resources.GetString("txtStatistikKanten.ToolTip"));
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // gridKanten
      // 
      resources.ApplyResources(this.gridKanten, "gridKanten");
      this.gridKanten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKanten.Images"))));
      this.gridKanten.Name = "gridKanten";
      this.gridKanten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
      this.gridKanten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
      this.gridKanten.PreviewInfo.ZoomFactor = 75D;
      this.gridKanten.PrintInfo.MeasurementDevice = C1.Win.TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
      this.gridKanten.PrintInfo.MeasurementPrinterName = null;
      this.gridKanten.PropBag = resources.GetString("gridKanten.PropBag");
      this.gridKanten.AfterColUpdate += new C1.Win.TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
      this.gridKanten.FetchCellStyle += new C1.Win.TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
      this.gridKanten.Error += new C1.Win.TrueDBGrid.ErrorEventHandler(this.grid_Error);
      // 
      // tabPageBalken
      // 
      this.tabPageBalken.Controls.Add(this.lstBalken);
      resources.ApplyResources(this.tabPageBalken, "tabPageBalken");
      this.tabPageBalken.Name = "tabPageBalken";
      this.tabPageBalken.UseVisualStyleBackColor = true;
      // 
      // tabPageGanglinien
      // 
      this.tabPageGanglinien.Controls.Add(this.chkGanglinien);
      this.tabPageGanglinien.Controls.Add(this.lblGangliniendauer);
      this.tabPageGanglinien.Controls.Add(this.chkLaengsschnitt);
      this.tabPageGanglinien.Controls.Add(this.txtGangliniendauer);
      resources.ApplyResources(this.tabPageGanglinien, "tabPageGanglinien");
      this.tabPageGanglinien.Name = "tabPageGanglinien";
      this.tabPageGanglinien.UseVisualStyleBackColor = true;
      // 
      // tabPageSteuerung
      // 
      this.tabPageSteuerung.Controls.Add(this.txtTimer);
      this.tabPageSteuerung.Controls.Add(this.label3);
      this.tabPageSteuerung.Controls.Add(this.txtZeitpunkt);
      this.tabPageSteuerung.Controls.Add(this.label4);
      this.tabPageSteuerung.Controls.Add(this.btnReset);
      this.tabPageSteuerung.Controls.Add(this.trackBar1);
      this.tabPageSteuerung.Controls.Add(this.btnStep);
      this.tabPageSteuerung.Controls.Add(this.btnPause);
      this.tabPageSteuerung.Controls.Add(this.btnStart);
      resources.ApplyResources(this.tabPageSteuerung, "tabPageSteuerung");
      this.tabPageSteuerung.Name = "tabPageSteuerung";
      this.tabPageSteuerung.UseVisualStyleBackColor = true;
      // 
      // txtTimer
      // 
      resources.ApplyResources(this.txtTimer, "txtTimer");
      this.txtTimer.Name = "txtTimer";
      this.c1SuperTooltip1.SetToolTip(this.txtTimer, resources.GetString("txtTimer.ToolTip"));
      this.txtTimer.TextChanged += new System.EventHandler(this.txtTimer_TextChanged);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // txtZeitpunkt
      // 
      resources.ApplyResources(this.txtZeitpunkt, "txtZeitpunkt");
      this.txtZeitpunkt.Name = "txtZeitpunkt";
      this.txtZeitpunkt.ReadOnly = true;
      this.c1SuperTooltip1.SetToolTip(this.txtZeitpunkt, resources.GetString("txtZeitpunkt.ToolTip"));
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // btnReset
      // 
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.c1SuperTooltip1.SetToolTip(this.btnReset, resources.GetString("btnReset.ToolTip"));
      this.btnReset.UseVisualStyleBackColor = true;
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // trackBar1
      // 
      resources.ApplyResources(this.trackBar1, "trackBar1");
      this.trackBar1.Name = "trackBar1";
      this.c1SuperTooltip1.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip"));
      this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
      // 
      // btnStep
      // 
      resources.ApplyResources(this.btnStep, "btnStep");
      this.btnStep.Name = "btnStep";
      this.c1SuperTooltip1.SetToolTip(this.btnStep, resources.GetString("btnStep.ToolTip"));
      this.btnStep.UseVisualStyleBackColor = true;
      this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
      // 
      // btnPause
      // 
      resources.ApplyResources(this.btnPause, "btnPause");
      this.btnPause.Name = "btnPause";
      this.c1SuperTooltip1.SetToolTip(this.btnPause, resources.GetString("btnPause.ToolTip"));
      this.btnPause.UseVisualStyleBackColor = true;
      this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
      // 
      // btnStart
      // 
      this.btnStart.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.btnStart, "btnStart");
      this.btnStart.Name = "btnStart";
      this.c1SuperTooltip1.SetToolTip(this.btnStart, resources.GetString("btnStart.ToolTip"));
      this.btnStart.UseVisualStyleBackColor = false;
      this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
      // 
      // btnEinstellungen
      // 
      resources.ApplyResources(this.btnEinstellungen, "btnEinstellungen");
      this.btnEinstellungen.Name = "btnEinstellungen";
      this.c1SuperTooltip1.SetToolTip(this.btnEinstellungen, resources.GetString("btnEinstellungen.ToolTip"));
      this.btnEinstellungen.UseVisualStyleBackColor = true;
      this.btnEinstellungen.Click += new System.EventHandler(this.btnEinstellungen_Click);
      // 
      // timer1
      // 
      this.timer1.Interval = 200;
      this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
      // 
      // c1SuperTooltip1
      // 
      this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
      this.c1SuperTooltip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
      this.c1SuperTooltip1.ShowAlways = true;
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.c1SuperTooltip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // FrmAnimation
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnEinstellungen);
      this.Controls.Add(this.tabControl1);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.Name = "FrmAnimation";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAnimationEinstellungen_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmAnimation_FormClosed);
      ((System.ComponentModel.ISupportInitialize)(this.txtGangliniendauer)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.lstBalken)).EndInit();
      this.tabControl1.ResumeLayout(false);
      this.tabPageKnoten.ResumeLayout(false);
      this.tabPageKnoten.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridKnoten)).EndInit();
      this.tabPageKanten.ResumeLayout(false);
      this.tabPageKanten.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridKanten)).EndInit();
      this.tabPageBalken.ResumeLayout(false);
      this.tabPageGanglinien.ResumeLayout(false);
      this.tabPageGanglinien.PerformLayout();
      this.tabPageSteuerung.ResumeLayout(false);
      this.tabPageSteuerung.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
      this.ResumeLayout(false);
    }
  }
}
