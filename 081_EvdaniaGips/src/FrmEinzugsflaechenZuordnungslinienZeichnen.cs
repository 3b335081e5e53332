/*
 * Shows a dialog that asks for the layer holding the catchment-area polygons and for the layer
 * that will receive their assignment lines. Choosing a source layer prefills the target box with
 * the source name plus "_CONN". The target box also accepts free text, with autocompletion from
 * the source layer list. OK closes with DialogResult.OK only when TargetLayerName is non-empty;
 * the caller then reads SourceLayerName and TargetLayerName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// Formular zur Abfrage der Parameter beim Zeichnen der Zuordnungslinien der Einzugsflächen.
    /// </summary>
    public class FrmEinzugsflaechenZuordnungslinienZeichnen : Form
    {
        private IContainer components;
        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private Button btnHelp;
        private Button btnCancel;
        private Button btnOK;
        private Evdania.Acad.LayerComboBox layerComboBox2;
        private Evdania.Acad.LayerComboBox layerComboBox1;

        /// <summary>
        /// Gibt den ausgewählten Eingabelayernamen der Einzugsflächen-Polygone zurück.
        /// </summary>
        public string SourceLayerName
        {
            get { return layerComboBox1.SelectedItem as string; }
        }

        /// <summary>
        /// Gibt den ausgewählten oder eingegebenen Ausgabelayernamen der Zuordnungslinien zurück.
        /// </summary>
        public string TargetLayerName
        {
            // Typed text wins over the list selection, so a new layer name that is not in the list
            // yet is returned as entered. SelectedItem is consulted only when the text is empty.
            get
            {
                if (!String.IsNullOrEmpty(layerComboBox2.Text))
                {
                    return layerComboBox2.Text;
                }
                else { return layerComboBox2.SelectedItem as string; }
            }
        }

        /// <summary>
        /// Konstruktor des Formulars.
        /// </summary>
        public FrmEinzugsflaechenZuordnungslinienZeichnen()
        {
            InitializeComponent();

            // Overrides the DropDownList style set in InitializeComponent so that a layer name not
            // in the list can be typed; it must therefore run after InitializeComponent.
            layerComboBox2.DropDownStyle = ComboBoxStyle.DropDown;

            // The suggestions are copied from the source list's items as they stand at this point;
            // later changes to that list do not reach this collection.
            AutoCompleteStringCollection collection = new AutoCompleteStringCollection();
            foreach (string item in layerComboBox1.Items)
                collection.Add(item);

            layerComboBox2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            layerComboBox2.AutoCompleteSource = AutoCompleteSource.CustomSource;
            layerComboBox2.AutoCompleteCustomSource = collection;

            layerComboBox1.SelectedIndexChanged += new EventHandler(layerComboBox1_SelectedIndexChanged);
        }

        #region Layer

        void layerComboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            var newItem = (sender as ComboBox).SelectedItem;
            // Example: selecting "EZF" sets the target text to "EZF_CONN", which the user can
            // still edit before pressing OK.
            layerComboBox2.Text = newItem + "_CONN";
        }
        #endregion //Layer

        private void btnOK_Click(object sender, EventArgs e)
        {            
            // Checks the same value the caller will read, so a blank text with no selection shows
            // the message and keeps the dialog open.
            if (String.IsNullOrEmpty(TargetLayerName))
            {
                MessageBox.Show(Resources.FrmEinzugsflaechenZuordnungslinienAusgabelayernameDarfNichtLeerSein);
                return;            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_Gesamt.GipsEinzugsflaechenZuordnungslinienZeichnen);
        }

        /// <summary>
        /// Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">true, wenn verwaltete Ressourcen freigegeben werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmEinzugsflaechenZuordnungslinienZeichnen));
            groupBox1 = new GroupBox();
            layerComboBox2 = new Evdania.Acad.LayerComboBox(components);
            layerComboBox1 = new Evdania.Acad.LayerComboBox(components);
            label2 = new Label();
            label1 = new Label();
            btnHelp = new Button();
            btnCancel = new Button();
            btnOK = new Button();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(layerComboBox2);
            groupBox1.Controls.Add(layerComboBox1);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Location = new Point(12, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(393, 80);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Layereinstellungen";
            // 
            // layerComboBox2
            // 
            layerComboBox2.DropDownStyle = ComboBoxStyle.DropDownList;
            layerComboBox2.FormattingEnabled = true;
            layerComboBox2.Location = new Point(156, 46);
            layerComboBox2.Name = "layerComboBox2";
            layerComboBox2.Size = new Size(231, 21);
            layerComboBox2.Sorted = true;
            layerComboBox2.TabIndex = 6;
            // 
            // layerComboBox1
            // 
            layerComboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            layerComboBox1.FormattingEnabled = true;
            layerComboBox1.Location = new Point(156, 19);
            layerComboBox1.Name = "layerComboBox1";
            layerComboBox1.Size = new Size(231, 21);
            layerComboBox1.Sorted = true;
            layerComboBox1.TabIndex = 5;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(18, 49);
            label2.Name = "label2";
            label2.Size = new Size(117, 13);
            label2.TabIndex = 4;
            label2.Text = "Zuordnungslinien-Layer";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(18, 22);
            label1.Name = "label1";
            label1.Size = new Size(108, 13);
            label1.TabIndex = 2;
            label1.Text = "Einzugsflächen-Layer";
            // 
            // btnHelp
            // 
            btnHelp.Location = new Point(330, 98);
            btnHelp.Name = "btnHelp";
            btnHelp.Size = new Size(75, 23);
            btnHelp.TabIndex = 1;
            btnHelp.Text = "Hilfe";
            btnHelp.UseVisualStyleBackColor = true;
            btnHelp.Click += new EventHandler(btnHelp_Click);
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(249, 98);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(75, 23);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Abbrechen";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOK
            // 
            btnOK.Location = new Point(168, 98);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(75, 23);
            btnOK.TabIndex = 3;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // FrmEinzugsflaechenZuordnungslinienZeichnen
            // 
            AcceptButton = btnOK;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            ClientSize = new Size(417, 131);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnHelp);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmEinzugsflaechenZuordnungslinienZeichnen";
            Text = "Zuordnungslinien für Einzugsflächen zeichnen";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
