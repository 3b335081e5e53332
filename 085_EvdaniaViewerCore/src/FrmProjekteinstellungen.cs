/*
 * Shows and partly edits one project's settings in a dialog. On load, the form copies file name,
 * title, comment and a coordinate flag into the controls. It then picks the per-product settings
 * entry whose product equals aktuellesProdukt and fills four list boxes from that entry's window
 * and report lists. Both projekteinstellung and aktuellesProdukt are read by every lookup, so they
 * must be set before the form loads. The report radio buttons write their choice back into that
 * same entry. The OK, help and select buttons do nothing here and are meant to be overridden by
 * derived forms.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Evdania.IO;
using Evdania.Gui.Controls;
using HE_Viewer.MapElements;

namespace Evdania.Viewer.Core
{

  /// <summary>
  /// Summary description for frmProjekteinstellungen.
  /// </summary>
  public class FrmProjekteinstellungen : FrmBaseWithViewerLogo
  {
    /// <summary>
    /// Source of every value shown; the load handler and every per-product lookup dereference it,
    /// so it must be assigned before the form is shown.
    /// </summary>
    protected Evdania.Gui.Controls.Projekteinstellung projekteinstellung;

    /// <summary>
    /// Key compared with each entry's Produkt via Equals to choose which per-product settings the
    /// form shows and edits.
    /// </summary>
    protected string aktuellesProdukt;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    protected TextBox tbProjBezeichnung;
    protected Label lbProjBezeichnung;
    protected Label lbKommentar;
    protected Label lbDatei;
    protected TextBox tbDateiname;
    protected TextBox tbKommentar;
    protected Label label2;
    private ListBox lboxGLsOffen;
    protected Label label1;
    private Button btnHelp;
    private Button btnAbort;
    protected Button btnGo;
    private ListBox lboxGLsBericht;
    private ListBox lboxLaengschnitte;
    protected Button btnSelect;
    private ListBox lboxTabellen;
    private GroupBox groupBox1;
    protected Label label3;
    private GroupBox groupBox2;
    protected RadioButton rbtnVordefinierteGLs;
    protected RadioButton rbtnNachtraeglDefinierteGLs;
    protected CheckBox cbIgnoreKoordinate0;
    private ToolTip toolTip1;
    private GroupBox gboxNetzdarst;

    public FrmProjekteinstellungen()
    {
      InitializeComponent();
    }

    #region EventHandler

    protected void FrmProjEinstellungen_Load(object sender, EventArgs e)
    {
      // In the designer no project settings exist, so filling the controls is skipped there.
      if (DesignMode) return;

      // Clearing first keeps repeated loads from appending duplicate entries.
      lboxGLsOffen.Items.Clear();
      lboxLaengschnitte.Items.Clear();
      lboxTabellen.Items.Clear();
      lboxGLsBericht.Items.Clear();

      tbDateiname.Text        = projekteinstellung.Dateiname;
      tbProjBezeichnung.Text  = projekteinstellung.Projektbezeichnung;
      tbKommentar.Text        = projekteinstellung.Kommentar;
      cbIgnoreKoordinate0.Checked = projekteinstellung.IgnoreKoordinate0;

      #region Produktbezogene Einstellungen mit aktuellem Produkt verknuepfen

      try
      {
        // Everything from here on is inside a try block, so any exception is written to the log
        // instead of stopping the form from opening; lists filled before the failure keep their
        // items.
        ProjekteinstellungProduktbezogeneEinstellungen prodEinst = GetProjEinstellungFuerAktuellesProdukt();
        if (prodEinst.GanglinienFenster != null && prodEinst.GanglinienFenster.Count > 0)
        {
          foreach (TypDiagramm td in prodEinst.GanglinienFenster)
          {
            lboxGLsOffen.Items.Add(td);
          }
        } 
        if (prodEinst.LaengsschnittFenster != null && prodEinst.LaengsschnittFenster.Count > 0)
        {
          // Collects the sections to drop so they can be removed after the loop, because removing
          // from a list while enumerating it with foreach throws.
          List<TypLaengsschnitt> liste = new List<TypLaengsschnitt>();
          foreach (TypLaengsschnitt tl in prodEinst.LaengsschnittFenster)
          {
            // A section is listed only with at least one edge and two nodes; for example, one with
            // nodes [A] and edges [k1] is dropped.
            if (tl.Kantenliste != null && tl.Kantenliste.Count > 0 && tl.Knotenliste != null && tl.Knotenliste.Count > 1)            
                lboxLaengschnitte.Items.Add(tl);
            else
              liste.Add(tl);
          }
          foreach (TypLaengsschnitt tl in liste)
          {
            // This changes the stored settings themselves, not just the display, so incomplete
            // sections are gone from the project once the form has loaded.
            prodEinst.LaengsschnittFenster.Remove(tl);
          }
        }
        if (prodEinst.TabellenFenster != null && prodEinst.TabellenFenster.Count > 0)
        {
          foreach (TypTabellenFenster tt in prodEinst.TabellenFenster)
          {
            lboxTabellen.Items.Add(tt);
          }
        }

        if (prodEinst.Berichtseinstellungen != null && prodEinst.Berichtseinstellungen.GanglinienBericht != null)
        {
          foreach (TypDiagramm td in prodEinst.Berichtseinstellungen.GanglinienBericht)
          {
            lboxGLsBericht.Items.Add(td);
          }
        }
        if (prodEinst.Berichtseinstellungen != null)
        {
          // Both buttons sit in one group box and are set to opposite values, so the
          // CheckedChanged handler of the second button runs and writes the same flag back.
          rbtnVordefinierteGLs.Checked = !prodEinst.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
          rbtnNachtraeglDefinierteGLs.Checked = prodEinst.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
        }
        setGLBerichtDetailsEnable();

        cbIgnoreKoordinate0.Checked = projekteinstellung.IgnoreKoordinate0;
      }
      catch (Exception ex)
      {
        Logger.Log.Message(ex);
      }
      #endregion
    }

    protected virtual void btnGo_Click(object sender, EventArgs e)
    {
    }

    protected virtual void btnAbort_Click(object sender, EventArgs e)
    {
      DialogResult = DialogResult.Cancel;
      Close();
    }

    protected virtual void btnHelp_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The buttons share a group box, so choosing either one unchecks the other and raises this
    /// event; that makes this single handler enough to keep the stored flag in sync.
    /// </summary>
    protected void rbtnNachtraeglDefinierteGLs_CheckedChanged(object sender, EventArgs e)
    {
      ProjekteinstellungProduktbezogeneEinstellungen prodEinst = GetProjEinstellungFuerAktuellesProdukt();
      if (prodEinst == null || prodEinst.Berichtseinstellungen == null) return;
      prodEinst.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs = rbtnNachtraeglDefinierteGLs.Checked;
      setGLBerichtDetailsEnable();
    }

    private void setGLBerichtDetailsEnable()
    {
      ProjekteinstellungProduktbezogeneEinstellungen prodEinst = GetProjEinstellungFuerAktuellesProdukt();
      if (prodEinst == null || prodEinst.Berichtseinstellungen == null) return;
      // The report chart list can be used only when later-defined charts are chosen; with
      // predefined charts it stays disabled.
      lboxGLsBericht.Enabled = prodEinst.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
    }

    protected virtual void btnSelect_Click(object sender, EventArgs e)
    {
    }

    #endregion

    #region Methoden

    /// <summary>
    /// Returns true only if consecutive nodes are joined by links in either direction and each
    /// link's name matches the edge at the same index. For example, nodes [A,B,C] with edges
    /// [k1,k2] need A–B named k1 and B–C named k2.
    /// </summary>
    protected bool IsLaengsschnittValid(List<string> knotenliste, List<string> kantenliste)
    {
      if (knotenliste == null || knotenliste.Count < 2)
        return false;
      if (kantenliste == null || kantenliste.Count < 1)
        return false;

      // Node names are looked up in the map's node dictionary; any name that is missing or maps to
      // null makes the result false.
      Dictionary<string, MapNode> nodeDict = ViewerManager.Manager.ViewManager.GetNodeDictionary();
      if (!nodeDict.ContainsKey(knotenliste.First()))
        return false;
      if (!nodeDict.ContainsKey(knotenliste.Last()))
        return false;
      MapNode endNode = nodeDict[knotenliste.First()];
      MapNode lastNode = nodeDict[knotenliste.Last()];
      if (endNode == null || lastNode == null)
        return false;

      bool listenPassen = true;
      for (int i = 0; i < knotenliste.Count - 1; i++)
      {
        if (!nodeDict.ContainsKey(knotenliste[i]))
          return false;
        MapNode curKnoten = nodeDict[knotenliste[i]];
        if (curKnoten == null)
          return false;

        bool curKnotenIsValid = false;
        bool curKanteIsValid = false;
        var links = curKnoten.GetLinks();
        foreach (MapLink curLink in links)
        {
          try
          {
            // NodeOben and NodeUnten are both checked, so the direction of a link does not matter.
            if (curLink.NodeOben.Name == curKnoten.Name && curLink.NodeUnten.Name.Equals(knotenliste[i + 1]))
              curKnotenIsValid = true;
            else if (curLink.NodeUnten.Name == curKnoten.Name && curLink.NodeOben.Name.Equals(knotenliste[i + 1]))
              curKnotenIsValid = true;

            if (curKnotenIsValid && curLink.Name.Equals(kantenliste[i]))
              curKanteIsValid = true;

            // The search stops at the first link that reaches the next node, so only that link's
            // name is compared with the edge entry.
            if (curKnotenIsValid) break;
          }
          catch (Exception ex)
          {
            // An exception for one link is shown in a message box, and the search goes on with the
            // next link.
            MessageBox.Show(ex.Message);
          }
        }
        if (!curKnotenIsValid || !curKanteIsValid)
        {
          listenPassen = false;
          break;
        }
      }

      return listenPassen;
    }


    /// <summary>
    /// Returns the first entry whose Produkt equals aktuellesProdukt, or null if none does; entries
    /// with a null Produkt are skipped.
    /// </summary>
    protected ProjekteinstellungProduktbezogeneEinstellungen GetProjEinstellungFuerAktuellesProdukt()
    {
      ProjekteinstellungProduktbezogeneEinstellungen prodEinst = null;

      foreach (ProjekteinstellungProduktbezogeneEinstellungen curProdEinst in projekteinstellung.ProduktbezogeneEinstellungen)
      {
        if (curProdEinst.Produkt != null && curProdEinst.Produkt.Equals(aktuellesProdukt))
        {
          if (curProdEinst.Produkt.Equals(aktuellesProdukt))
          {
            prodEinst = curProdEinst;
            break;
          }
        }
      }

      return prodEinst;
    }

    #endregion

    #region Vom Designer generierter Code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmProjekteinstellungen));
      this.lbDatei = new System.Windows.Forms.Label();
      this.tbDateiname = new System.Windows.Forms.TextBox();
      this.tbProjBezeichnung = new System.Windows.Forms.TextBox();
      this.lbProjBezeichnung = new System.Windows.Forms.Label();
      this.lbKommentar = new System.Windows.Forms.Label();
      this.tbKommentar = new System.Windows.Forms.TextBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.lboxTabellen = new System.Windows.Forms.ListBox();
      this.label3 = new System.Windows.Forms.Label();
      this.lboxLaengschnitte = new System.Windows.Forms.ListBox();
      this.label1 = new System.Windows.Forms.Label();
      this.lboxGLsOffen = new System.Windows.Forms.ListBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.btnGo = new System.Windows.Forms.Button();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.rbtnNachtraeglDefinierteGLs = new System.Windows.Forms.RadioButton();
      this.rbtnVordefinierteGLs = new System.Windows.Forms.RadioButton();
      this.lboxGLsBericht = new System.Windows.Forms.ListBox();
      this.btnSelect = new System.Windows.Forms.Button();
      this.gboxNetzdarst = new System.Windows.Forms.GroupBox();
      this.cbIgnoreKoordinate0 = new System.Windows.Forms.CheckBox();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.groupBox1.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.gboxNetzdarst.SuspendLayout();
      this.SuspendLayout();
      // 
      // lbDatei
      // 
      resources.ApplyResources(this.lbDatei, "lbDatei");
      this.lbDatei.Name = "lbDatei";
      // 
      // tbDateiname
      // 
      resources.ApplyResources(this.tbDateiname, "tbDateiname");
      this.tbDateiname.Name = "tbDateiname";
      // 
      // tbProjBezeichnung
      // 
      resources.ApplyResources(this.tbProjBezeichnung, "tbProjBezeichnung");
      this.tbProjBezeichnung.Name = "tbProjBezeichnung";
      // 
      // lbProjBezeichnung
      // 
      resources.ApplyResources(this.lbProjBezeichnung, "lbProjBezeichnung");
      this.lbProjBezeichnung.Name = "lbProjBezeichnung";
      // 
      // lbKommentar
      // 
      resources.ApplyResources(this.lbKommentar, "lbKommentar");
      this.lbKommentar.Name = "lbKommentar";
      // 
      // tbKommentar
      // 
      resources.ApplyResources(this.tbKommentar, "tbKommentar");
      this.tbKommentar.Name = "tbKommentar";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.lboxTabellen);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.lboxLaengschnitte);
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.lboxGLsOffen);
      this.groupBox1.Controls.Add(this.label2);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // lboxTabellen
      // 
      this.lboxTabellen.FormattingEnabled = true;
      resources.ApplyResources(this.lboxTabellen, "lboxTabellen");
      this.lboxTabellen.Name = "lboxTabellen";
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // lboxLaengschnitte
      // 
      this.lboxLaengschnitte.FormattingEnabled = true;
      resources.ApplyResources(this.lboxLaengschnitte, "lboxLaengschnitte");
      this.lboxLaengschnitte.Name = "lboxLaengschnitte";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // lboxGLsOffen
      // 
      this.lboxGLsOffen.FormattingEnabled = true;
      resources.ApplyResources(this.lboxGLsOffen, "lboxGLsOffen");
      this.lboxGLsOffen.Name = "lboxGLsOffen";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // btnGo
      // 
      resources.ApplyResources(this.btnGo, "btnGo");
      this.btnGo.Name = "btnGo";
      this.btnGo.UseVisualStyleBackColor = true;
      this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.rbtnNachtraeglDefinierteGLs);
      this.groupBox2.Controls.Add(this.rbtnVordefinierteGLs);
      this.groupBox2.Controls.Add(this.lboxGLsBericht);
      resources.ApplyResources(this.groupBox2, "groupBox2");
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.TabStop = false;
      // 
      // rbtnNachtraeglDefinierteGLs
      // 
      resources.ApplyResources(this.rbtnNachtraeglDefinierteGLs, "rbtnNachtraeglDefinierteGLs");
      this.rbtnNachtraeglDefinierteGLs.Name = "rbtnNachtraeglDefinierteGLs";
      this.rbtnNachtraeglDefinierteGLs.TabStop = true;
      this.rbtnNachtraeglDefinierteGLs.UseVisualStyleBackColor = true;
      this.rbtnNachtraeglDefinierteGLs.CheckedChanged += new System.EventHandler(this.rbtnNachtraeglDefinierteGLs_CheckedChanged);
      // 
      // rbtnVordefinierteGLs
      // 
      resources.ApplyResources(this.rbtnVordefinierteGLs, "rbtnVordefinierteGLs");
      this.rbtnVordefinierteGLs.Name = "rbtnVordefinierteGLs";
      this.rbtnVordefinierteGLs.TabStop = true;
      this.rbtnVordefinierteGLs.UseVisualStyleBackColor = true;
      // 
      // lboxGLsBericht
      // 
      this.lboxGLsBericht.FormattingEnabled = true;
      resources.ApplyResources(this.lboxGLsBericht, "lboxGLsBericht");
      this.lboxGLsBericht.Name = "lboxGLsBericht";
      // 
      // btnSelect
      // 
      resources.ApplyResources(this.btnSelect, "btnSelect");
      this.btnSelect.Name = "btnSelect";
      this.btnSelect.UseVisualStyleBackColor = true;
      this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
      // 
      // gboxNetzdarst
      // 
      this.gboxNetzdarst.Controls.Add(this.cbIgnoreKoordinate0);
      resources.ApplyResources(this.gboxNetzdarst, "gboxNetzdarst");
      this.gboxNetzdarst.Name = "gboxNetzdarst";
      this.gboxNetzdarst.TabStop = false;
      // 
      // cbIgnoreKoordinate0
      // 
      resources.ApplyResources(this.cbIgnoreKoordinate0, "cbIgnoreKoordinate0");
      this.cbIgnoreKoordinate0.Name = "cbIgnoreKoordinate0";
      this.toolTip1.SetToolTip(this.cbIgnoreKoordinate0, resources.GetString("cbIgnoreKoordinate0.ToolTip"));
      this.cbIgnoreKoordinate0.UseVisualStyleBackColor = true;
      // 
      // FrmProjekteinstellungen
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.gboxNetzdarst);
      this.Controls.Add(this.btnSelect);
      this.Controls.Add(this.groupBox2);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnGo);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.tbKommentar);
      this.Controls.Add(this.lbKommentar);
      this.Controls.Add(this.tbProjBezeichnung);
      this.Controls.Add(this.lbProjBezeichnung);
      this.Controls.Add(this.tbDateiname);
      this.Controls.Add(this.lbDatei);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.Name = "FrmProjekteinstellungen";
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.gboxNetzdarst.ResumeLayout(false);
      this.gboxNetzdarst.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
