namespace Evdania.HE_Editor.Core.IsyLtg
{
    partial class UCIsyGrunddaten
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
        /// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCIsyGrunddaten));
            this.ucAlteObjektbezeichnung = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucLISAGUID = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucReihenfolgeID = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucStatus = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucBaujahr = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucEntwaesserungsart = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.ucKommentar = new Evdania.Gui.Forms.EvdaniaUserControl();
            this.lblKommentar = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ucAlteObjektbezeichnung
            // 
            this.ucAlteObjektbezeichnung.DataClass = "IsyAnschlusspunktDO";
            this.ucAlteObjektbezeichnung.DataMember = "AlteObjektbez";
            resources.ApplyResources(this.ucAlteObjektbezeichnung, "ucAlteObjektbezeichnung");
            this.ucAlteObjektbezeichnung.FillComboWithChild = false;
            this.ucAlteObjektbezeichnung.GesamteBreite = false;
            this.ucAlteObjektbezeichnung.IndexDataControl = 3;
            this.ucAlteObjektbezeichnung.IstDateinameExport = false;
            this.ucAlteObjektbezeichnung.IstDateinameImport = false;
            this.ucAlteObjektbezeichnung.Isy_DisplayMember = null;
            this.ucAlteObjektbezeichnung.Isy_Nullable = false;
            this.ucAlteObjektbezeichnung.Isy_TypeName = null;
            this.ucAlteObjektbezeichnung.Isy_ValueMember = null;
            this.ucAlteObjektbezeichnung.KeineEinheit = false;
            this.ucAlteObjektbezeichnung.Multiline = false;
            this.ucAlteObjektbezeichnung.Name = "ucAlteObjektbezeichnung";
            this.ucAlteObjektbezeichnung.RefCombo_EntityInListCondition = null;
            this.ucAlteObjektbezeichnung.ReferenzAlsCombobox = false;
            this.ucAlteObjektbezeichnung.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucAlteObjektbezeichnung.StringAlsCombobox = false;
            this.ucAlteObjektbezeichnung.UseCompatibleTextRendering = false;
            // 
            // ucLISAGUID
            // 
            this.ucLISAGUID.DataClass = "IsyAnschlusspunktDO";
            this.ucLISAGUID.DataMember = "LISA_GUID";
            resources.ApplyResources(this.ucLISAGUID, "ucLISAGUID");
            this.ucLISAGUID.FillComboWithChild = false;
            this.ucLISAGUID.GesamteBreite = false;
            this.ucLISAGUID.IndexDataControl = 3;
            this.ucLISAGUID.IstDateinameExport = false;
            this.ucLISAGUID.IstDateinameImport = false;
            this.ucLISAGUID.Isy_DisplayMember = null;
            this.ucLISAGUID.Isy_Nullable = false;
            this.ucLISAGUID.Isy_TypeName = null;
            this.ucLISAGUID.Isy_ValueMember = null;
            this.ucLISAGUID.KeineEinheit = false;
            this.ucLISAGUID.Multiline = false;
            this.ucLISAGUID.Name = "ucLISAGUID";
            this.ucLISAGUID.RefCombo_EntityInListCondition = null;
            this.ucLISAGUID.ReferenzAlsCombobox = false;
            this.ucLISAGUID.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucLISAGUID.StringAlsCombobox = false;
            this.ucLISAGUID.UseCompatibleTextRendering = false;
            // 
            // ucReihenfolgeID
            // 
            this.ucReihenfolgeID.DataClass = "IsyAnschlusspunktDO";
            this.ucReihenfolgeID.DataMember = "ReihenfolgeID";
            resources.ApplyResources(this.ucReihenfolgeID, "ucReihenfolgeID");
            this.ucReihenfolgeID.FillComboWithChild = false;
            this.ucReihenfolgeID.GesamteBreite = false;
            this.ucReihenfolgeID.IndexDataControl = 3;
            this.ucReihenfolgeID.IstDateinameExport = false;
            this.ucReihenfolgeID.IstDateinameImport = false;
            this.ucReihenfolgeID.Isy_DisplayMember = null;
            this.ucReihenfolgeID.Isy_Nullable = false;
            this.ucReihenfolgeID.Isy_TypeName = null;
            this.ucReihenfolgeID.Isy_ValueMember = null;
            this.ucReihenfolgeID.KeineEinheit = false;
            this.ucReihenfolgeID.Multiline = false;
            this.ucReihenfolgeID.Name = "ucReihenfolgeID";
            this.ucReihenfolgeID.RefCombo_EntityInListCondition = null;
            this.ucReihenfolgeID.ReferenzAlsCombobox = false;
            this.ucReihenfolgeID.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucReihenfolgeID.StringAlsCombobox = false;
            this.ucReihenfolgeID.UseCompatibleTextRendering = false;
            // 
            // ucStatus
            // 
            this.ucStatus.DataClass = "IsyAnschlusspunktDO";
            this.ucStatus.DataMember = "Status";
            resources.ApplyResources(this.ucStatus, "ucStatus");
            this.ucStatus.FillComboWithChild = false;
            this.ucStatus.GesamteBreite = false;
            this.ucStatus.IndexDataControl = 3;
            this.ucStatus.IstDateinameExport = false;
            this.ucStatus.IstDateinameImport = false;
            this.ucStatus.Isy_DisplayMember = "WertBedeutung";
            this.ucStatus.Isy_Nullable = true;
            this.ucStatus.Isy_TypeName = "StatusType";
            this.ucStatus.Isy_ValueMember = "ByteWert";
            this.ucStatus.KeineEinheit = false;
            this.ucStatus.Multiline = false;
            this.ucStatus.Name = "ucStatus";
            this.ucStatus.RefCombo_EntityInListCondition = null;
            this.ucStatus.ReferenzAlsCombobox = false;
            this.ucStatus.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucStatus.StringAlsCombobox = false;
            this.ucStatus.UseCompatibleTextRendering = false;
            // 
            // ucBaujahr
            // 
            this.ucBaujahr.DataClass = "IsyAnschlusspunktDO";
            this.ucBaujahr.DataMember = "Baujahr";
            resources.ApplyResources(this.ucBaujahr, "ucBaujahr");
            this.ucBaujahr.FillComboWithChild = false;
            this.ucBaujahr.GesamteBreite = false;
            this.ucBaujahr.IndexDataControl = 3;
            this.ucBaujahr.IstDateinameExport = false;
            this.ucBaujahr.IstDateinameImport = false;
            this.ucBaujahr.Isy_DisplayMember = null;
            this.ucBaujahr.Isy_Nullable = false;
            this.ucBaujahr.Isy_TypeName = null;
            this.ucBaujahr.Isy_ValueMember = null;
            this.ucBaujahr.KeineEinheit = false;
            this.ucBaujahr.Multiline = false;
            this.ucBaujahr.Name = "ucBaujahr";
            this.ucBaujahr.RefCombo_EntityInListCondition = null;
            this.ucBaujahr.ReferenzAlsCombobox = false;
            this.ucBaujahr.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucBaujahr.StringAlsCombobox = false;
            this.ucBaujahr.UseCompatibleTextRendering = false;
            // 
            // ucEntwaesserungsart
            // 
            this.ucEntwaesserungsart.DataClass = "IsyAnschlusspunktDO";
            this.ucEntwaesserungsart.DataMember = "Entwaesserungsart";
            resources.ApplyResources(this.ucEntwaesserungsart, "ucEntwaesserungsart");
            this.ucEntwaesserungsart.FillComboWithChild = false;
            this.ucEntwaesserungsart.GesamteBreite = false;
            this.ucEntwaesserungsart.IndexDataControl = 3;
            this.ucEntwaesserungsart.IstDateinameExport = false;
            this.ucEntwaesserungsart.IstDateinameImport = false;
            this.ucEntwaesserungsart.Isy_DisplayMember = "WertBedeutung";
            this.ucEntwaesserungsart.Isy_Nullable = true;
            this.ucEntwaesserungsart.Isy_TypeName = "EntwaesserungsartType";
            this.ucEntwaesserungsart.Isy_ValueMember = "Wert";
            this.ucEntwaesserungsart.KeineEinheit = false;
            this.ucEntwaesserungsart.Multiline = false;
            this.ucEntwaesserungsart.Name = "ucEntwaesserungsart";
            this.ucEntwaesserungsart.RefCombo_EntityInListCondition = null;
            this.ucEntwaesserungsart.ReferenzAlsCombobox = false;
            this.ucEntwaesserungsart.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucEntwaesserungsart.StringAlsCombobox = false;
            this.ucEntwaesserungsart.UseCompatibleTextRendering = false;
            // 
            // ucKommentar
            // 
            this.ucKommentar.DataClass = "IsyAnschlusspunktDO";
            this.ucKommentar.DataMember = "Kommentar";
            resources.ApplyResources(this.ucKommentar, "ucKommentar");
            this.ucKommentar.FillComboWithChild = false;
            this.ucKommentar.GesamteBreite = true;
            this.ucKommentar.IndexDataControl = 3;
            this.ucKommentar.IstDateinameExport = false;
            this.ucKommentar.IstDateinameImport = false;
            this.ucKommentar.Isy_DisplayMember = null;
            this.ucKommentar.Isy_Nullable = false;
            this.ucKommentar.Isy_TypeName = null;
            this.ucKommentar.Isy_ValueMember = null;
            this.ucKommentar.KeineEinheit = true;
            this.ucKommentar.Multiline = true;
            this.ucKommentar.Name = "ucKommentar";
            this.ucKommentar.RefCombo_EntityInListCondition = null;
            this.ucKommentar.ReferenzAlsCombobox = false;
            this.ucKommentar.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            this.ucKommentar.StringAlsCombobox = false;
            this.ucKommentar.UseCompatibleTextRendering = false;
            // 
            // lblKommentar
            // 
            resources.ApplyResources(this.lblKommentar, "lblKommentar");
            this.lblKommentar.Name = "lblKommentar";
            // 
            // UCIsyGrunddaten
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.lblKommentar);
            this.Controls.Add(this.ucKommentar);
            this.Controls.Add(this.ucEntwaesserungsart);
            this.Controls.Add(this.ucBaujahr);
            this.Controls.Add(this.ucStatus);
            this.Controls.Add(this.ucReihenfolgeID);
            this.Controls.Add(this.ucLISAGUID);
            this.Controls.Add(this.ucAlteObjektbezeichnung);
            this.Name = "UCIsyGrunddaten";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label lblKommentar;
        private Gui.Forms.EvdaniaUserControl ucAlteObjektbezeichnung;
        private Gui.Forms.EvdaniaUserControl ucLISAGUID;
        private Gui.Forms.EvdaniaUserControl ucReihenfolgeID;
        private Gui.Forms.EvdaniaUserControl ucStatus;
        private Gui.Forms.EvdaniaUserControl ucBaujahr;
        private Gui.Forms.EvdaniaUserControl ucEntwaesserungsart;
        private Gui.Forms.EvdaniaUserControl ucKommentar;
    }
}
