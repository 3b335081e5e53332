// Written for the build from its launcher (LzThemenplanLauncher), its texts in this part's Resources
// (FrmLzSimThemenplan_ObjekteLoeschen, _KeinLoeschenMeldung) and the settings LzThema and LzThemenContainer hold,
// which no part held: the long-term theme map's dialog, one tab per theme of the container, the theme's labelling
// edited in CtrlLzBeschriftung (which writes into the theme at once); laid out as FormRows lays this part's dialogs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.LangzeitThemenplan.controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// Einstellungen der Themen eines Langzeit-Themenplans (Überstau oder Einstau); mit OK werden sie in die Themen
    /// übernommen und der Plan gezeichnet.
    /// </summary>
    public class FrmLzSimThemenplan : Form
    {
        private readonly LzThemenContainer _container;
        private readonly TabControl tabThemen;
        private readonly CheckBox chkObjekteLoeschen;
        private readonly List<ThemaSeite> seiten = new List<ThemaSeite>();

        public FrmLzSimThemenplan(LzThemenContainer container)
        {
            _container = container;
            var ok = new Button();
            ok.Click += OnOk;
            var table = FormRows.Init(this, container.MIsUeberstauThemenplan ? "Langzeit-Themenplan Überstau" : "Langzeit-Themenplan Einstau", ok, new Button());
            // An (empty) label keeps the tabs in one column, which the table then sizes to them.
            tabThemen = FormRows.Row(table, "", new TabControl { Size = new System.Drawing.Size(900, 640) });
            // Backwater containers leave slots 2 and 4 empty.
            foreach (LzThema thema in container.themen.Where(t => t != null))
            {
                var seite = new ThemaSeite(thema);
                seiten.Add(seite);
                tabThemen.TabPages.Add(seite.Page);
                if (thema.Typ == container.lastActiveTheme)
                    tabThemen.SelectedTab = seite.Page;
            }
            chkObjekteLoeschen = FormRows.Row(table, null, new CheckBox
            {
                Text = "Vorhandene Objekte auf den Layern der Themen löschen",
                AutoSize = true,
                Checked = container.DeleteObjectsOnExistingLayer
            });
        }

        /// <summary>
        /// Deleting is confirmed each time; declined, the option is switched off (and so stored) and the user is told
        /// that the symbols are drawn beside the existing objects.
        /// </summary>
        private void OnOk(object sender, EventArgs e)
        {
            if (chkObjekteLoeschen.Checked &&
                MessageBox.Show(this, Resources.FrmLzSimThemenplan_ObjekteLoeschen, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                chkObjekteLoeschen.Checked = false;
                MessageBox.Show(this, Resources.FrmLzSimThemenplan_KeinLoeschenMeldung, Text);
            }
            _container.DeleteObjectsOnExistingLayer = chkObjekteLoeschen.Checked;
            foreach (ThemaSeite seite in seiten)
                seite.Uebernehmen();
            if (tabThemen.SelectedIndex >= 0)
                _container.lastActiveTheme = seiten[tabThemen.SelectedIndex].Thema.Typ;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>Die Seite eines Themas: Zeichnen, Einschränkung, Symbol, Layer, Skalierung und Beschriftung.</summary>
        private class ThemaSeite
        {
            /// <summary>A row without values, to ask which fields have a permitted value to compare with.</summary>
            private static readonly LzKnotenStauEreignis ohneWerte = new LzKnotenStauEreignis(new object[1]);

            public readonly LzThema Thema;
            public readonly TabPage Page;
            private readonly CheckBox chkZeichnen;
            private readonly ComboBox cmbAuswahl;
            private readonly RadioButton rbGrenzwert;
            private readonly RadioButton rbZulWert;
            private readonly NumericUpDown nudGrenzwert;
            private readonly Label lblMaxWert;
            private readonly RadioButton rbKreisRing;
            private readonly NumericUpDown nudInnen;
            private readonly NumericUpDown nudAussen;
            private readonly CtrlColorPicker2 farbe;
            private readonly CheckBox chkEigenerLayer;
            private readonly TextBox txtLayer;
            private readonly CheckBox chkSkaliere;
            private readonly NumericUpDown[] nudAbWert = new NumericUpDown[3];
            private readonly NumericUpDown[] nudFaktor = new NumericUpDown[3];
            private readonly CtrlColorPicker2[] farbeAbWert = new CtrlColorPicker2[3];

            public ThemaSeite(LzThema thema)
            {
                Thema = thema;
                Page = new TabPage(LzThema.GetStringValue(thema.Typ)) { AutoScroll = true };
                var rows = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(4) };

                chkZeichnen = FormRows.Row(rows, null, new CheckBox { Text = "Thema zeichnen", AutoSize = true, Checked = thema.ZeichneThema });

                // Two-column themes (NeedsSecondMaxwert) choose the column they filter on.
                if (thema.NeedsSecondMaxwert)
                {
                    cmbAuswahl = FormRows.Row(rows, "Wert", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
                    for (int i = 0; i < 2; i++)
                        cmbAuswahl.Items.Add(LzThemenplanLauncher.FeldText(LzThemenplanLauncher.FilterFeld(thema.Typ, thema.IsUeberstauThema, i)));
                    cmbAuswahl.SelectedIndex = thema.EinschraenkungAuswahl == 1 ? 1 : 0;
                    cmbAuswahl.SelectedIndexChanged += (s, e) => AuswahlAnzeigen();
                }
                var einschraenkung = FormRows.Row(rows, "Schächte", new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoSize = true });
                rbGrenzwert = new RadioButton { Text = "mit Wert ab Grenzwert", AutoSize = true, Checked = !thema.UseZulValue };
                rbZulWert = new RadioButton { Text = "über dem zulässigen Wert", AutoSize = true, Checked = thema.UseZulValue };
                einschraenkung.Controls.Add(rbGrenzwert);
                einschraenkung.Controls.Add(rbZulWert);
                nudGrenzwert = FormRows.Row(rows, "Grenzwert", Zahl(thema.EinschraenkungGrenzwert[0], 2));
                lblMaxWert = FormRows.Row(rows, null, new Label { AutoSize = true });
                AuswahlAnzeigen();

                var symbol = FormRows.Row(rows, "Symbol", new FlowLayoutPanel { AutoSize = true });
                symbol.Controls.Add(new RadioButton { Text = "Kreis", AutoSize = true, Checked = !thema.AsKreisRing });
                rbKreisRing = new RadioButton { Text = "Kreisring", AutoSize = true, Checked = thema.AsKreisRing };
                symbol.Controls.Add(rbKreisRing);
                nudInnen = FormRows.Row(rows, "Innendurchmesser", Zahl(thema.InnenDurchmesser, 0));
                nudAussen = FormRows.Row(rows, "Außendurchmesser", Zahl(thema.AussenDurchmesser, 0));
                farbe = FormRows.Row(rows, "Farbe", Farbwahl(thema.Farbe));

                chkEigenerLayer = FormRows.Row(rows, null, new CheckBox { Text = "Eigener Layer für die Symbole", AutoSize = true, Checked = thema.NonStandardSymbolLayer });
                txtLayer = FormRows.Row(rows, "Layer", new TextBox { Text = thema.LayerName, Enabled = thema.NonStandardSymbolLayer });
                chkEigenerLayer.CheckedChanged += (s, e) =>
                {
                    txtLayer.Enabled = chkEigenerLayer.Checked;
                    if (!chkEigenerLayer.Checked)
                        txtLayer.Text = thema.StandardLayerName;
                };

                // Three steps: from a value on, the symbol is scaled by the step's factor and drawn in its colour.
                chkSkaliere = FormRows.Row(rows, null, new CheckBox { Text = "Symbole nach Wert skalieren", AutoSize = true, Checked = thema.Skaliere });
                var stufen = FormRows.Row(rows, null, new TableLayoutPanel { ColumnCount = 3, AutoSize = true, Enabled = thema.Skaliere });
                stufen.Controls.Add(new Label { Text = "ab Wert", AutoSize = true });
                stufen.Controls.Add(new Label { Text = "Faktor", AutoSize = true });
                stufen.Controls.Add(new Label { Text = "Farbe", AutoSize = true });
                for (int i = 0; i < 3; i++)
                {
                    stufen.Controls.Add(nudAbWert[i] = Zahl(thema.AbWert[i], 2));
                    stufen.Controls.Add(nudFaktor[i] = Zahl(thema.SkalierFaktorAbWert[i], 2));
                    stufen.Controls.Add(farbeAbWert[i] = Farbwahl(thema.FarbeAbWert[i]));
                    nudAbWert[i].Width = nudFaktor[i].Width = 70;
                    farbeAbWert[i].Width = 120;
                }
                chkSkaliere.CheckedChanged += (s, e) => stufen.Enabled = chkSkaliere.Checked;

                var seite = new TableLayoutPanel { ColumnCount = 2, AutoSize = true };
                seite.Controls.Add(rows);
                seite.Controls.Add(new CtrlLzBeschriftung(thema.Beschriftung) { AutoSize = true });
                Page.Controls.Add(seite);
            }

            private int Auswahl => cmbAuswahl?.SelectedIndex ?? 0;

            /// <summary>The largest value of the chosen column, and whether it has a permitted value to compare with.</summary>
            private void AuswahlAnzeigen()
            {
                lblMaxWert.Text = "Maximalwert: " + Thema.EinschraenkungMaxWert[Auswahl].ToString(EvdaniaObjektDO.nfiNetzplan);
                LzKnotenStauEreignis.StauFeld feld = LzThemenplanLauncher.FilterFeld(Thema.Typ, Thema.IsUeberstauThema, Auswahl);
                rbZulWert.Enabled = ohneWerte.GetZulField(feld) != feld;
                if (!rbZulWert.Enabled)
                    rbGrenzwert.Checked = true;
            }

            public void Uebernehmen()
            {
                Thema.ZeichneThema = chkZeichnen.Checked;
                Thema.EinschraenkungAuswahl = Auswahl;
                Thema.UseZulValue = rbZulWert.Checked;
                Thema.EinschraenkungGrenzwert[0] = (double)nudGrenzwert.Value;
                Thema.AsKreisRing = rbKreisRing.Checked;
                Thema.InnenDurchmesser = (int)nudInnen.Value;
                Thema.AussenDurchmesser = (int)nudAussen.Value;
                Thema.Farbe = farbe.EvdaniaColor;
                Thema.NonStandardSymbolLayer = chkEigenerLayer.Checked && txtLayer.Text.Trim().Length > 0;
                Thema.LayerName = Thema.NonStandardSymbolLayer ? txtLayer.Text.Trim() : Thema.StandardLayerName;
                Thema.Skaliere = chkSkaliere.Checked;
                for (int i = 0; i < 3; i++)
                {
                    Thema.AbWert[i] = (double)nudAbWert[i].Value;
                    Thema.SkalierFaktorAbWert[i] = (double)nudFaktor[i].Value;
                    Thema.FarbeAbWert[i] = farbeAbWert[i].EvdaniaColor;
                }
            }

            /// <summary>The picker's colour name and colour field (its own layout is taller).</summary>
            private static CtrlColorPicker2 Farbwahl(EvdaniaColor farbe)
            {
                return new CtrlColorPicker2 { EvdaniaColor = farbe, Size = new System.Drawing.Size(220, 66) };
            }

            private static NumericUpDown Zahl(double wert, int stellen)
            {
                return new NumericUpDown
                {
                    DecimalPlaces = stellen,
                    Minimum = 0,
                    Maximum = 1000000,
                    Value = (decimal)Math.Max(0, Math.Min(1000000, wert))
                };
            }
        }
    }
}
