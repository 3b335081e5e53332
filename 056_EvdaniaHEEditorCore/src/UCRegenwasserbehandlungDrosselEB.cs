/*
 * Shows the throttle fields of an inlet structure in a group box: three data-bound
 * EvdaniaUserControl rows for MaxAbflussspende, MinDrosselleistung and Drosselleistung, laid out
 * from resources. The host sets the caption through Caption and can hide the Drosselleistung row
 * through DrosselLeistung, which also shrinks the control.
 */
using Evdania.Business.Framework;
using Evdania.Gui.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Windows;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Regenwasserbehandlung: Eingangsbauwerk Drosseln
    /// </summary>
    public class UCRegenwasserbehandlungDrosselEB : EvdaniaControlContainer
    {
        #region Konstruktor

        public UCRegenwasserbehandlungDrosselEB()
        {
            InitializeComponent();
        }

        #endregion Konstruktor

        #region Eigenschaften
        /// <summary>
        /// Überschrift
        /// </summary>
        public string Caption
        { set { this.groupBox.Text = value; } }

        /// <summary>
        /// Drosselleistung anzeigen
        /// </summary>
        public bool DrosselLeistung
        {
            // Hiding the row and resizing go together: true gives a height of 88 and false gives
            // 60, so the control shrinks by the 28 pixels of that row. Both properties on this
            // class are write-only.
            set
            {
                ucDrosselleistung.Visible = value;
                this.Height = value ? 88 : 60;
            }
        }

        #endregion Eigenschaften

        #region Methoden


        /// <summary>
        /// Überschreibt den Tooltip des Dataobjects
        /// </summary>
        /// <param name="TooltipText">Für überschriebener Tooltip </param>
        public void OverrideTooltipFor_Drosselleistung(string TooltipText)
        {
            // Passes the text straight to the Drosselleistung row; the other two rows keep their
            // own tooltips.
            ucDrosselleistung.OverrideTooltip(TooltipText);
        }

        #endregion Methoden

        #region zu überschreibende Methoden

        protected override void Dispose(bool disposing)
        {
            // components is disposed only when it exists; base.Dispose still runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Of these children, only ucDrosselleistung is used outside InitializeComponent, by
        /// DrosselLeistung and the tooltip override.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel;
        private System.Windows.Forms.GroupBox groupBox;
        private Evdania.Gui.Forms.EvdaniaUserControl ucDrosselleistung;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMaxAbflusspende;
        private Evdania.Gui.Forms.EvdaniaUserControl ucMinDrosselleistung;

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCRegenwasserbehandlungDrosselEB));
            this.panel = new System.Windows.Forms.Panel();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.ucMaxAbflusspende = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMinDrosselleistung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucDrosselleistung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.panel.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            this.panel.Controls.Add(this.groupBox);
            resources.ApplyResources(this.panel, "panel");
            this.panel.Name = "panel";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.ucMaxAbflusspende);
            this.groupBox.Controls.Add(this.ucMinDrosselleistung);
            this.groupBox.Controls.Add(this.ucDrosselleistung);
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // ucMaxAbflusspende
            // 
            this.ucMaxAbflusspende.ControlPosition = 125;
            this.ucMaxAbflusspende.DataMember = "MaxAbflussspende";
            resources.ApplyResources(this.ucMaxAbflusspende, "ucMaxAbflusspende");
            this.ucMaxAbflusspende.DisplayNameLabel = "MaxAbflussspende";
            this.ucMaxAbflusspende.FillComboWithChild = false;
            this.ucMaxAbflusspende.GesamteBreite = false;
            this.ucMaxAbflusspende.IndexDataControl = 1;
            this.ucMaxAbflusspende.IstDateinameExport = false;
            this.ucMaxAbflusspende.IstDateinameImport = false;
            this.ucMaxAbflusspende.IstVerzeichnis = false;
            this.ucMaxAbflusspende.Isy_DisplayMember = "WertBedeutung";
            this.ucMaxAbflusspende.Isy_Nullable = true;
            this.ucMaxAbflusspende.Isy_TypeName = null;
            this.ucMaxAbflusspende.Isy_ValueMember = null;
            this.ucMaxAbflusspende.KeineEinheit = false;
            this.ucMaxAbflusspende.Multiline = false;
            this.ucMaxAbflusspende.Name = "ucMaxAbflusspende";
            this.ucMaxAbflusspende.RefCombo_EntityInListCondition = null;
            this.ucMaxAbflusspende.ReferenzAlsCombobox = false;
            this.ucMaxAbflusspende.ReferenzAlsComboboxNullable = false;
            this.ucMaxAbflusspende.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMaxAbflusspende.StringAlsCombobox = false;
            this.ucMaxAbflusspende.UseCompatibleTextRendering = false;
            // 
            // ucMinDrosselleistung
            // 
            this.ucMinDrosselleistung.ControlPosition = 125;
            this.ucMinDrosselleistung.DataMember = "MinDrosselleistung";
            resources.ApplyResources(this.ucMinDrosselleistung, "ucMinDrosselleistung");
            this.ucMinDrosselleistung.DisplayNameLabel = "MinDrosselleistung";
            this.ucMinDrosselleistung.FillComboWithChild = false;
            this.ucMinDrosselleistung.GesamteBreite = false;
            this.ucMinDrosselleistung.IndexDataControl = 1;
            this.ucMinDrosselleistung.IstDateinameExport = false;
            this.ucMinDrosselleistung.IstDateinameImport = false;
            this.ucMinDrosselleistung.IstVerzeichnis = false;
            this.ucMinDrosselleistung.Isy_DisplayMember = "WertBedeutung";
            this.ucMinDrosselleistung.Isy_Nullable = true;
            this.ucMinDrosselleistung.Isy_TypeName = null;
            this.ucMinDrosselleistung.Isy_ValueMember = null;
            this.ucMinDrosselleistung.KeineEinheit = false;
            this.ucMinDrosselleistung.Multiline = false;
            this.ucMinDrosselleistung.Name = "ucMinDrosselleistung";
            this.ucMinDrosselleistung.RefCombo_EntityInListCondition = null;
            this.ucMinDrosselleistung.ReferenzAlsCombobox = false;
            this.ucMinDrosselleistung.ReferenzAlsComboboxNullable = false;
            this.ucMinDrosselleistung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMinDrosselleistung.StringAlsCombobox = false;
            this.ucMinDrosselleistung.UseCompatibleTextRendering = false;
            // 
            // ucDrosselleistung
            // 
            this.ucDrosselleistung.ControlPosition = 125;
            this.ucDrosselleistung.DataMember = "Drosselleistung";
            resources.ApplyResources(this.ucDrosselleistung, "ucDrosselleistung");
            this.ucDrosselleistung.DisplayNameLabel = "Drosselleistung";
            this.ucDrosselleistung.FillComboWithChild = false;
            this.ucDrosselleistung.GesamteBreite = false;
            this.ucDrosselleistung.IndexDataControl = 1;
            this.ucDrosselleistung.IstDateinameExport = false;
            this.ucDrosselleistung.IstDateinameImport = false;
            this.ucDrosselleistung.IstVerzeichnis = false;
            this.ucDrosselleistung.Isy_DisplayMember = "WertBedeutung";
            this.ucDrosselleistung.Isy_Nullable = true;
            this.ucDrosselleistung.Isy_TypeName = null;
            this.ucDrosselleistung.Isy_ValueMember = null;
            this.ucDrosselleistung.KeineEinheit = false;
            this.ucDrosselleistung.Multiline = false;
            this.ucDrosselleistung.Name = "ucDrosselleistung";
            this.ucDrosselleistung.RefCombo_EntityInListCondition = null;
            this.ucDrosselleistung.ReferenzAlsCombobox = false;
            this.ucDrosselleistung.ReferenzAlsComboboxNullable = false;
            this.ucDrosselleistung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucDrosselleistung.StringAlsCombobox = false;
            this.ucDrosselleistung.UseCompatibleTextRendering = false;
            // 
            // UCRegenwasserbehandlungDrosselEB
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panel);
            this.Name = "UCRegenwasserbehandlungDrosselEB";
            this.panel.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Vom Windows Form-Designer generierter Code

        #endregion zu überschreibende Methoden
    }
}
