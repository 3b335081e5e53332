// Written for the build from its callers (GipsProject.ShowLangzeitThemenplan/ShowLangzeitInfo, the commands
// gips_lzueberstau, gips_lzeinstau and gips_lzinfo), which no part held: the long-term theme map. It opens the theme
// dialog FrmLzSimThemenplan on the overflow or backwater container (LzThemenContainer) and, on OK, draws the chosen
// themes with LzZeichenManager; GoInfo shows the long-term values (LzDatenbindung) of a manhole the user picks, as
// CmdHydrZustKlassifizierung.GoInfo picks an element.
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Evdania.Acad.Std;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using AcadApplication = Autodesk.AutoCAD.ApplicationServices.Application;

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// Startet den Langzeit-Themenplan (Überstau oder Einstau) und die Langzeit-Info eines Schachts.
    /// </summary>
    public class LzThemenplanLauncher
    {
        private readonly GipsProject _projekt;

        public LzThemenplanLauncher(GipsProject projekt)
        {
            _projekt = projekt;
        }

        /// <summary>Themenplan der Überstau-Themen.</summary>
        public void GoUeberstau()
        {
            Go(true);
        }

        /// <summary>Themenplan der Einstau-Themen.</summary>
        public void GoEinstau()
        {
            Go(false);
        }

        private void Go(bool isUeberstau)
        {
            LzThemenContainer container = LzThemenContainer.GetInstance(isUeberstau);
            using (var frm = new FrmLzSimThemenplan(container))
            {
                if (AcadApplication.ShowModalDialog(frm) != DialogResult.OK)
                    return;
            }
            Zeichne(container, isUeberstau);
        }

        /// <summary>
        /// Zeichnet die Themen des Containers, die gezeichnet werden sollen: zuerst werden die Layer vorbereitet (dabei
        /// die vorhandenen Objekte gelöscht, wenn <see cref="LzThemenContainer.DeleteObjectsOnExistingLayer"/>), dann die
        /// Symbole und Beschriftungen an den Schächten, deren Wert die Einschränkung des Themas erfüllt.
        /// </summary>
        /// <returns>false, wenn das Zeichnen fehlschlug (gemeldet).</returns>
        internal bool Zeichne(LzThemenContainer container, bool isUeberstau)
        {
            try
            {
                var zeichenManager = new LzZeichenManager(_projekt, container, isUeberstau);
                zeichenManager.PrepareLayersForDrawing();
                bool ok = true;
                foreach (LzThema thema in container.themen.Where(t => t != null && t.ZeichneThema))
                {
                    // The field the theme filters on is not stored with it: it follows from the theme's kind.
                    thema._filterOnFields.Clear();
                    thema._filterOnFields.Add(FilterFeld(thema.Typ, thema.IsUeberstauThema, thema.EinschraenkungAuswahl));
                    ok &= zeichenManager.ZeichneThema(thema);
                }
                if (ok)
                    return true;
                MessageBox.Show(Resources.FrmLzSimThemenplan_Fehler, "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("LzThemenplanLauncher.Zeichne", ex.Message);
                MessageBox.Show(Resources.FrmLzSimThemenplan_Fehler + "\n" + ex.Message, "GIPS", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return false;
        }

        /// <summary>
        /// Das Feld der Langzeitergebnisse, auf das ein Thema einschränkt: die Spalte, deren Maximum
        /// <see cref="LzDatenbindung.InitMaxOccuringValues"/> für das Thema liest. Volumen und HundV haben zwei Spalten,
        /// <paramref name="auswahl"/> (<see cref="LzThema.EinschraenkungAuswahl"/>) wählt zwischen ihnen.
        /// </summary>
        internal static LzKnotenStauEreignis.StauFeld FilterFeld(ThemaTyp typ, bool isUeberstau, int auswahl)
        {
            switch (typ)
            {
                case ThemaTyp.Anzahl:
                    return isUeberstau ? LzKnotenStauEreignis.StauFeld.AnzUeberstau : LzKnotenStauEreignis.StauFeld.AnzEinstau;
                case ThemaTyp.Haeufigkeit:
                    return isUeberstau ? LzKnotenStauEreignis.StauFeld.VorhUeberstauHaeuf : LzKnotenStauEreignis.StauFeld.VorhEinstauHaeuf;
                case ThemaTyp.Dauer:
                    return isUeberstau ? LzKnotenStauEreignis.StauFeld.MittlUeberstauDauer : LzKnotenStauEreignis.StauFeld.MittlEinstauDauer;
                case ThemaTyp.Volumen:
                    return auswahl == 1 ? LzKnotenStauEreignis.StauFeld.MaxUeberstauVol : LzKnotenStauEreignis.StauFeld.MittlUeberstauVol;
                default:
                    return auswahl == 1 ? LzKnotenStauEreignis.StauFeld.MaxUeberstauVol : LzKnotenStauEreignis.StauFeld.VorhUeberstauHaeuf;
            }
        }

        /// <summary>
        /// Zeigt die Langzeitergebnisse eines Schachts, den der Anwender in der Zeichnung wählt.
        /// </summary>
        public void GoInfo()
        {
            if (_projekt.viewerManager == null || _projekt.viewerManager.ResultDatabaseList.Count == 0)
            {
                MessageBox.Show(Resources.KeineLZErgebnisdatenbankVorhanden);
                return;
            }
            LzDatenbindung.ViewerManager = _projekt.viewerManager;
            KnotenDO knoten = new Selection(_projekt.Netz).GetKnotenByUser(null);
            if (knoten == null)
                return;
            MessageBox.Show(InfoText(knoten.Name, LzDatenbindung.GetInstance().GetLzDatenFuerKnoten(knoten)), "GIPS");
        }

        /// <summary>
        /// Der Name des Schachts und je Feld Text = Wert Einheit; ohne Langzeitergebnis für den Schacht "--".
        /// </summary>
        internal static string InfoText(string knotenName, LzKnotenStauEreignis daten)
        {
            var text = new StringBuilder(Resources.schacht + " " + knotenName + "\n\n");
            foreach (LzKnotenStauEreignis.StauFeld feld in Enum.GetValues(typeof(LzKnotenStauEreignis.StauFeld)))
            {
                if (feld == LzKnotenStauEreignis.StauFeld.Schacht)
                    continue;
                text.Append(FeldText(feld) + " = ");
                text.Append(daten == null
                    ? "--"
                    : (daten.GetValueForField(feld).ToString(EvdaniaObjektDO.nfiNetzplan) + " " + StringEnum.GetStringValueUnit(feld)).TrimEnd());
                text.Append("\n");
            }
            return text.ToString();
        }

        /// <summary>Der Text eines Felds aus den Texten dieses Teils (StauFeld_&lt;Feld&gt;_StringValue).</summary>
        internal static string FeldText(LzKnotenStauEreignis.StauFeld feld)
        {
            return Resources.ResourceManager.GetString("StauFeld_" + feld + "_StringValue", Resources.Culture);
        }
    }
}
