/*
 * Edits the single event-balance settings record of the model: two thresholds, a separation
 * duration and the substance used in the report. LoadFromDB runs once from the constructor. It
 * takes the first stored record, or creates one if none exists, and fills the controls. SaveToDB
 * copies the controls back into that same record object, which is held in a field shared by both
 * methods.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    public class UCEinstellungenEreignisbilanz : UCEinstellungenDatenbank
    {
        /// <summary>
        /// The record read or created by LoadFromDB. SaveToDB writes into it, so LoadFromDB must
        /// have run before any save.
        /// </summary>
        private EreignisbilanzierungEinstellungDO einstellung;

        #region controls
        private IContainer components;
        private GroupBox gbMain;
        private NumericTextBox txtEndgrenzwert;
        private Label label1;
        private Label lblHausanschluesse;
        private NumericTextBox txtStartgrenzwert;
        private Label label2;
        private NumericTextBox txtTrenndauer;
        private ComboBox cboxStoffBericht;
        private Label label3;
        #endregion controls

        #region initialization
        public UCEinstellungenEreignisbilanz(EvdaniaSystem evdaniaSystem)
            : base(evdaniaSystem)
        {
            InitializeComponent();
            LoadFromDB();
        }

        #endregion initialization

        #region member functions
        #region private member functions
        private void LoadFromDB()
        {
            einstellung = ExtranSystem.GetFirst<EreignisbilanzierungEinstellungDO>();
            if (einstellung == null)
            {
                einstellung = ExtranSystem.CreateEntity<EreignisbilanzierungEinstellungDO>();
            }

            // The stored doubles are cast to decimal for the boxes. The cast throws
            // OverflowException for NaN, for infinity, or for values beyond the decimal range.
            txtStartgrenzwert.DecimalValue = (decimal)einstellung.GrenzwertAnfang;
            txtEndgrenzwert.DecimalValue = (decimal)einstellung.GrenzwertEnde;
            txtTrenndauer.DecimalValue = (decimal)einstellung.Trenndauer;

            // Runs before the reference check below, so that check sees whatever this call sets on
            // the record.
            einstellung.CheckInitDefaultStoffgroesseBericht();
            cboxStoffBericht.DataSource = ExtranSystem.GetList<StoffgroesseDO>();
            // With ValueMember set to Name, SelectedValue both reads and selects items by their
            // Name. That Name is the string stored in StoffgroesseBericht.
            cboxStoffBericht.ValueMember = "Name";
            // The stored substance is preselected only when the record holds a reference.
            // Otherwise the list keeps the selection it got from binding.
            if (einstellung.StoffgroesseBerichtRef != null)
            {
                cboxStoffBericht.SelectedValue = einstellung.StoffgroesseBericht;
            }

        }

        #endregion private member functions

        protected override bool SaveToDB()
        {
            einstellung.GrenzwertAnfang = (double)txtStartgrenzwert.DecimalValue;
            einstellung.GrenzwertEnde = (double)txtEndgrenzwert.DecimalValue;
            einstellung.Trenndauer = (double)txtTrenndauer.DecimalValue;
            // An empty selection clears the stored substance instead of keeping the old one.
            if (cboxStoffBericht.SelectedValue != null)
            {
                einstellung.StoffgroesseBericht = cboxStoffBericht.SelectedValue.ToString();
            }
            else
            {
                einstellung.StoffgroesseBericht = null;
            }

            return true;
        }

        #region private event functions
        #endregion
        #region overrides
        protected override string Description
        {
            get
            {
                return Properties.Resources.EinstEreignisbilanzierung;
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

        #region designer
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UCEinstellungenEreignisbilanz));
            gbMain = new GroupBox();
            txtTrenndauer = new NumericTextBox();
            label2 = new Label();
            txtEndgrenzwert = new NumericTextBox();
            label1 = new Label();
            lblHausanschluesse = new Label();
            txtStartgrenzwert = new NumericTextBox();
            label3 = new Label();
            cboxStoffBericht = new ComboBox();
            gbMain.SuspendLayout();
            SuspendLayout();
            // 
            // gbMain
            // 
            gbMain.Controls.Add(cboxStoffBericht);
            gbMain.Controls.Add(label3);
            gbMain.Controls.Add(txtTrenndauer);
            gbMain.Controls.Add(label2);
            gbMain.Controls.Add(txtEndgrenzwert);
            gbMain.Controls.Add(label1);
            gbMain.Controls.Add(lblHausanschluesse);
            gbMain.Controls.Add(txtStartgrenzwert);
            resources.ApplyResources(gbMain, "gbMain");
            gbMain.Name = "gbMain";
            gbMain.TabStop = false;
            // 
            // txtTrenndauer
            // 
            txtTrenndauer.AllowDigits = false;
            txtTrenndauer.AllowGroupSeperator = false;
            txtTrenndauer.AllowNegativ = false;
            resources.ApplyResources(txtTrenndauer, "txtTrenndauer");
            txtTrenndauer.Name = "txtTrenndauer";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // txtEndgrenzwert
            // 
            txtEndgrenzwert.AllowDigits = true;
            txtEndgrenzwert.AllowGroupSeperator = false;
            txtEndgrenzwert.AllowNegativ = false;
            resources.ApplyResources(txtEndgrenzwert, "txtEndgrenzwert");
            txtEndgrenzwert.Name = "txtEndgrenzwert";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ImageKey = Properties.Resources.EinstEingabe;
            label1.Name = "label1";
            // 
            // lblHausanschluesse
            // 
            resources.ApplyResources(lblHausanschluesse, "lblHausanschluesse");
            lblHausanschluesse.ImageKey = Properties.Resources.EinstEingabe;
            lblHausanschluesse.Name = "lblHausanschluesse";
            // 
            // txtStartgrenzwert
            // 
            txtStartgrenzwert.AllowDigits = true;
            txtStartgrenzwert.AllowGroupSeperator = false;
            txtStartgrenzwert.AllowNegativ = false;
            resources.ApplyResources(txtStartgrenzwert, "txtStartgrenzwert");
            txtStartgrenzwert.Name = "txtStartgrenzwert";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // cboxStoffBericht
            // 
            cboxStoffBericht.DropDownStyle = ComboBoxStyle.DropDownList;
            cboxStoffBericht.FormattingEnabled = true;
            resources.ApplyResources(cboxStoffBericht, "cboxStoffBericht");
            cboxStoffBericht.Name = "cboxStoffBericht";
            // 
            // UCEinstellungenEreignisbilanz
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(gbMain);
            Name = "UCEinstellungenEreignisbilanz";
            gbMain.ResumeLayout(false);
            gbMain.PerformLayout();
            ResumeLayout(false);
        }
        #endregion designer
    }
}
