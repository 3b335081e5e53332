/*
 * Dialog that lets the user pick a line style for each of six planning states and writes the
 * choices back into the dictionary the caller passes in. The constructor adds a default style for
 * every state the caller left out, so all later key lookups succeed. On load each combo box gets
 * the three styles, and each is preselected by finding its state's style in a reference list of
 * the same order. Each selection change refreshes a text label and a sample image. OK copies all
 * six selections into the shared dictionary, while Cancel closes without writing them.
 */
using Evdania.Gis.Editor.Properties;
using Evdania.Gui.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gis.Editor
{
  public class FrmPlanungsstatusStrichtyp : FrmBasis
  {
    /// <summary>
    /// The dictionary is kept by reference, not copied, so the defaults added below and the values
    /// written on OK land in the caller's own dictionary, and the caller reads the result there
    /// after the dialog closes; even after Cancel the added defaults remain.
    /// </summary>
    public FrmPlanungsstatusStrichtyp(Dictionary<Extran.Simulation.EPlanungsstatus, Gui.Controls.EStrichtyp> listStrichtypDef, System.Drawing.Icon icon)
    {
      this.InitializeComponent();
      m_dictionaryDefinierteStrichtypen = listStrichtypDef;

      // Hinzufügen aller verbleibenden Planungsstatus, die nicht explizit von der externen Liste angegeben werden
      if (!m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Vorhanden))
      {
        // Defaults only fill missing keys and never overwrite a style the caller set; for example,
        // a dictionary holding just Fiktiv→Durchgezogen keeps that entry and gains the five other
        // states, with Fiktiv not turned into Gepunktet.
        m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Vorhanden, Gui.Controls.EStrichtyp.Durchgezogen);
      }
      if (!m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Geplant))
      {
        m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Geplant, Gui.Controls.EStrichtyp.Durchgezogen);
      }
      if (!m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Fiktiv))
      {
        m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Fiktiv, Gui.Controls.EStrichtyp.Gepunktet);
      }
      if (!m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Verfuellt))
      {
        m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Verfuellt, Gui.Controls.EStrichtyp.Gestrichelt);
      }
      if (!m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.AusserBetrieb))
      {
        m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.AusserBetrieb, Gui.Controls.EStrichtyp.Gestrichelt);
      }
      if (!m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.KeineAngabe))
      {
        m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.KeineAngabe, Gui.Controls.EStrichtyp.Durchgezogen);
      }

      // With a null icon, the ShowIcon = false set by InitializeComponent stays in effect.
      if(icon != null)
      {
        this.Icon = icon;
        this.ShowIcon = true;
      }
    }

    /// <summary>
    /// Row item bound to the combo boxes; ValueMember and DisplayMember refer to its properties by
    /// name as strings, so renaming Value or DisplayName breaks the binding without a compile
    /// error.
    /// </summary>
    class Strichtyp
    {
      public EStrichtyp Value { get; set; }
      public string DisplayName { get; set; }
    }

    /// <summary>
    /// Only controls placed directly on the form are visited, so a combo box moved into a panel or
    /// group box would get no items. Each combo box gets its own new list, which keeps their
    /// selections independent of one another.
    /// </summary>
    private void FrmEinstellungNetzansichtStrichtyp_Load(object sender, EventArgs e)
    {
      // Für alle ComboBoxen
      foreach (Control c in this.Controls)
      {
        if (c is ComboBox)
        {
          ComboBox cb = c as ComboBox;
          (c as ComboBox).DataSource = new List<Strichtyp>()
        {
          new Strichtyp() {Value = EStrichtyp.Durchgezogen, DisplayName = Resources.StrichtypDurchgezogen},
          new Strichtyp() {Value = EStrichtyp.Gestrichelt, DisplayName = Resources.StrichtypGestrichelt},
          new Strichtyp() {Value = EStrichtyp.Gepunktet, DisplayName = Resources.StrichtypGepunktet}
        };
          cb.ValueMember = "Value";
          cb.DisplayMember = "DisplayName";
        }
      }      

      // The index comes from m_lstStrichTyp but is applied to each combo box's own list, which
      // only works because both lists hold the three styles in the same order.
      cbKeineAngabe.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.KeineAngabe);
      cbVorhanden.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Vorhanden);
      cbGeplant.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Geplant);
      cbFiktiv.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Fiktiv);
      cbAusserBetrieb.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.AusserBetrieb);
      cbVerfuellt.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Verfuellt);      
    }

    /// <summary>
    /// Gibt den Index des Strichtyps aus der Enum Strichtyp wieder
    /// </summary>
    /// <param name="planungsstatus"></param>
    /// <returns></returns>
    private int TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus planungsstatus)
    {
      // The indexer throws for a missing key; the constructor ensures all six states are present
      // before this runs.
      EStrichtyp content = this.m_dictionaryDefinierteStrichtypen[planungsstatus];
      for (int i = 0; i < this.m_lstStrichTyp.Count; i++)
      {
        if(this.m_lstStrichTyp[i].Value == content)
        {
          return i;
        }
      }
      // A style not found in m_lstStrichTyp falls back to index 0, which is Durchgezogen.
      return 0;
      
    }

    /// <summary>
    /// Reference list used only to turn a style into a list index; its order must stay equal to the
    /// lists built in the load handler.
    /// </summary>
    private List<Strichtyp> m_lstStrichTyp = new List<Strichtyp>()
        {
          new Strichtyp() {Value = EStrichtyp.Durchgezogen, DisplayName = Resources.StrichtypDurchgezogen},
          new Strichtyp() {Value = EStrichtyp.Gestrichelt, DisplayName = Resources.StrichtypGestrichelt},
          new Strichtyp() {Value = EStrichtyp.Gepunktet, DisplayName = Resources.StrichtypGepunktet}
        };

    private void btnCancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
      this.Close();
    }

    private void btnOk_Click(object sender, EventArgs e)
    {
      // SelectedItem is the bound Strichtyp row, so its Value is the chosen style; all six writes
      // reach the caller's dictionary before DialogResult is set.
      m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.KeineAngabe] = ((Strichtyp)cbKeineAngabe.SelectedItem).Value;
      m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Vorhanden] = ((Strichtyp)cbVorhanden.SelectedItem).Value;
      m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Geplant] = ((Strichtyp)cbGeplant.SelectedItem).Value;
      m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Fiktiv] = ((Strichtyp)cbFiktiv.SelectedItem).Value;
      m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.AusserBetrieb] = ((Strichtyp)cbAusserBetrieb.SelectedItem).Value;
      m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Verfuellt] = ((Strichtyp)cbVerfuellt.SelectedItem).Value;
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    private Dictionary<Evdania.Extran.Simulation.EPlanungsstatus, EStrichtyp> m_dictionaryDefinierteStrichtypen;

    private void cbKeineAngabe_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateDisplayControl(cbKeineAngabe, lbKeineAngabe, lbPicKeineAngabe);
    }

    private void cbVorhanden_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateDisplayControl(cbVorhanden, lbVorhanden, lbPicVorhanden);
    }

    private void cbGeplant_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateDisplayControl(cbGeplant, lbGeplant, lbPicGeplant);
    }

    private void cbFiktiv_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateDisplayControl(cbFiktiv, lbFiktiv, lbPicFiktiv);
    }

    private void cbAusserBetrieb_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateDisplayControl(cbAusserBetrieb, lbAusserBetrieb, lbPicAusserBetrieb);
    }

    private void cbVerfuellt_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateDisplayControl(cbVerfuellt, lbVerfuellt, lbPicVerfuellt);
    }

    private void UpdateDisplayControl(ComboBox cb, Label lbText, Label lbPicture)
    {
      Strichtyp st = (Strichtyp)cb.SelectedItem;
      lbText.Text = st.DisplayName;
      // Image indices follow the key order set on imageList1: 0 is durchgezogen2.png, 1
      // gestrichelt2.png, 2 gepunktet2.png. Any other style falls to default and leaves the
      // previous image in place.
      switch (st.Value)
      {
        case Gui.Controls.EStrichtyp.Durchgezogen:
          lbPicture.ImageIndex = 0;
          break;
        case Gui.Controls.EStrichtyp.Gestrichelt:
          lbPicture.ImageIndex = 1;
          break;
        case Gui.Controls.EStrichtyp.Gepunktet:
          lbPicture.ImageIndex = 2;
          break;
        default:
          break;
      }
    }

    #region Designer
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // components owns imageList1, because the image list was created with it, so disposing
      // components also releases the sample images.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlanungsstatusStrichtyp));
      this.btnOk = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.label8 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.cbKeineAngabe = new System.Windows.Forms.ComboBox();
      this.cbVorhanden = new System.Windows.Forms.ComboBox();
      this.cbGeplant = new System.Windows.Forms.ComboBox();
      this.cbFiktiv = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cbVerfuellt = new System.Windows.Forms.ComboBox();
      this.label4 = new System.Windows.Forms.Label();
      this.cbAusserBetrieb = new System.Windows.Forms.ComboBox();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.lbKeineAngabe = new System.Windows.Forms.Label();
      this.lbVorhanden = new System.Windows.Forms.Label();
      this.lbGeplant = new System.Windows.Forms.Label();
      this.lbFiktiv = new System.Windows.Forms.Label();
      this.lbAusserBetrieb = new System.Windows.Forms.Label();
      this.lbVerfuellt = new System.Windows.Forms.Label();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.lbPicKeineAngabe = new System.Windows.Forms.Label();
      this.lbPicVorhanden = new System.Windows.Forms.Label();
      this.lbPicGeplant = new System.Windows.Forms.Label();
      this.lbPicFiktiv = new System.Windows.Forms.Label();
      this.lbPicAusserBetrieb = new System.Windows.Forms.Label();
      this.lbPicVerfuellt = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // btnOk
      // 
      resources.ApplyResources(this.btnOk, "btnOk");
      this.btnOk.Name = "btnOk";
      this.btnOk.UseVisualStyleBackColor = true;
      this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.UseVisualStyleBackColor = true;
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // label8
      // 
      resources.ApplyResources(this.label8, "label8");
      this.label8.Name = "label8";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cbKeineAngabe
      // 
      this.cbKeineAngabe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbKeineAngabe.FormattingEnabled = true;
      resources.ApplyResources(this.cbKeineAngabe, "cbKeineAngabe");
      this.cbKeineAngabe.Name = "cbKeineAngabe";
      this.cbKeineAngabe.SelectedIndexChanged += new System.EventHandler(this.cbKeineAngabe_SelectedIndexChanged);
      // 
      // cbVorhanden
      // 
      this.cbVorhanden.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVorhanden.FormattingEnabled = true;
      resources.ApplyResources(this.cbVorhanden, "cbVorhanden");
      this.cbVorhanden.Name = "cbVorhanden";
      this.cbVorhanden.SelectedIndexChanged += new System.EventHandler(this.cbVorhanden_SelectedIndexChanged);
      // 
      // cbGeplant
      // 
      this.cbGeplant.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGeplant.FormattingEnabled = true;
      resources.ApplyResources(this.cbGeplant, "cbGeplant");
      this.cbGeplant.Name = "cbGeplant";
      this.cbGeplant.SelectedIndexChanged += new System.EventHandler(this.cbGeplant_SelectedIndexChanged);
      // 
      // cbFiktiv
      // 
      this.cbFiktiv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFiktiv.FormattingEnabled = true;
      resources.ApplyResources(this.cbFiktiv, "cbFiktiv");
      this.cbFiktiv.Name = "cbFiktiv";
      this.cbFiktiv.SelectedIndexChanged += new System.EventHandler(this.cbFiktiv_SelectedIndexChanged);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // cbVerfuellt
      // 
      this.cbVerfuellt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbVerfuellt.FormattingEnabled = true;
      resources.ApplyResources(this.cbVerfuellt, "cbVerfuellt");
      this.cbVerfuellt.Name = "cbVerfuellt";
      this.cbVerfuellt.SelectedIndexChanged += new System.EventHandler(this.cbVerfuellt_SelectedIndexChanged);
      // 
      // label4
      // 
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // cbAusserBetrieb
      // 
      this.cbAusserBetrieb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbAusserBetrieb.FormattingEnabled = true;
      resources.ApplyResources(this.cbAusserBetrieb, "cbAusserBetrieb");
      this.cbAusserBetrieb.Name = "cbAusserBetrieb";
      this.cbAusserBetrieb.SelectedIndexChanged += new System.EventHandler(this.cbAusserBetrieb_SelectedIndexChanged);
      // 
      // label5
      // 
      resources.ApplyResources(this.label5, "label5");
      this.label5.Name = "label5";
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // lbKeineAngabe
      // 
      resources.ApplyResources(this.lbKeineAngabe, "lbKeineAngabe");
      this.lbKeineAngabe.Name = "lbKeineAngabe";
      // 
      // lbVorhanden
      // 
      resources.ApplyResources(this.lbVorhanden, "lbVorhanden");
      this.lbVorhanden.Name = "lbVorhanden";
      // 
      // lbGeplant
      // 
      resources.ApplyResources(this.lbGeplant, "lbGeplant");
      this.lbGeplant.Name = "lbGeplant";
      // 
      // lbFiktiv
      // 
      resources.ApplyResources(this.lbFiktiv, "lbFiktiv");
      this.lbFiktiv.Name = "lbFiktiv";
      // 
      // lbAusserBetrieb
      // 
      resources.ApplyResources(this.lbAusserBetrieb, "lbAusserBetrieb");
      this.lbAusserBetrieb.Name = "lbAusserBetrieb";
      // 
      // lbVerfuellt
      // 
      resources.ApplyResources(this.lbVerfuellt, "lbVerfuellt");
      this.lbVerfuellt.Name = "lbVerfuellt";
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "durchgezogen2.png");
      this.imageList1.Images.SetKeyName(1, "gestrichelt2.png");
      this.imageList1.Images.SetKeyName(2, "gepunktet2.png");
      // 
      // lbPicKeineAngabe
      // 
      this.lbPicKeineAngabe.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.lbPicKeineAngabe, "lbPicKeineAngabe");
      this.lbPicKeineAngabe.ImageList = this.imageList1;
      this.lbPicKeineAngabe.Name = "lbPicKeineAngabe";
      // 
      // lbPicVorhanden
      // 
      this.lbPicVorhanden.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.lbPicVorhanden, "lbPicVorhanden");
      this.lbPicVorhanden.ImageList = this.imageList1;
      this.lbPicVorhanden.Name = "lbPicVorhanden";
      // 
      // lbPicGeplant
      // 
      this.lbPicGeplant.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.lbPicGeplant, "lbPicGeplant");
      this.lbPicGeplant.ImageList = this.imageList1;
      this.lbPicGeplant.Name = "lbPicGeplant";
      // 
      // lbPicFiktiv
      // 
      this.lbPicFiktiv.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.lbPicFiktiv, "lbPicFiktiv");
      this.lbPicFiktiv.ImageList = this.imageList1;
      this.lbPicFiktiv.Name = "lbPicFiktiv";
      // 
      // lbPicAusserBetrieb
      // 
      this.lbPicAusserBetrieb.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.lbPicAusserBetrieb, "lbPicAusserBetrieb");
      this.lbPicAusserBetrieb.ImageList = this.imageList1;
      this.lbPicAusserBetrieb.Name = "lbPicAusserBetrieb";
      // 
      // lbPicVerfuellt
      // 
      this.lbPicVerfuellt.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      resources.ApplyResources(this.lbPicVerfuellt, "lbPicVerfuellt");
      this.lbPicVerfuellt.ImageList = this.imageList1;
      this.lbPicVerfuellt.Name = "lbPicVerfuellt";
      // 
      // FrmPlanungsstatusStrichtyp
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lbPicVerfuellt);
      this.Controls.Add(this.lbPicAusserBetrieb);
      this.Controls.Add(this.lbPicFiktiv);
      this.Controls.Add(this.lbPicGeplant);
      this.Controls.Add(this.lbPicVorhanden);
      this.Controls.Add(this.lbPicKeineAngabe);
      this.Controls.Add(this.lbVerfuellt);
      this.Controls.Add(this.lbAusserBetrieb);
      this.Controls.Add(this.lbFiktiv);
      this.Controls.Add(this.lbGeplant);
      this.Controls.Add(this.lbVorhanden);
      this.Controls.Add(this.lbKeineAngabe);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.cbVerfuellt);
      this.Controls.Add(this.label4);
      this.Controls.Add(this.cbAusserBetrieb);
      this.Controls.Add(this.label5);
      this.Controls.Add(this.cbFiktiv);
      this.Controls.Add(this.label3);
      this.Controls.Add(this.cbGeplant);
      this.Controls.Add(this.cbVorhanden);
      this.Controls.Add(this.cbKeineAngabe);
      this.Controls.Add(this.label8);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.Name = "FrmPlanungsstatusStrichtyp";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.Load += new System.EventHandler(this.FrmEinstellungNetzansichtStrichtyp_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnOk;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbKeineAngabe;
    private System.Windows.Forms.ComboBox cbVorhanden;
    private System.Windows.Forms.ComboBox cbGeplant;
    private System.Windows.Forms.ComboBox cbFiktiv;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cbVerfuellt;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.ComboBox cbAusserBetrieb;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Label lbKeineAngabe;
    private System.Windows.Forms.Label lbVorhanden;
    private System.Windows.Forms.Label lbGeplant;
    private System.Windows.Forms.Label lbFiktiv;
    private System.Windows.Forms.Label lbAusserBetrieb;
    private System.Windows.Forms.Label lbVerfuellt;
    /// <summary>
    /// Holds the three sample images that every lbPic label shows through its ImageIndex.
    /// </summary>
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.Label lbPicKeineAngabe;
    private System.Windows.Forms.Label lbPicVorhanden;
    private System.Windows.Forms.Label lbPicGeplant;
    private System.Windows.Forms.Label lbPicFiktiv;
    private System.Windows.Forms.Label lbPicAusserBetrieb;
    private System.Windows.Forms.Label lbPicVerfuellt;

    #endregion
  }
}
