namespace Evdania.HE_Editor.Core
{
    partial class UCGipsMTextProperties
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCGipsMTextProperties));
            this.ucMTPLineSpacingFactor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMTPAttachment = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMTPTextStyle = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMTPHeight = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMTPBackgroundFill = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucMTPBackgroundScaleFactor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.groupBoxMTextProerties = new System.Windows.Forms.GroupBox();
            this.ucMTPNotUseBackgroundColor = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblTexthintergrundfarbe = new System.Windows.Forms.Label();
            this.txtColorIndex = new System.Windows.Forms.TextBox();
            this.ucRahmen = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.groupBoxMTextProerties.SuspendLayout();
            this.SuspendLayout();
            // 
            // ucMTPLineSpacingFactor
            // 
            this.ucMTPLineSpacingFactor.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPLineSpacingFactor.DataMember = "MTPLineSpacingFactor";
            resources.ApplyResources(this.ucMTPLineSpacingFactor, "ucMTPLineSpacingFactor");
            this.ucMTPLineSpacingFactor.DisplayNameLabel = "Textzeilenabstand";
            this.ucMTPLineSpacingFactor.FillComboWithChild = false;
            this.ucMTPLineSpacingFactor.GesamteBreite = false;
            this.ucMTPLineSpacingFactor.IndexDataControl = 4;
            this.ucMTPLineSpacingFactor.IstDateinameExport = false;
            this.ucMTPLineSpacingFactor.IstDateinameImport = false;
            this.ucMTPLineSpacingFactor.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPLineSpacingFactor.Isy_Nullable = true;
            this.ucMTPLineSpacingFactor.Isy_TypeName = null;
            this.ucMTPLineSpacingFactor.Isy_ValueMember = null;
            this.ucMTPLineSpacingFactor.KeineEinheit = false;
            this.ucMTPLineSpacingFactor.Multiline = false;
            this.ucMTPLineSpacingFactor.Name = "ucMTPLineSpacingFactor";
            this.ucMTPLineSpacingFactor.RefCombo_EntityInListCondition = null;
            this.ucMTPLineSpacingFactor.ReferenzAlsCombobox = false;
            this.ucMTPLineSpacingFactor.ReferenzAlsComboboxNullable = false;
            this.ucMTPLineSpacingFactor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPLineSpacingFactor.StringAlsCombobox = false;
            this.ucMTPLineSpacingFactor.UseCompatibleTextRendering = false;
            // 
            // ucMTPAttachment
            // 
            this.ucMTPAttachment.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPAttachment.DataMember = "MTPAttachment";
            resources.ApplyResources(this.ucMTPAttachment, "ucMTPAttachment");
            this.ucMTPAttachment.DisplayNameLabel = "Ausrichtung";
            this.ucMTPAttachment.FillComboWithChild = false;
            this.ucMTPAttachment.GesamteBreite = false;
            this.ucMTPAttachment.IndexDataControl = 3;
            this.ucMTPAttachment.IstDateinameExport = false;
            this.ucMTPAttachment.IstDateinameImport = false;
            this.ucMTPAttachment.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPAttachment.Isy_Nullable = true;
            this.ucMTPAttachment.Isy_TypeName = null;
            this.ucMTPAttachment.Isy_ValueMember = null;
            this.ucMTPAttachment.KeineEinheit = false;
            this.ucMTPAttachment.Multiline = false;
            this.ucMTPAttachment.Name = "ucMTPAttachment";
            this.ucMTPAttachment.RefCombo_EntityInListCondition = null;
            this.ucMTPAttachment.ReferenzAlsCombobox = false;
            this.ucMTPAttachment.ReferenzAlsComboboxNullable = false;
            this.ucMTPAttachment.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPAttachment.StringAlsCombobox = false;
            this.ucMTPAttachment.UseCompatibleTextRendering = false;
            // 
            // ucMTPTextStyle
            // 
            this.ucMTPTextStyle.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPTextStyle.DataMember = "MTPTextStyle";
            resources.ApplyResources(this.ucMTPTextStyle, "ucMTPTextStyle");
            this.ucMTPTextStyle.DisplayNameLabel = "Textstil";
            this.ucMTPTextStyle.FillComboWithChild = false;
            this.ucMTPTextStyle.GesamteBreite = false;
            this.ucMTPTextStyle.IndexDataControl = 3;
            this.ucMTPTextStyle.IstDateinameExport = false;
            this.ucMTPTextStyle.IstDateinameImport = false;
            this.ucMTPTextStyle.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPTextStyle.Isy_Nullable = true;
            this.ucMTPTextStyle.Isy_TypeName = null;
            this.ucMTPTextStyle.Isy_ValueMember = null;
            this.ucMTPTextStyle.KeineEinheit = false;
            this.ucMTPTextStyle.Multiline = false;
            this.ucMTPTextStyle.Name = "ucMTPTextStyle";
            this.ucMTPTextStyle.RefCombo_EntityInListCondition = null;
            this.ucMTPTextStyle.ReferenzAlsCombobox = false;
            this.ucMTPTextStyle.ReferenzAlsComboboxNullable = false;
            this.ucMTPTextStyle.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPTextStyle.StringAlsCombobox = true;
            this.ucMTPTextStyle.UseCompatibleTextRendering = false;
            // 
            // ucMTPHeight
            // 
            this.ucMTPHeight.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPHeight.DataMember = "MTPTextHeight";
            resources.ApplyResources(this.ucMTPHeight, "ucMTPHeight");
            this.ucMTPHeight.DisplayNameLabel = "Texthöhe";
            this.ucMTPHeight.FillComboWithChild = false;
            this.ucMTPHeight.GesamteBreite = false;
            this.ucMTPHeight.IndexDataControl = 3;
            this.ucMTPHeight.IstDateinameExport = false;
            this.ucMTPHeight.IstDateinameImport = false;
            this.ucMTPHeight.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPHeight.Isy_Nullable = true;
            this.ucMTPHeight.Isy_TypeName = null;
            this.ucMTPHeight.Isy_ValueMember = null;
            this.ucMTPHeight.KeineEinheit = false;
            this.ucMTPHeight.Multiline = false;
            this.ucMTPHeight.Name = "ucMTPHeight";
            this.ucMTPHeight.RefCombo_EntityInListCondition = null;
            this.ucMTPHeight.ReferenzAlsCombobox = false;
            this.ucMTPHeight.ReferenzAlsComboboxNullable = false;
            this.ucMTPHeight.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPHeight.StringAlsCombobox = false;
            this.ucMTPHeight.UseCompatibleTextRendering = false;
            // 
            // ucMTPBackgroundFill
            // 
            this.ucMTPBackgroundFill.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPBackgroundFill.DataMember = "MTPBackgroundFill";
            resources.ApplyResources(this.ucMTPBackgroundFill, "ucMTPBackgroundFill");
            this.ucMTPBackgroundFill.DisplayNameLabel = "Texthintergrund";
            this.ucMTPBackgroundFill.FillComboWithChild = false;
            this.ucMTPBackgroundFill.GesamteBreite = false;
            this.ucMTPBackgroundFill.IndexDataControl = 4;
            this.ucMTPBackgroundFill.IstDateinameExport = false;
            this.ucMTPBackgroundFill.IstDateinameImport = false;
            this.ucMTPBackgroundFill.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPBackgroundFill.Isy_Nullable = true;
            this.ucMTPBackgroundFill.Isy_TypeName = null;
            this.ucMTPBackgroundFill.Isy_ValueMember = null;
            this.ucMTPBackgroundFill.KeineEinheit = false;
            this.ucMTPBackgroundFill.Multiline = false;
            this.ucMTPBackgroundFill.Name = "ucMTPBackgroundFill";
            this.ucMTPBackgroundFill.RefCombo_EntityInListCondition = null;
            this.ucMTPBackgroundFill.ReferenzAlsCombobox = false;
            this.ucMTPBackgroundFill.ReferenzAlsComboboxNullable = false;
            this.ucMTPBackgroundFill.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPBackgroundFill.StringAlsCombobox = false;
            this.ucMTPBackgroundFill.UseCompatibleTextRendering = false;
            // 
            // ucMTPBackgroundScaleFactor
            // 
            this.ucMTPBackgroundScaleFactor.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPBackgroundScaleFactor.DataMember = "MTPBackgroundScaleFactor";
            resources.ApplyResources(this.ucMTPBackgroundScaleFactor, "ucMTPBackgroundScaleFactor");
            this.ucMTPBackgroundScaleFactor.DisplayNameLabel = "Randversatzfaktor";
            this.ucMTPBackgroundScaleFactor.FillComboWithChild = false;
            this.ucMTPBackgroundScaleFactor.GesamteBreite = false;
            this.ucMTPBackgroundScaleFactor.IndexDataControl = 4;
            this.ucMTPBackgroundScaleFactor.IstDateinameExport = false;
            this.ucMTPBackgroundScaleFactor.IstDateinameImport = false;
            this.ucMTPBackgroundScaleFactor.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPBackgroundScaleFactor.Isy_Nullable = true;
            this.ucMTPBackgroundScaleFactor.Isy_TypeName = null;
            this.ucMTPBackgroundScaleFactor.Isy_ValueMember = null;
            this.ucMTPBackgroundScaleFactor.KeineEinheit = false;
            this.ucMTPBackgroundScaleFactor.Multiline = false;
            this.ucMTPBackgroundScaleFactor.Name = "ucMTPBackgroundScaleFactor";
            this.ucMTPBackgroundScaleFactor.RefCombo_EntityInListCondition = null;
            this.ucMTPBackgroundScaleFactor.ReferenzAlsCombobox = false;
            this.ucMTPBackgroundScaleFactor.ReferenzAlsComboboxNullable = false;
            this.ucMTPBackgroundScaleFactor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPBackgroundScaleFactor.StringAlsCombobox = false;
            this.ucMTPBackgroundScaleFactor.UseCompatibleTextRendering = false;
            // 
            // groupBoxMTextProerties
            // 
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPNotUseBackgroundColor);
            this.groupBoxMTextProerties.Controls.Add(this.lblTexthintergrundfarbe);
            this.groupBoxMTextProerties.Controls.Add(this.txtColorIndex);
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPBackgroundScaleFactor);
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPBackgroundFill);
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPLineSpacingFactor);
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPAttachment);
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPTextStyle);
            this.groupBoxMTextProerties.Controls.Add(this.ucMTPHeight);
            resources.ApplyResources(this.groupBoxMTextProerties, "groupBoxMTextProerties");
            this.groupBoxMTextProerties.Name = "groupBoxMTextProerties";
            this.groupBoxMTextProerties.TabStop = false;
            // 
            // ucMTPNotUseBackgroundColor
            // 
            this.ucMTPNotUseBackgroundColor.DataClass = "GipsLabelConfigurationDO";
            this.ucMTPNotUseBackgroundColor.DataMember = "MTPNotUseBackgroundColor";
            resources.ApplyResources(this.ucMTPNotUseBackgroundColor, "ucMTPNotUseBackgroundColor");
            this.ucMTPNotUseBackgroundColor.DisplayNameLabel = "Eigene Füllfarbe";
            this.ucMTPNotUseBackgroundColor.FillComboWithChild = false;
            this.ucMTPNotUseBackgroundColor.GesamteBreite = false;
            this.ucMTPNotUseBackgroundColor.IndexDataControl = 4;
            this.ucMTPNotUseBackgroundColor.IstDateinameExport = false;
            this.ucMTPNotUseBackgroundColor.IstDateinameImport = false;
            this.ucMTPNotUseBackgroundColor.Isy_DisplayMember = "WertBedeutung";
            this.ucMTPNotUseBackgroundColor.Isy_Nullable = true;
            this.ucMTPNotUseBackgroundColor.Isy_TypeName = null;
            this.ucMTPNotUseBackgroundColor.Isy_ValueMember = null;
            this.ucMTPNotUseBackgroundColor.KeineEinheit = false;
            this.ucMTPNotUseBackgroundColor.Multiline = false;
            this.ucMTPNotUseBackgroundColor.Name = "ucMTPNotUseBackgroundColor";
            this.ucMTPNotUseBackgroundColor.RefCombo_EntityInListCondition = null;
            this.ucMTPNotUseBackgroundColor.ReferenzAlsCombobox = false;
            this.ucMTPNotUseBackgroundColor.ReferenzAlsComboboxNullable = false;
            this.ucMTPNotUseBackgroundColor.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucMTPNotUseBackgroundColor.StringAlsCombobox = false;
            this.ucMTPNotUseBackgroundColor.UseCompatibleTextRendering = false;
            // 
            // lblTexthintergrundfarbe
            // 
            resources.ApplyResources(this.lblTexthintergrundfarbe, "lblTexthintergrundfarbe");
            this.lblTexthintergrundfarbe.Name = "lblTexthintergrundfarbe";
            // 
            // txtColorIndex
            // 
            resources.ApplyResources(this.txtColorIndex, "txtColorIndex");
            this.txtColorIndex.Name = "txtColorIndex";
            // 
            // ucRahmen
            // 
            this.ucRahmen.DataClass = "GipsLabelConfigurationDO";
            this.ucRahmen.DataMember = "Rahmen";
            resources.ApplyResources(this.ucRahmen, "ucRahmen");
            this.ucRahmen.DisplayNameLabel = "Rahmen";
            this.ucRahmen.FillComboWithChild = false;
            this.ucRahmen.GesamteBreite = false;
            this.ucRahmen.IndexDataControl = 4;
            this.ucRahmen.IstDateinameExport = false;
            this.ucRahmen.IstDateinameImport = false;
            this.ucRahmen.Isy_DisplayMember = "WertBedeutung";
            this.ucRahmen.Isy_Nullable = true;
            this.ucRahmen.Isy_TypeName = null;
            this.ucRahmen.Isy_ValueMember = null;
            this.ucRahmen.KeineEinheit = false;
            this.ucRahmen.Multiline = false;
            this.ucRahmen.Name = "ucRahmen";
            this.ucRahmen.RefCombo_EntityInListCondition = null;
            this.ucRahmen.ReferenzAlsCombobox = false;
            this.ucRahmen.ReferenzAlsComboboxNullable = false;
            this.ucRahmen.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucRahmen.StringAlsCombobox = false;
            this.ucRahmen.UseCompatibleTextRendering = false;
            // 
            // UCGipsMTextProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ucRahmen);
            this.Controls.Add(this.groupBoxMTextProerties);
            this.Name = "UCGipsMTextProperties";
            this.groupBoxMTextProerties.ResumeLayout(false);
            this.groupBoxMTextProerties.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private Gui.Controls.CtrlColorPicker colorPicker;
        private bool showUcRahmen;
        private Business.Framework.BusinessEntity lastEntity;
        private Gui.Forms.EvdaniaUserControl ucMTPLineSpacingFactor;
        private Gui.Forms.EvdaniaUserControl ucMTPAttachment;
        private Gui.Forms.EvdaniaUserControl ucMTPTextStyle;
        private Gui.Forms.EvdaniaUserControl ucMTPHeight;
        private Gui.Forms.EvdaniaUserControl ucMTPBackgroundFill;
        private Gui.Forms.EvdaniaUserControl ucMTPBackgroundScaleFactor;
        private System.Windows.Forms.GroupBox groupBoxMTextProerties;
        private System.Windows.Forms.Label lblTexthintergrundfarbe;
        private System.Windows.Forms.TextBox txtColorIndex;
        private Gui.Forms.EvdaniaUserControl ucMTPNotUseBackgroundColor;
        private Gui.Forms.EvdaniaUserControl ucRahmen;
    }
}
