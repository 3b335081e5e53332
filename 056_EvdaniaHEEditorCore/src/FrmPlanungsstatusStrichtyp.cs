/*
 * Lets the user pick a line style (solid, dashed or dotted) for each of six planning statuses and
 * writes the choices into a dictionary the caller passes in. The constructor keeps that dictionary
 * by reference and adds a default style for any status it lacks. On Load, each combo box is bound
 * to its own list of Strichtyp items, and its selection is set from the dictionary through
 * TryGetDefinedStrichtyp. Every selection change refreshes a text label and an image label for
 * that status through UpdateDisplayControl. OK copies the six selections back into the same
 * dictionary, so the caller sees them without any return value. Cancel only closes, but the
 * defaults added by the constructor remain in the caller's dictionary.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Evdania.Gui.Controls;
using System.Drawing;

namespace Evdania.HE_Editor.Core
{
    public class FrmPlanungsstatusStrichtyp : FrmBasis
    {        
        /// <summary>
        /// Pairs a line-style value with its localized text. The combo boxes bind to the properties
        /// by the strings "Value" and "DisplayName", so renaming either property breaks the binding
        /// silently.
        /// </summary>
        private class Strichtyp
        {
            public EStrichtyp Value { get; set; }
            public string DisplayName { get; set; }
        }

        /// <summary>
        /// Serves only as the lookup table in TryGetDefinedStrichtyp. Its order must match the
        /// lists built in the Load handler, because a position found here is used as SelectedIndex
        /// on those lists.
        /// </summary>
        private List<Strichtyp> m_lstStrichTyp = new List<Strichtyp>
                                                {
                                                    new Strichtyp
                                                    {
                                                        Value = EStrichtyp.Durchgezogen, DisplayName = Properties.Resources.StrichtypDurchgezogen 
                                                    },
                                                    new Strichtyp 
                                                    { 
                                                        Value = EStrichtyp.Gestrichelt, DisplayName = Properties.Resources.StrichtypGestrichelt 
                                                    },
                                                    new Strichtyp 
                                                    { 
                                                        Value = EStrichtyp.Gepunktet, DisplayName = Properties.Resources.StrichtypGepunktet 
                                                    },
                                                };
        /// <summary>
        /// The caller's own dictionary instance; reading it fills the combo boxes, and writing it
        /// is how OK reports the result.
        /// </summary>
        private Dictionary<Extran.Simulation.EPlanungsstatus, EStrichtyp> m_dictionaryDefinierteStrichtypen;


        public FrmPlanungsstatusStrichtyp(Dictionary<Extran.Simulation.EPlanungsstatus, EStrichtyp> listStrichtypDef, Icon icon)
        {
            InitializeComponent();

            // The reference is kept, not a copy, so the defaults added below and the values saved
            // by OK change the caller's dictionary directly.
            m_dictionaryDefinierteStrichtypen = listStrichtypDef;

            //Falls keine Einträge für Planungsstatus vorhanden -> Erstelle defult-Einträge
            if (m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Vorhanden) == false)
            {
                m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Vorhanden, EStrichtyp.Durchgezogen);
            }
            if (m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Geplant) == false)
            {
                m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Geplant, EStrichtyp.Durchgezogen);
            }
            if (m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Fiktiv) == false)
            {
                m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Fiktiv, EStrichtyp.Gepunktet);
            }
            if (m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.Verfuellt) == false)
            {
                m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.Verfuellt, EStrichtyp.Gestrichelt);
            }
            if (m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.AusserBetrieb) == false)
            {
                m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.AusserBetrieb, EStrichtyp.Gestrichelt);
            }
            if (m_dictionaryDefinierteStrichtypen.ContainsKey(Extran.Simulation.EPlanungsstatus.KeineAngabe) == false)
            {
                m_dictionaryDefinierteStrichtypen.Add(Extran.Simulation.EPlanungsstatus.KeineAngabe, EStrichtyp.Durchgezogen);
            }

            // The designer sets ShowIcon to false, so an icon appears only when the caller
            // supplies one.
            if(icon != null)
            {
                this.Icon = icon;
                this.ShowIcon = true;
            }
        }

        /// <summary>
        /// Only direct children of the form are visited; the six combo boxes are added directly to
        /// this.Controls in InitializeComponent, so all of them are found.
        /// </summary>
        private void FrmEinstellungNetzansichtStrichtyp_Load(object sender, EventArgs e)
        {
            foreach (Control objControl in this.Controls)
            {
                if (objControl is ComboBox)
                {
                    ComboBox objComboBox = objControl as ComboBox;

                    (objControl as ComboBox).DataSource = new List<Strichtyp>
                                                            {
                                                                new Strichtyp
                                                                {
                                                                    Value = EStrichtyp.Durchgezogen,
                                                                    DisplayName = Properties.Resources.StrichtypDurchgezogen
                                                                },
                                                                new Strichtyp
                                                                {
                                                                    Value = EStrichtyp.Gestrichelt,
                                                                    DisplayName = Properties.Resources.StrichtypGestrichelt
                                                                },
                                                                new Strichtyp
                                                                {
                                                                    Value = EStrichtyp.Gepunktet,
                                                                    DisplayName = Properties.Resources.StrichtypGepunktet
                                                                },
                                                            };

                    // Binding also raises SelectedIndexChanged at index 0, which already fills the
                    // labels through UpdateDisplayControl.
                    objComboBox.ValueMember = "Value";
                    objComboBox.DisplayMember = "DisplayName";

                }
            }

            // Setting SelectedIndex raises SelectedIndexChanged again, so the labels show the
            // stored style. For example, Fiktiv set to Gepunktet gives index 2, and its image
            // label shows image 2.
            cbKeineAngabe.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.KeineAngabe);
            cbVorhanden.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Vorhanden);
            cbGeplant.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Geplant);
            cbFiktiv.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Fiktiv);
            cbAusserBetrieb.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.AusserBetrieb);
            cbVerfuellt.SelectedIndex = TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus.Verfuellt);

        }

        /// <summary>
        /// Returns the position of the status's stored style in m_lstStrichTyp, or 0 (solid) if the
        /// style is not in that list. The indexer throws for a status absent from the dictionary,
        /// and the constructor prevents that for these six.
        /// </summary>
        private int TryGetDefinedStrichtyp(Extran.Simulation.EPlanungsstatus planungsstatus)
        {
            EStrichtyp objStrichTyp = m_dictionaryDefinierteStrichtypen[planungsstatus];

            for(int i = 0; i < m_lstStrichTyp.Count; i++)
            {
                if (m_lstStrichTyp[i].Value == objStrichTyp)
                {
                    return i;
                }
            }

            return 0;
        }

        /// <summary>
        /// The selections are not written back, but the dictionary already holds any defaults the
        /// constructor added.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The casts rely on every combo box having a selected item; DropDownList style and the
            // indices set in Load keep one selected.
            m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.KeineAngabe] = ((Strichtyp)cbKeineAngabe.SelectedItem).Value;
            m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Vorhanden] = ((Strichtyp)cbVorhanden.SelectedItem).Value;
            m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Geplant] = ((Strichtyp)cbGeplant.SelectedItem).Value;
            m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Fiktiv] = ((Strichtyp)cbFiktiv.SelectedItem).Value;
            m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.AusserBetrieb] = ((Strichtyp)cbAusserBetrieb.SelectedItem).Value;
            m_dictionaryDefinierteStrichtypen[Extran.Simulation.EPlanungsstatus.Verfuellt] = ((Strichtyp)cbVerfuellt.SelectedItem).Value;

            DialogResult = DialogResult.OK;
            this.Close();
        }

        #region ComboBox Control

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

        /// <summary>
        /// Shows the chosen style's text and picks its image. Indices 0, 1 and 2 follow the order
        /// in which imageList1 names durchgezogen2, gestrichelt2 and gepunktet2. A style outside
        /// the three cases leaves the previous image in place.
        /// </summary>
        private void UpdateDisplayControl(ComboBox cb, Label lbText, Label lbPicture)
        {
            Strichtyp objStrichTyp = (Strichtyp)cb.SelectedItem;

            lbText.Text = objStrichTyp.DisplayName;

            switch (objStrichTyp.Value)
            {
                case EStrichtyp.Durchgezogen:
                    lbPicture.ImageIndex = 0;
                    break;
                case EStrichtyp.Gestrichelt:
                    lbPicture.ImageIndex = 1;
                    break;
                case EStrichtyp.Gepunktet:
                    lbPicture.ImageIndex = 2;
                    break;
            }
        } 
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// The designer-managed container is used only for imageList1 and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Button btnOk;
        private Button btnCancel;
        private Label label8;
        private Label label2;
        private Label label1;
        private ComboBox cbKeineAngabe;
        private ComboBox cbVorhanden;
        private ComboBox cbGeplant;
        private ComboBox cbFiktiv;
        private Label label3;
        private ComboBox cbVerfuellt;
        private Label label4;
        private ComboBox cbAusserBetrieb;
        private Label label5;
        private Label label6;
        private Label lbKeineAngabe;
        private Label lbVorhanden;
        private Label lbGeplant;
        private Label lbFiktiv;
        private Label lbAusserBetrieb;
        private Label lbVerfuellt;
        private ImageList imageList1;
        private Label lbPicKeineAngabe;
        private Label lbPicVorhanden;
        private Label lbPicGeplant;
        private Label lbPicFiktiv;
        private Label lbPicAusserBetrieb;
        private Label lbPicVerfuellt;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the six status rows, each with a combo box, a text label and a bordered picture
        /// label that draws from imageList1. It also loads the image strip from resources, wires
        /// the click, selection-change and Load handlers, and makes the form a fixed dialog without
        /// an icon or taskbar entry.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FrmPlanungsstatusStrichtyp));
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
    }
}
