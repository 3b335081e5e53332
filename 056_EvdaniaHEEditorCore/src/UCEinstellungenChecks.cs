/*
 * Mirrors the error-check settings in ExtranSystem.Fehlerkriterien as check boxes plus one numeric
 * slope threshold. The constructor builds the controls, hides four boxes unless the system is
 * GIPS, and then fills every control from the criteria object. SaveToDB, reached through the base
 * class's Save, copies each control back to the same property it was loaded from. The slope check
 * box also drives the threshold text box through its CheckedChanged handler. ExtranSystem is set
 * by the base constructor, so it is already available here.
 */
using Evdania.Extran.Data.DataObjects;
using System;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    ///     Einstellungen für die Checks
    /// </summary>
    public partial class UCEinstellungenChecks : UCEinstellungenDatenbank
    {
        /// <summary>
        /// Text written into txtGefaelle whenever the slope check is switched off; SaveToDB later
        /// parses it, so an unchecked box stores 10 as GefaelleWarnung.
        /// </summary>
        private readonly string defaultGefaelle = "10";

        /// <summary>
        /// Konstruktor für UCEinstellungenChecks
        /// </summary>
        public UCEinstellungenChecks(Business.Framework.EvdaniaSystem evdaniaSystem)
            : base(evdaniaSystem)
        {
            // Must run first: it creates every control read below and wires
            // chkGefaelle_CheckedChanged, which LoadFromDB can trigger.
            InitializeComponent();

            // Designmode wird nicht ausgeführt
            if (DesignMode)
            {
                // In the designer the database-backed values are not read, so the control shows
                // only its designer layout.
                return;
            }

            // These four boxes are shown only for GIPS, but LoadFromDB and SaveToDB still read and
            // write their values either way.
            chkMehrereHaltungsflaechen.Visible = evdaniaSystem.IsGips;
            chkFehlenderEinzugsflaechentyp.Visible = evdaniaSystem.IsGips;
            chkEinzugsflaecheFehlendeHaltung.Visible = evdaniaSystem.IsGips;
            chkMultipartDonutFlaechenVorhanden.Visible = evdaniaSystem.IsGips;

            // Werte aus Datenbank laden
            LoadFromDB();
        }

        /// <summary>
        /// Lädt die Kriterien
        /// </summary>
        private void LoadFromDB()
        {
            var fkriterien = ExtranSystem.Fehlerkriterien;
            // ToString and the double.TryParse in SaveToDB both use the current culture, so the
            // decimal separator round-trips.
            txtGefaelle.Text = fkriterien.GefaelleWarnung.ToString();
            // Must come after the text is loaded. CheckedChanged fires only on a real change:
            // going from true to false replaces the loaded threshold with defaultGefaelle, while
            // going from false to true keeps it and enables the box.
            chkGefaelle.Checked = fkriterien.GefaelleEnabled;
            chkAnfangsgefaelle.Checked = fkriterien.AnfangsgefaelleWarnung;
            chkEndpunkt.Checked = fkriterien.EndpunktWarnung;
            chkLaenge.Checked = fkriterien.LaengeInfo;
            chkTWEinzugsgebietGesamtflaeche.Checked = fkriterien.TWEinzugsgebietInfo;
            chkTiefliegendeSchachtsohle.Checked = fkriterien.TiefliegendeSchachtsohleWarnung;
            chkParallelVerlaufendesTransportelement.Checked =
                fkriterien.ParallelVerlaufendesTransportelement;
            chkPlanungsstatusAktivOhneTransportelemente.Checked =
                fkriterien.PlanungsstatusAktivOhneTransportelemente;
            chkFlaechenOhneAbflussparameter.Checked = fkriterien.FlaechenOhneAbflussParameter;
            chkFlaecheOhneZuordnung.Checked = fkriterien.FlaechenOhneZuordnung;
            // This box and chkEinzeinleiterRohrFehlanschluss are paired with crossed property
            // names. SaveToDB uses the same pairing, so change both places together.
            chkRohrEinzeinleiterFehlanschluss.Checked = fkriterien.KanalartEelTypWarnung;
            chkHaltungKanalartenSoSuUngleich.Checked = fkriterien.KArtHaltungSchachtUngleich;
            chkFlaechenAnSWHaltungen.Checked = fkriterien.FlaechenAnSwHaltung;
            chkEinzeinleiterRohrFehlanschluss.Checked = fkriterien.KanalartRohrTypWarnung;
            chkSiedlungsytp.Checked = fkriterien.KanalartSiedlungstypWarnung;
            chkUnterschiedlicheRegenschreiber.Checked = fkriterien.UnterschiedlicheRegenschreiber;
            chkMehrereHaltungsflaechen.Checked = fkriterien.MehrereHaltungsflaechen;
            chkFehlenderEinzugsflaechentyp.Checked = fkriterien.FehlenderEinzugsflaechenTyp;
            chkEinzugsflaecheFehlendeHaltung.Checked = fkriterien.EinzugsflaecheFehlendeHaltung;
            chkFehlenderRegenschreiber.Checked = fkriterien.FlaechenOhneRegenschreiber;
            chkFlaechendifferenzFlurstueck.Checked = fkriterien.FlaechendifferenzBeiFlurstueck;
            chkWarnungenNichtAngeschlossenerFlaechen.Checked =
                fkriterien.WarnungenNichtAngeschlossenerFlaechen;
            chkFehlanschlussTransportkanal.Checked = fkriterien.FehlanschlussTransportkanal;
            chkAbweichungFlaechengroesse.Checked = fkriterien.AbweichungFlaechengroesse;
            chkMultipartDonutFlaechenVorhanden.Checked = fkriterien.MultipartDonutFlaechenVorhanden;
        }

        /// <summary>
        ///     Überschriebene Methode, um die Einstellungen zu speichern
        /// </summary>
        /// <returns>Gibt true zurück, wenn alles geklappt hat, sonst false</returns>
        protected override bool SaveToDB()
        {
            // Werte in Datenbank speichern
            if (double.TryParse(txtGefaelle.Text, out var gefaelle))
            {
                ExtranSystem.Fehlerkriterien.GefaelleWarnung = gefaelle;
            }

            // From here on, each check box is written back to the property it was loaded from in
            // LoadFromDB. The hidden GIPS-only boxes are written too.
            ExtranSystem.Fehlerkriterien.GefaelleEnabled = chkGefaelle.Checked;
            ExtranSystem.Fehlerkriterien.AnfangsgefaelleWarnung = chkAnfangsgefaelle.Checked;
            ExtranSystem.Fehlerkriterien.EndpunktWarnung = chkEndpunkt.Checked;
            ExtranSystem.Fehlerkriterien.LaengeInfo = chkLaenge.Checked;
            ExtranSystem.Fehlerkriterien.TWEinzugsgebietInfo = chkTWEinzugsgebietGesamtflaeche.Checked;
            ExtranSystem.Fehlerkriterien.TiefliegendeSchachtsohleWarnung =
                chkTiefliegendeSchachtsohle.Checked;
            ExtranSystem.Fehlerkriterien.ParallelVerlaufendesTransportelement =
                chkParallelVerlaufendesTransportelement.Checked;
            ExtranSystem.Fehlerkriterien.PlanungsstatusAktivOhneTransportelemente =
                chkPlanungsstatusAktivOhneTransportelemente.Checked;
            ExtranSystem.Fehlerkriterien.FlaechenOhneAbflussParameter =
                chkFlaechenOhneAbflussparameter.Checked;
            ExtranSystem.Fehlerkriterien.FlaechenOhneZuordnung = chkFlaecheOhneZuordnung.Checked;
            ExtranSystem.Fehlerkriterien.KanalartEelTypWarnung = chkRohrEinzeinleiterFehlanschluss.Checked;
            ExtranSystem.Fehlerkriterien.KArtHaltungSchachtUngleich =
                chkHaltungKanalartenSoSuUngleich.Checked;
            ExtranSystem.Fehlerkriterien.FlaechenAnSwHaltung = chkFlaechenAnSWHaltungen.Checked;
            ExtranSystem.Fehlerkriterien.KanalartRohrTypWarnung =
                chkEinzeinleiterRohrFehlanschluss.Checked;
            ExtranSystem.Fehlerkriterien.KanalartSiedlungstypWarnung = chkSiedlungsytp.Checked;
            ExtranSystem.Fehlerkriterien.UnterschiedlicheRegenschreiber =
                chkUnterschiedlicheRegenschreiber.Checked;
            ExtranSystem.Fehlerkriterien.MehrereHaltungsflaechen = chkMehrereHaltungsflaechen.Checked;
            ExtranSystem.Fehlerkriterien.FehlenderEinzugsflaechenTyp =
                chkFehlenderEinzugsflaechentyp.Checked;
            ExtranSystem.Fehlerkriterien.EinzugsflaecheFehlendeHaltung =
                chkEinzugsflaecheFehlendeHaltung.Checked;
            ExtranSystem.Fehlerkriterien.FlaechenOhneRegenschreiber = chkFehlenderRegenschreiber.Checked;
            ExtranSystem.Fehlerkriterien.FlaechendifferenzBeiFlurstueck =
                chkFlaechendifferenzFlurstueck.Checked;
            ExtranSystem.Fehlerkriterien.WarnungenNichtAngeschlossenerFlaechen =
                chkWarnungenNichtAngeschlossenerFlaechen.Checked;
            ExtranSystem.Fehlerkriterien.FehlanschlussTransportkanal = chkFehlanschlussTransportkanal.Checked;
            ExtranSystem.Fehlerkriterien.AbweichungFlaechengroesse = chkAbweichungFlaechengroesse.Checked;
            ExtranSystem.Fehlerkriterien.MultipartDonutFlaechenVorhanden =
                chkMultipartDonutFlaechenVorhanden.Checked;
            // alles fehlerlos -> true zurückgeben
            return true;
        }

        /// <summary>
        ///     Beschreibungsnamen zurückgeben
        /// </summary>
        protected override string Description => Core.Properties.Resources.EinstChecks;

        /// <summary>
        ///     Überschriebene Methode zum Prüfen und Speichern der Einstellungen
        /// </summary>
        /// <returns>Gibt immer true zurück</returns>
        protected override bool CheckValues()
        {
            // No validation is done here, so unparseable slope text is not rejected; SaveToDB
            // simply skips it.
            return true;
        }

        /// <summary>
        /// Keeps txtGefaelle editable only while the slope check is on. For example, unchecking it
        /// resets the text to "10", so Save then stores GefaelleEnabled false and GefaelleWarnung
        /// 10.
        /// </summary>
        private void chkGefaelle_CheckedChanged(object sender, EventArgs e)
        {
            // The only subscriber is chkGefaelle, so the sender is that check box.
            txtGefaelle.Enabled = (sender as System.Windows.Forms.CheckBox).Checked;
            if (txtGefaelle.Enabled == false)
            {
                txtGefaelle.Text = defaultGefaelle;
            }
        }
    }
}
