using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// The statistics of the network above or below a pipe (GipsManager.DoOberhalbUnterhalbStatistik, a modeless
    /// window); no part held it. Written from its caller and its texts over this part's CmdStatistikOberhalbUnterhalb:
    /// the user picks a pipe in the drawing, chooses upstream or downstream, and the values are listed.
    /// </summary>
    public class FrmStatistikOberhalbUnterhalb : Form
    {
        private readonly GipsProject _projekt;
        private readonly RadioButton rbOberhalb, rbUnterhalb;
        private readonly Label lblElement;
        private readonly ListView lvWerte;
        private KanteDO _element;

        public FrmStatistikOberhalbUnterhalb(GipsProject projekt)
        {
            _projekt = projekt;
            var table = FormRows.Init(this, "Statistik oberhalb/unterhalb", null, new Button());
            ((Button)CancelButton).Text = "Schließen";
            // No row has a label: one column (Mono sizes no column by controls that span two).
            table.ColumnCount = 1;
            var pick = FormRows.Row(table, null, new Button { Text = Resources.StatistikOberhalbUnterhalbElement, AutoSize = true });
            lblElement = FormRows.Row(table, null, new Label { Text = Resources.FrmStatistikOberhalbUnterhalb_KeineAuswahl, AutoSize = true });
            rbOberhalb = FormRows.Row(table, null, new RadioButton { Text = "Oberhalb", Checked = true, AutoSize = true });
            rbUnterhalb = FormRows.Row(table, null, new RadioButton { Text = "Unterhalb", AutoSize = true });
            lvWerte = FormRows.Row(table, null, new ListView { View = View.Details, Width = 480, Height = 320, FullRowSelect = true });
            lvWerte.Columns.Add("Größe", 330);
            lvWerte.Columns.Add("Wert", 125);
            pick.Click += (s, e) =>
            {
                _element = new Selection(_projekt.Netz).GetObjectsByUser<KanteDO>(true, Resources.StatistikOberhalbUnterhalbElement).FirstOrDefault();
                Berechne();
            };
            rbOberhalb.CheckedChanged += (s, e) => Berechne();
        }

        /// <summary>
        /// Lists the values for the chosen pipe; without one, says that nothing is chosen.
        /// </summary>
        private void Berechne()
        {
            lvWerte.Items.Clear();
            if (_element == null)
            {
                lblElement.Text = Resources.FrmStatistikOberhalbUnterhalb_KeineAuswahl;
                return;
            }
            lblElement.Text = _element.Name;
            var werte = new CmdStatistikOberhalbUnterhalb(_projekt).Go(_element, rbUnterhalb.Checked);
            Zeile("Anzahl Haltungen", werte.Anzahl);
            Zeile("Länge [m]", werte.Laenge);
            Zeile("Anzahl Flächen", werte.AnzahlFlaechen);
            Zeile("Fläche [ha]", werte.Flaeche);
            Zeile(Resources.FrmStatistikOberhalbUnterhalb_DavonBefestigtHA, werte.FlaecheBef);
            Zeile(Resources.FrmStatistikOberhalbUnterhalb_DavonBefestigtAbgemindertHA, werte.FlaecheBefAbgemindert);
            Zeile(Resources.FrmStatistikOberhalbUnterhalb_DavonUnbefestigtHA, werte.FlaecheUnbef);
            Zeile(Resources.FrmStatistikOberhalbUnterhalb_DavonTeilbefestigtHA, werte.FlaecheTeilbef);
            Zeile(Resources.FrmStatistikOberhalbUnterhalb_DavonNatuerlichHA, werte.FlaecheNatuerlich);
            Zeile(Resources.FrmStatistikOberhalbUnterhalb_AndereArtenHA,
                  werte.Flaeche - werte.FlaecheBef - werte.FlaecheUnbef - werte.FlaecheTeilbef - werte.FlaecheNatuerlich);
            Zeile("Trockenwetterzufluss [l/s]", werte.Trockenwetterzufluss);
            Zeile("Einwohner", werte.Einwohner);
            Zeile("Volumen in Haltungen und Speicherschächten [m³]", werte.VolumenInHaltungenUndSpeicherschaechten);
            // KanteProfilDO.Profilhoehe gives mm.
            Zeile("Profilhöhe min/max [m]", werte.Profilhoehe.Item1 / 1000, werte.Profilhoehe.Item2 / 1000);
            Zeile("Rohrsohle min/max [m]", werte.Rohrsohle.Item1, werte.Rohrsohle.Item2);
            Zeile("Deckelhöhe min/max [m]", werte.Deckelhoehe.Item1, werte.Deckelhoehe.Item2);
        }

        private void Zeile(string text, params double[] werte)
        {
            lvWerte.Items.Add(new ListViewItem(new[] { text, string.Join(" / ", werte.Select(w => w.ToString("0.###", CultureInfo.CurrentCulture))) }));
        }
    }
}
