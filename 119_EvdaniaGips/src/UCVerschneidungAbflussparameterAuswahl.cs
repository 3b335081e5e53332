/*
 * WinForms control with two drop-down lists for choosing AbflussParameterDO sets for paved and
 * unpaved areas from the project's data, plus buttons that open the chosen set's dialog.
 * Initialize must be called with the project first, because filling the lists and both selection
 * properties read _projekt. The lists hold names only, and each property looks the object up again
 * by the selected name every time it is read. With no parameter sets in the project, the lists
 * stay empty and the create button is enabled. Once the assistant that button opens has closed,
 * the lists are rebuilt.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.HE_Editor.Core;

#endregion

namespace Evdania.Gips
{
    /// <summary>
    /// Control to select the AbflussParameterDO objects for paved and unpaved areas and to create default ones
    /// </summary>
    public class UCVerschneidungAbflussparameterAuswahl : UserControl
    {
        private GipsProject _projekt;
        private IContainer components;
        private GroupBox groupBox1;
        private ComboBox comboBoxUnbefParameter;
        private Label label2;
        private ComboBox comboBoxBefParameter;
        private Label label1;
        private Button erzeugeStandardAbflussParameter;
        private Button button2;
        private Button button1;

        /// <summary>
        /// Initializes a new instance of this control
        /// </summary>
        public UCVerschneidungAbflussparameterAuswahl()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Initializes this Control
        /// </summary>
        /// <param name="projekt"></param>
        public void Initialize(GipsProject projekt)
        {
            _projekt = projekt;
            FillComboBoxesFromModel();
        }

        private void FillComboBoxesFromModel()
        {
            comboBoxBefParameter.Items.Clear();
            comboBoxUnbefParameter.Items.Clear();

            // Both boxes are filled from this one list in the same order, so an index into the
            // list is also the combo box index used for preselection below.
            List<AbflussParameterDO> alleAbflussParameter = _projekt.Daten.GetLinkedList<AbflussParameterDO>().ToList();

            //Wenn kein AbflussParameter vorhanden ist, Button 'erzeugeStandardAbflussParameter' aktivieren.
            if (!alleAbflussParameter.Any())
            {
                erzeugeStandardAbflussParameter.Enabled = true;
                // Returning here leaves both lists empty and nothing selected.
                return;
            }
            erzeugeStandardAbflussParameter.Enabled = false;

            //Namen der vorhandenen AbflussParameter im ComboBox hinzufügen.
            alleAbflussParameter.ForEach(a => comboBoxBefParameter.Items.Add(a.Name));
            // Both boxes list every parameter set regardless of its Typ; Typ only decides the
            // preselection.
            alleAbflussParameter.ForEach(a => comboBoxUnbefParameter.Items.Add(a.Name));
           
            //Eine Vorauswahl treffen (Selektion des ersten Objekts mit dem gegebenen Typ)
            AbflussParameterDO befParameter = alleAbflussParameter.FirstOrDefault(a => a.Typ == ETypFlaechenArt.Befestigt);
            AbflussParameterDO unbefParameter = alleAbflussParameter.FirstOrDefault(a => a.Typ == ETypFlaechenArt.Unbefestigt);
            
            // Example: with sets [A (Unbefestigt), B (Befestigt)], the paved box selects index 1
            // and the unpaved box index 0. A box stays unselected if no set has the matching type.
            if (befParameter != null) comboBoxBefParameter.SelectedIndex = alleAbflussParameter.IndexOf(befParameter);
            if (unbefParameter != null) comboBoxUnbefParameter.SelectedIndex = alleAbflussParameter.IndexOf(unbefParameter);
        }

        /// <summary>
        /// Gets the selected befestigt abfluss parameter
        /// </summary>
        public AbflussParameterDO ParameterBefestigt => _projekt.Daten.GetByName<AbflussParameterDO>((string)comboBoxBefParameter.SelectedItem);

        /// <summary>
        /// Gets the selected unbefestigt abfluss parameter
        /// </summary>
        public AbflussParameterDO ParameterUnbefestigt => _projekt.Daten.GetByName<AbflussParameterDO>((string)comboBoxUnbefParameter.SelectedItem);

        /// <summary>
        /// Opens Properties to AbflussParameterDO ParameterBefestigt
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The property is read twice here, and each read does a fresh lookup by name.
            if (ParameterBefestigt == null) MessageBox.Show(Resources.UCVerschneidungAbflussparameterAuswahlBitteAbflussparameterWaehlen);
            else ParameterBefestigt.ShowDialog();
        }

        /// <summary>
        /// Opens Properties to AbflussParameterDO ParameterUnbefestigt
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (ParameterUnbefestigt == null) MessageBox.Show(Resources.UCVerschneidungAbflussparameterAuswahlBitteAbflussparameterWaehlen);
            else ParameterUnbefestigt.ShowDialog();
        }

        /// <summary>
        /// Erzeuge einen AbflussParameterDO
        /// </summary>
        private void erzeugeStandardAbflussParameter_Click(object sender, EventArgs e)
        {
            // The assistant is given the project's data, and its result is not read here. Whatever
            // it adds is picked up by refilling the lists after it closes, and that refill also
            // disables this button once sets exist.
            using (var frmAbflussP = new FrmAbflussParameterAssistent(_projekt.Daten) { Icon = EditorManager.Manager.Icon })
            {
                frmAbflussP.ShowDialog();
            }
            FillComboBoxesFromModel();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not when disposing is
            // false.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the child controls, with texts, sizes and positions applied from the control's
        /// resource file. The DropDownList style keeps each box limited to the listed names, so
        /// SelectedItem is one of them or null.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCVerschneidungAbflussparameterAuswahl));
            this.groupBox1 = new GroupBox();
            this.button2 = new Button();
            this.button1 = new Button();
            this.erzeugeStandardAbflussParameter = new Button();
            this.comboBoxUnbefParameter = new ComboBox();
            this.label2 = new Label();
            this.comboBoxBefParameter = new ComboBox();
            this.label1 = new Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button2);
            this.groupBox1.Controls.Add(this.button1);
            this.groupBox1.Controls.Add(this.erzeugeStandardAbflussParameter);
            this.groupBox1.Controls.Add(this.comboBoxUnbefParameter);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.comboBoxBefParameter);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // button2
            // 
            resources.ApplyResources(this.button2, "button2");
            this.button2.Image = Resources.InformationButton1;
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Image = Resources.InformationButton1;
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // erzeugeStandardAbflussParameter
            // 
            resources.ApplyResources(this.erzeugeStandardAbflussParameter, "erzeugeStandardAbflussParameter");
            this.erzeugeStandardAbflussParameter.Name = "erzeugeStandardAbflussParameter";
            this.erzeugeStandardAbflussParameter.UseVisualStyleBackColor = true;
            this.erzeugeStandardAbflussParameter.Click += new EventHandler(this.erzeugeStandardAbflussParameter_Click);
            // 
            // comboBoxUnbefParameter
            // 
            resources.ApplyResources(this.comboBoxUnbefParameter, "comboBoxUnbefParameter");
            this.comboBoxUnbefParameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxUnbefParameter.FormattingEnabled = true;
            this.comboBoxUnbefParameter.Name = "comboBoxUnbefParameter";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // comboBoxBefParameter
            // 
            resources.ApplyResources(this.comboBoxBefParameter, "comboBoxBefParameter");
            this.comboBoxBefParameter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBefParameter.FormattingEnabled = true;
            this.comboBoxBefParameter.Name = "comboBoxBefParameter";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // UCVerschneidungAbflussparameterAuswahl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "UCVerschneidungAbflussparameterAuswahl";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
