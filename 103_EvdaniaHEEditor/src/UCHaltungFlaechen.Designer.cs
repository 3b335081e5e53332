using Evdania.Gui.Forms;
namespace Evdania.HE_Editor
{
    partial class UCHaltungFlaechen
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCHaltungFlaechen));
            this.ucTeileinzugsgebiet = new EvdaniaUserControl();
            this.ucGesamtflaeche = new EvdaniaUserControl();
            this.ucKonstanterZufluss = new EvdaniaUserControl();
            this.ucKonstanterZuflussTezg = new EvdaniaUserControl();
            this.ucZeitmuster = new EvdaniaUserControl();
            this.SuspendLayout();
            // 
            // ucTeileinzugsgebiet
            // 
            this.ucTeileinzugsgebiet.DataClass = "RohrDO";
            this.ucTeileinzugsgebiet.DataMember = "Teileinzugsgebiet";
            this.ucTeileinzugsgebiet.DisplayName = null;
            this.ucTeileinzugsgebiet.FillComboWithChild = false;
            this.ucTeileinzugsgebiet.GesamteBreite = false;
            this.ucTeileinzugsgebiet.IndexDataControl = 4;
            this.ucTeileinzugsgebiet.IstDateinameExport = false;
            this.ucTeileinzugsgebiet.IstDateinameImport = false;
            this.ucTeileinzugsgebiet.KeineEinheit = false;
            resources.ApplyResources(this.ucTeileinzugsgebiet, "ucTeileinzugsgebiet");
            this.ucTeileinzugsgebiet.Multiline = false;
            this.ucTeileinzugsgebiet.Name = "ucTeileinzugsgebiet";
            this.ucTeileinzugsgebiet.RefCombo_EntityInListCondition = null;
            this.ucTeileinzugsgebiet.ReferenzAlsCombobox = true;
            this.ucTeileinzugsgebiet.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucGesamtflaeche
            // 
            this.ucGesamtflaeche.DataClass = "RohrDO";
            this.ucGesamtflaeche.DataMember = "Gesamtflaeche";
            this.ucGesamtflaeche.DisplayName = null;
            this.ucGesamtflaeche.FillComboWithChild = false;
            this.ucGesamtflaeche.GesamteBreite = false;
            this.ucGesamtflaeche.IndexDataControl = 4;
            this.ucGesamtflaeche.IstDateinameExport = false;
            this.ucGesamtflaeche.IstDateinameImport = false;
            this.ucGesamtflaeche.KeineEinheit = false;
            resources.ApplyResources(this.ucGesamtflaeche, "ucGesamtflaeche");
            this.ucGesamtflaeche.Multiline = false;
            this.ucGesamtflaeche.Name = "ucGesamtflaeche";
            this.ucGesamtflaeche.RefCombo_EntityInListCondition = null;
            this.ucGesamtflaeche.ReferenzAlsCombobox = false;
            this.ucGesamtflaeche.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKonstanterZufluss
            // 
            this.ucKonstanterZufluss.DataClass = "RohrDO";
            this.ucKonstanterZufluss.DataMember = "KonstanterZufluss";
            this.ucKonstanterZufluss.DisplayName = null;
            this.ucKonstanterZufluss.FillComboWithChild = false;
            this.ucKonstanterZufluss.GesamteBreite = false;
            this.ucKonstanterZufluss.IndexDataControl = 4;
            this.ucKonstanterZufluss.IstDateinameExport = false;
            this.ucKonstanterZufluss.IstDateinameImport = false;
            this.ucKonstanterZufluss.KeineEinheit = false;
            resources.ApplyResources(this.ucKonstanterZufluss, "ucKonstanterZufluss");
            this.ucKonstanterZufluss.Multiline = false;
            this.ucKonstanterZufluss.Name = "ucKonstanterZufluss";
            this.ucKonstanterZufluss.RefCombo_EntityInListCondition = null;
            this.ucKonstanterZufluss.ReferenzAlsCombobox = false;
            this.ucKonstanterZufluss.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucKonstanterZuflussTezg
            // 
            this.ucKonstanterZuflussTezg.DataClass = "RohrDO";
            this.ucKonstanterZuflussTezg.DataMember = "KonstanterZuflussTezg";
            this.ucKonstanterZuflussTezg.DisplayName = null;
            this.ucKonstanterZuflussTezg.FillComboWithChild = false;
            this.ucKonstanterZuflussTezg.GesamteBreite = false;
            this.ucKonstanterZuflussTezg.IndexDataControl = 4;
            this.ucKonstanterZuflussTezg.IstDateinameExport = false;
            this.ucKonstanterZuflussTezg.IstDateinameImport = false;
            this.ucKonstanterZuflussTezg.KeineEinheit = false;
            resources.ApplyResources(this.ucKonstanterZuflussTezg, "ucKonstanterZuflussTezg");
            this.ucKonstanterZuflussTezg.Multiline = false;
            this.ucKonstanterZuflussTezg.Name = "ucKonstanterZuflussTezg";
            this.ucKonstanterZuflussTezg.RefCombo_EntityInListCondition = null;
            this.ucKonstanterZuflussTezg.ReferenzAlsCombobox = false;
            this.ucKonstanterZuflussTezg.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // ucZeitmuster
            // 
            this.ucZeitmuster.DataClass = "RohrDO";
            this.ucZeitmuster.DataMember = "ZeitmusterZufluss";
            this.ucZeitmuster.DisplayName = null;
            this.ucZeitmuster.FillComboWithChild = true;
            this.ucZeitmuster.GesamteBreite = false;
            this.ucZeitmuster.IndexDataControl = 4;
            this.ucZeitmuster.IstDateinameExport = false;
            this.ucZeitmuster.IstDateinameImport = false;
            this.ucZeitmuster.KeineEinheit = false;
            resources.ApplyResources(this.ucZeitmuster, "ucZeitmuster");
            this.ucZeitmuster.Multiline = false;
            this.ucZeitmuster.Name = "ucZeitmuster";
            this.ucZeitmuster.RefCombo_EntityInListCondition = null;
            this.ucZeitmuster.ReferenzAlsCombobox = true;
            this.ucZeitmuster.ScrollbarsBeiTextfeld = System.Windows.Forms.ScrollBars.None;
            // 
            // UCHaltungFlaechen
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ucZeitmuster);
            this.Controls.Add(this.ucKonstanterZuflussTezg);
            this.Controls.Add(this.ucKonstanterZufluss);
            this.Controls.Add(this.ucTeileinzugsgebiet);
            this.Controls.Add(this.ucGesamtflaeche);
            this.Name = "UCHaltungFlaechen";
            this.ResumeLayout(false);

        }

        #endregion

        private EvdaniaUserControl ucGesamtflaeche;
        private EvdaniaUserControl ucTeileinzugsgebiet;
        private EvdaniaUserControl ucKonstanterZufluss;
        private EvdaniaUserControl ucKonstanterZuflussTezg;
        private EvdaniaUserControl ucZeitmuster;


    }
}
