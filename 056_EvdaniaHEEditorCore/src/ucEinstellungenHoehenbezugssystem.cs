/*
 * Shows the model's current height reference system and lets the user switch it to another one
 * from a list. SetAktHBS reads the current system from the ExtranSystem into aktHbs and its
 * display controls. Picking a combo entry shows that entry's description and enables the transform
 * button only when the entry differs from the current system. The button applies the change at
 * once through HbsHelper, so SaveToDB has nothing left to write.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ucEinstellungenHoehenbezugssystem : UCEinstellungenDatenbank
    {
        #region member variables
        ExtranSystem _extransystem;
        /// <summary>
        /// The system shown as current. It is also the source system handed to HbsHelper.ApplyHbs.
        /// </summary>
        HBS aktHbs;

        #endregion member variables

        #region controls
        private IContainer components;
        private ComboBox cmbHoehenbezugssystem;
        private Label lblHöhenbezugssystem;
        private Label label1;
        private TextBox txtAktuellesHBS;
        private Label lblAktHBS;
        private Label lblNeuesHBS;
        private Button cmdTransform;
        #endregion controls

        #region initialization
        public ucEinstellungenHoehenbezugssystem(EvdaniaSystem evdaniaSystem)
            : base(evdaniaSystem)
        {
            InitializeComponent();
            // Must be set before the combo box gets its data source, because binding can raise
            // SelectedIndexChanged and that handler reads _extransystem.
            _extransystem = base.ExtranSystem;
            SetAktHBS();
            

            // DisplayMember is set first, so the entries show their Name as soon as the list is
            // bound.
            cmbHoehenbezugssystem.DisplayMember = "Name";
            cmbHoehenbezugssystem.DataSource = HBS.GetListHBSs();
            
        }

        /// <summary>
        /// Looks up the current system in the list; a system the list does not hold (the model's
        /// default hbsZuOrdinatetHN) is shown as the list's first entry, none.
        /// </summary>
        private void SetAktHBS()
        {
            List<HBS> items = HBS.GetListHBSs();
            aktHbs = items.Find(hbs => hbs.Hbs == _extransystem.HoehenbezugssystemNeu) ?? items[0];

            txtAktuellesHBS.Text = aktHbs.Hbs.ToString();
            lblAktHBS.Text = aktHbs.Beschreibung;
            // Green marks a system that IsKonvertierbar, and red marks one that is not.
            lblAktHBS.ForeColor = aktHbs.IsKonvertierbar ? Color.Green : Color.Red;
        }

        #endregion initialization
        #region member functions
        #region private member functions
        protected override bool SaveToDB()
        {
            return true;
        }
        #endregion private member functions

        #region private event functions
        #endregion
        #region overrides
        protected override string Description
        {
            get
            {
                return Properties.Resources.EinstHoehenbezugssystem;
            }

        }
        protected override bool CheckValues()
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion overrides
        #endregion member functions

        private void cmbHoehenbezugssystem_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            HBS item = cmbHoehenbezugssystem.Items[cmbHoehenbezugssystem.SelectedIndex] as HBS;
            lblNeuesHBS.Text = item.Beschreibung;
            lblNeuesHBS.ForeColor = item.IsKonvertierbar ? Color.Green : Color.Red;
           
            // Example: if the model is already on the selected entry's Hbs, the button is disabled
            // because there is nothing to transform.
            cmdTransform.Enabled = (_extransystem.HoehenbezugssystemNeu != item.Hbs);

        }

        private void cmdTransform_Click(object sender, EventArgs e)
        {
            HBS neuHbs = cmbHoehenbezugssystem.Items[cmbHoehenbezugssystem.SelectedIndex] as HBS;
            HbsHelper.ApplyHbs(this.ParentForm, _extransystem, EditorManager.Manager.NetzansichtOwner.GetView() as IEditorView, aktHbs, neuHbs);

            // Re-reads the system from the model, so the display shows whatever ApplyHbs left in
            // place.
            SetAktHBS();
            // Called directly because the selection has not changed and the event would not fire.
            // It recomputes the button state against the new current system, and it ignores both
            // arguments.
            cmbHoehenbezugssystem_SelectedIndexChanged(null, null);

        }

        #region designer
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ucEinstellungenHoehenbezugssystem));
            cmbHoehenbezugssystem = new ComboBox();
            lblHöhenbezugssystem = new Label();
            label1 = new Label();
            txtAktuellesHBS = new TextBox();
            lblAktHBS = new Label();
            lblNeuesHBS = new Label();
            cmdTransform = new Button();
            SuspendLayout();
            // 
            // cmbHoehenbezugssystem
            // 
            cmbHoehenbezugssystem.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbHoehenbezugssystem.FormattingEnabled = true;
            resources.ApplyResources(cmbHoehenbezugssystem, "cmbHoehenbezugssystem");
            cmbHoehenbezugssystem.Name = "cmbHoehenbezugssystem";
            cmbHoehenbezugssystem.SelectedIndexChanged += new EventHandler(cmbHoehenbezugssystem_SelectedIndexChanged);
            // 
            // lblHöhenbezugssystem
            // 
            resources.ApplyResources(lblHöhenbezugssystem, "lblHöhenbezugssystem");
            lblHöhenbezugssystem.Name = "lblHöhenbezugssystem";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // txtAktuellesHBS
            // 
            resources.ApplyResources(txtAktuellesHBS, "txtAktuellesHBS");
            txtAktuellesHBS.Name = "txtAktuellesHBS";
            // 
            // lblAktHBS
            // 
            resources.ApplyResources(lblAktHBS, "lblAktHBS");
            lblAktHBS.Name = "lblAktHBS";
            // 
            // lblNeuesHBS
            // 
            resources.ApplyResources(lblNeuesHBS, "lblNeuesHBS");
            lblNeuesHBS.Name = "lblNeuesHBS";
            // 
            // cmdTransform
            // 
            resources.ApplyResources(cmdTransform, "cmdTransform");
            cmdTransform.Name = "cmdTransform";
            cmdTransform.UseVisualStyleBackColor = true;
            cmdTransform.Click += new EventHandler(cmdTransform_Click);
            // 
            // ucEinstellungenHoehenbezugssystem
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(cmdTransform);
            Controls.Add(lblNeuesHBS);
            Controls.Add(lblAktHBS);
            Controls.Add(txtAktuellesHBS);
            Controls.Add(label1);
            Controls.Add(lblHöhenbezugssystem);
            Controls.Add(cmbHoehenbezugssystem);
            Name = "ucEinstellungenHoehenbezugssystem";
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion designer
    }
}
