using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core
{
    partial class UCEinstellungenChecks
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenChecks));
            this.chkFehlenderEinzugsflaechentyp = new System.Windows.Forms.CheckBox();
            this.chkMehrereHaltungsflaechen = new System.Windows.Forms.CheckBox();
            this.txtGefaelle = new NumericTextBox();
            this.chkUnterschiedlicheRegenschreiber = new System.Windows.Forms.CheckBox();
            this.chkSiedlungsytp = new System.Windows.Forms.CheckBox();
            this.chkTWEinzugsgebietGesamtflaeche = new System.Windows.Forms.CheckBox();
            this.chkEinzeinleiterRohrFehlanschluss = new System.Windows.Forms.CheckBox();
            this.chkFlaechenAnSWHaltungen = new System.Windows.Forms.CheckBox();
            this.chkHaltungKanalartenSoSuUngleich = new System.Windows.Forms.CheckBox();
            this.chkRohrEinzeinleiterFehlanschluss = new System.Windows.Forms.CheckBox();
            this.chkFlaecheOhneZuordnung = new System.Windows.Forms.CheckBox();
            this.chkFlaechenOhneAbflussparameter = new System.Windows.Forms.CheckBox();
            this.chkPlanungsstatusAktivOhneTransportelemente = new System.Windows.Forms.CheckBox();
            this.chkParallelVerlaufendesTransportelement = new System.Windows.Forms.CheckBox();
            this.chkTiefliegendeSchachtsohle = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkGefaelle = new System.Windows.Forms.CheckBox();
            this.lblWarnung = new System.Windows.Forms.Label();
            this.lblInfo = new System.Windows.Forms.Label();
            this.chkLaenge = new System.Windows.Forms.CheckBox();
            this.chkEndpunkt = new System.Windows.Forms.CheckBox();
            this.chkAnfangsgefaelle = new System.Windows.Forms.CheckBox();
            this.chkEinzugsflaecheFehlendeHaltung = new System.Windows.Forms.CheckBox();
            this.chkFehlenderRegenschreiber = new System.Windows.Forms.CheckBox();
            this.chkFlaechendifferenzFlurstueck = new System.Windows.Forms.CheckBox();
            this.chkWarnungenNichtAngeschlossenerFlaechen = new System.Windows.Forms.CheckBox();
            this.chkFehlanschlussTransportkanal = new System.Windows.Forms.CheckBox();
            this.chkAbweichungFlaechengroesse = new System.Windows.Forms.CheckBox();
            this.chkMultipartDonutFlaechenVorhanden = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkFehlenderEinzugsflaechentyp
            // 
            resources.ApplyResources(this.chkFehlenderEinzugsflaechentyp, "chkFehlenderEinzugsflaechentyp");
            this.chkFehlenderEinzugsflaechentyp.Name = "chkFehlenderEinzugsflaechentyp";
            this.chkFehlenderEinzugsflaechentyp.UseVisualStyleBackColor = true;
            // 
            // chkMehrereHaltungsflaechen
            // 
            resources.ApplyResources(this.chkMehrereHaltungsflaechen, "chkMehrereHaltungsflaechen");
            this.chkMehrereHaltungsflaechen.Name = "chkMehrereHaltungsflaechen";
            this.chkMehrereHaltungsflaechen.UseVisualStyleBackColor = true;
            // 
            // txtGefaelle
            // 
            this.txtGefaelle.AllowDigits = true;
            this.txtGefaelle.AllowGroupSeperator = false;
            this.txtGefaelle.AllowNegativ = false;
            this.txtGefaelle.FractionalDigits = -1;
            resources.ApplyResources(this.txtGefaelle, "txtGefaelle");
            this.txtGefaelle.Name = "txtGefaelle";
            // 
            // chkUnterschiedlicheRegenschreiber
            // 
            resources.ApplyResources(this.chkUnterschiedlicheRegenschreiber, "chkUnterschiedlicheRegenschreiber");
            this.chkUnterschiedlicheRegenschreiber.Name = "chkUnterschiedlicheRegenschreiber";
            this.chkUnterschiedlicheRegenschreiber.UseVisualStyleBackColor = true;
            // 
            // chkSiedlungsytp
            // 
            resources.ApplyResources(this.chkSiedlungsytp, "chkSiedlungsytp");
            this.chkSiedlungsytp.Name = "chkSiedlungsytp";
            this.chkSiedlungsytp.UseVisualStyleBackColor = true;
            // 
            // chkTWEinzugsgebietGesamtflaeche
            // 
            resources.ApplyResources(this.chkTWEinzugsgebietGesamtflaeche, "chkTWEinzugsgebietGesamtflaeche");
            this.chkTWEinzugsgebietGesamtflaeche.Name = "chkTWEinzugsgebietGesamtflaeche";
            this.chkTWEinzugsgebietGesamtflaeche.UseVisualStyleBackColor = true;
            // 
            // chkEinzeinleiterRohrFehlanschluss
            // 
            resources.ApplyResources(this.chkEinzeinleiterRohrFehlanschluss, "chkEinzeinleiterRohrFehlanschluss");
            this.chkEinzeinleiterRohrFehlanschluss.Name = "chkEinzeinleiterRohrFehlanschluss";
            this.chkEinzeinleiterRohrFehlanschluss.UseVisualStyleBackColor = true;
            // 
            // chkFlaechenAnSWHaltungen
            // 
            resources.ApplyResources(this.chkFlaechenAnSWHaltungen, "chkFlaechenAnSWHaltungen");
            this.chkFlaechenAnSWHaltungen.Name = "chkFlaechenAnSWHaltungen";
            this.chkFlaechenAnSWHaltungen.UseVisualStyleBackColor = true;
            // 
            // chkHaltungKanalartenSoSuUngleich
            // 
            resources.ApplyResources(this.chkHaltungKanalartenSoSuUngleich, "chkHaltungKanalartenSoSuUngleich");
            this.chkHaltungKanalartenSoSuUngleich.Name = "chkHaltungKanalartenSoSuUngleich";
            this.chkHaltungKanalartenSoSuUngleich.UseVisualStyleBackColor = true;
            // 
            // chkRohrEinzeinleiterFehlanschluss
            // 
            resources.ApplyResources(this.chkRohrEinzeinleiterFehlanschluss, "chkRohrEinzeinleiterFehlanschluss");
            this.chkRohrEinzeinleiterFehlanschluss.Name = "chkRohrEinzeinleiterFehlanschluss";
            this.chkRohrEinzeinleiterFehlanschluss.UseVisualStyleBackColor = true;
            // 
            // chkFlaecheOhneZuordnung
            // 
            resources.ApplyResources(this.chkFlaecheOhneZuordnung, "chkFlaecheOhneZuordnung");
            this.chkFlaecheOhneZuordnung.Name = "chkFlaecheOhneZuordnung";
            this.chkFlaecheOhneZuordnung.UseVisualStyleBackColor = true;
            // 
            // chkFlaechenOhneAbflussparameter
            // 
            resources.ApplyResources(this.chkFlaechenOhneAbflussparameter, "chkFlaechenOhneAbflussparameter");
            this.chkFlaechenOhneAbflussparameter.Name = "chkFlaechenOhneAbflussparameter";
            this.chkFlaechenOhneAbflussparameter.UseVisualStyleBackColor = true;
            // 
            // chkPlanungsstatusAktivOhneTransportelemente
            // 
            resources.ApplyResources(this.chkPlanungsstatusAktivOhneTransportelemente, "chkPlanungsstatusAktivOhneTransportelemente");
            this.chkPlanungsstatusAktivOhneTransportelemente.Name = "chkPlanungsstatusAktivOhneTransportelemente";
            this.chkPlanungsstatusAktivOhneTransportelemente.UseVisualStyleBackColor = true;
            // 
            // chkParallelVerlaufendesTransportelement
            // 
            resources.ApplyResources(this.chkParallelVerlaufendesTransportelement, "chkParallelVerlaufendesTransportelement");
            this.chkParallelVerlaufendesTransportelement.Name = "chkParallelVerlaufendesTransportelement";
            this.chkParallelVerlaufendesTransportelement.UseVisualStyleBackColor = true;
            // 
            // chkTiefliegendeSchachtsohle
            // 
            resources.ApplyResources(this.chkTiefliegendeSchachtsohle, "chkTiefliegendeSchachtsohle");
            this.chkTiefliegendeSchachtsohle.Name = "chkTiefliegendeSchachtsohle";
            this.chkTiefliegendeSchachtsohle.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // chkGefaelle
            // 
            resources.ApplyResources(this.chkGefaelle, "chkGefaelle");
            this.chkGefaelle.Name = "chkGefaelle";
            this.chkGefaelle.UseVisualStyleBackColor = true;
            this.chkGefaelle.CheckedChanged += new System.EventHandler(this.chkGefaelle_CheckedChanged);
            // 
            // lblWarnung
            // 
            resources.ApplyResources(this.lblWarnung, "lblWarnung");
            this.lblWarnung.Name = "lblWarnung";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.lblInfo.Name = "lblInfo";
            // 
            // chkLaenge
            // 
            resources.ApplyResources(this.chkLaenge, "chkLaenge");
            this.chkLaenge.Name = "chkLaenge";
            this.chkLaenge.UseVisualStyleBackColor = true;
            // 
            // chkEndpunkt
            // 
            resources.ApplyResources(this.chkEndpunkt, "chkEndpunkt");
            this.chkEndpunkt.Name = "chkEndpunkt";
            this.chkEndpunkt.UseVisualStyleBackColor = true;
            // 
            // chkAnfangsgefaelle
            // 
            resources.ApplyResources(this.chkAnfangsgefaelle, "chkAnfangsgefaelle");
            this.chkAnfangsgefaelle.Name = "chkAnfangsgefaelle";
            this.chkAnfangsgefaelle.UseVisualStyleBackColor = true;
            // 
            // chkEinzugsflaecheFehlendeHaltung
            // 
            resources.ApplyResources(this.chkEinzugsflaecheFehlendeHaltung, "chkEinzugsflaecheFehlendeHaltung");
            this.chkEinzugsflaecheFehlendeHaltung.Name = "chkEinzugsflaecheFehlendeHaltung";
            this.chkEinzugsflaecheFehlendeHaltung.UseVisualStyleBackColor = true;
            // 
            // chkFehlenderRegenschreiber
            // 
            resources.ApplyResources(this.chkFehlenderRegenschreiber, "chkFehlenderRegenschreiber");
            this.chkFehlenderRegenschreiber.Name = "chkFehlenderRegenschreiber";
            this.chkFehlenderRegenschreiber.UseVisualStyleBackColor = true;
            // 
            // chkFlaechendifferenzFlurstueck
            // 
            resources.ApplyResources(this.chkFlaechendifferenzFlurstueck, "chkFlaechendifferenzFlurstueck");
            this.chkFlaechendifferenzFlurstueck.Name = "chkFlaechendifferenzFlurstueck";
            this.chkFlaechendifferenzFlurstueck.UseVisualStyleBackColor = true;
            // 
            // chkWarnungenNichtAngeschlossenerFlaechen
            // 
            resources.ApplyResources(this.chkWarnungenNichtAngeschlossenerFlaechen, "chkWarnungenNichtAngeschlossenerFlaechen");
            this.chkWarnungenNichtAngeschlossenerFlaechen.Name = "chkWarnungenNichtAngeschlossenerFlaechen";
            this.chkWarnungenNichtAngeschlossenerFlaechen.UseVisualStyleBackColor = true;
            // 
            // chkFehlanschlussTransportkanal
            // 
            resources.ApplyResources(this.chkFehlanschlussTransportkanal, "chkFehlanschlussTransportkanal");
            this.chkFehlanschlussTransportkanal.Name = "chkFehlanschlussTransportkanal";
            this.chkFehlanschlussTransportkanal.UseVisualStyleBackColor = true;
            // 
            // chkAbweichungFlaechengroesse
            // 
            resources.ApplyResources(this.chkAbweichungFlaechengroesse, "chkAbweichungFlaechengroesse");
            this.chkAbweichungFlaechengroesse.Name = "chkAbweichungFlaechengroesse";
            this.chkAbweichungFlaechengroesse.UseVisualStyleBackColor = true;
            // 
            // chkMultipartDonutFlaechenVorhanden
            // 
            resources.ApplyResources(this.chkMultipartDonutFlaechenVorhanden, "chkMultipartDonutFlaechenVorhanden");
            this.chkMultipartDonutFlaechenVorhanden.Name = "chkMultipartDonutFlaechenVorhanden";
            this.chkMultipartDonutFlaechenVorhanden.UseVisualStyleBackColor = true;
            // 
            // UCEinstellungenChecks
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.chkMultipartDonutFlaechenVorhanden);
            this.Controls.Add(this.chkAbweichungFlaechengroesse);
            this.Controls.Add(this.chkFehlanschlussTransportkanal);
            this.Controls.Add(this.chkWarnungenNichtAngeschlossenerFlaechen);
            this.Controls.Add(this.chkFlaechendifferenzFlurstueck);
            this.Controls.Add(this.chkFehlenderRegenschreiber);
            this.Controls.Add(this.chkEinzugsflaecheFehlendeHaltung);
            this.Controls.Add(this.chkFehlenderEinzugsflaechentyp);
            this.Controls.Add(this.chkMehrereHaltungsflaechen);
            this.Controls.Add(this.txtGefaelle);
            this.Controls.Add(this.chkUnterschiedlicheRegenschreiber);
            this.Controls.Add(this.chkSiedlungsytp);
            this.Controls.Add(this.chkTWEinzugsgebietGesamtflaeche);
            this.Controls.Add(this.chkEinzeinleiterRohrFehlanschluss);
            this.Controls.Add(this.chkFlaechenAnSWHaltungen);
            this.Controls.Add(this.chkHaltungKanalartenSoSuUngleich);
            this.Controls.Add(this.chkRohrEinzeinleiterFehlanschluss);
            this.Controls.Add(this.chkFlaecheOhneZuordnung);
            this.Controls.Add(this.chkFlaechenOhneAbflussparameter);
            this.Controls.Add(this.chkPlanungsstatusAktivOhneTransportelemente);
            this.Controls.Add(this.chkParallelVerlaufendesTransportelement);
            this.Controls.Add(this.chkTiefliegendeSchachtsohle);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkGefaelle);
            this.Controls.Add(this.lblWarnung);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.chkLaenge);
            this.Controls.Add(this.chkEndpunkt);
            this.Controls.Add(this.chkAnfangsgefaelle);
            this.Name = "UCEinstellungenChecks";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private CheckBox chkTiefliegendeSchachtsohle;
        private Label label3;
        private CheckBox chkGefaelle;
        private Label lblWarnung;
        private Label lblInfo;
        private CheckBox chkLaenge;
        private CheckBox chkEndpunkt;
        private CheckBox chkAnfangsgefaelle;
        private CheckBox chkParallelVerlaufendesTransportelement;
        private CheckBox chkPlanungsstatusAktivOhneTransportelemente;
        private CheckBox chkFlaechenOhneAbflussparameter;
        private CheckBox chkFlaecheOhneZuordnung;
        private CheckBox chkRohrEinzeinleiterFehlanschluss;
        private CheckBox chkHaltungKanalartenSoSuUngleich;
        private CheckBox chkFlaechenAnSWHaltungen;
        private CheckBox chkEinzeinleiterRohrFehlanschluss;
        private CheckBox chkTWEinzugsgebietGesamtflaeche;
        private CheckBox chkSiedlungsytp;
        private CheckBox chkUnterschiedlicheRegenschreiber;
        private NumericTextBox txtGefaelle;
        private CheckBox chkMehrereHaltungsflaechen;
        private CheckBox chkFehlenderEinzugsflaechentyp;
        private CheckBox chkEinzugsflaecheFehlendeHaltung;
        private CheckBox chkFehlenderRegenschreiber;
        private CheckBox chkFlaechendifferenzFlurstueck;
        private CheckBox chkWarnungenNichtAngeschlossenerFlaechen;
        private CheckBox chkFehlanschlussTransportkanal;
        private CheckBox chkAbweichungFlaechengroesse;
        private CheckBox chkMultipartDonutFlaechenVorhanden;
    }
}
