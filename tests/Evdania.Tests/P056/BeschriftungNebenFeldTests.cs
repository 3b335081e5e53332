using System;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Core.Assistenten;
using Evdania.HE_Editor.Core.Assistenten.Ueberregnung;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The wizard and export windows whose .resx stacked all labels in one column and all fields in another, opened by
    /// their menu items: each label stands on its field's row to its left (a unit to its right), every control lies
    /// inside its container and the window fits a screen of 1080 lines.
    /// </summary>
    [Collection("P056")]
    public class BeschriftungNebenFeldTests : EditorMenueUmgebung
    {
        /// <summary>Pairs "left right": right stands beside left on its row, both in one container.</summary>
        private static void Pruefen(Form frm, params string[] paare)
        {
            Assert.InRange(frm.Height, 100, 1000);
            foreach (string paar in paare)
            {
                string[] n = paar.Split(' ');
                Control links = Feld<Control>(frm, n[0]), rechts = Feld<Control>(frm, n[1]);
                Assert.Same(links.Parent, rechts.Parent);
                Assert.True(links.Right <= rechts.Left && links.Top < rechts.Bottom && rechts.Top < links.Bottom, paar + ": " + links.Bounds + " " + rechts.Bounds);
            }
            Innen(frm);
        }

        private static void Innen(Control p)
        {
            foreach (Control c in p.Controls.Cast<Control>().Where(c => c.Visible))
            {
                if (!(p is TabControl) && !(p is ScrollableControl s && s.AutoScroll))
                {
                    Assert.True(c.Left >= 0 && c.Top >= 0 && c.Right <= p.ClientSize.Width + 1 && c.Bottom <= p.ClientSize.Height + 1, c.Name + " " + c.Bounds + " in " + p.Name + " " + p.ClientSize);
                }
                Innen(c);
            }
        }

        /// <summary>The model of P086 with a paved (AP1) and a pervious (AP2) runoff parameter set, as the area wizard needs them.</summary>
        private static ExtranSystem ModellMitParametersaetzen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.GetByName<AbflussParameterDO>("AP1").Typ = ETypFlaechenArt.Befestigt;
            AbflussParameterDO ap2 = modell.CreateEntity<AbflussParameterDO>();
            ap2.Name = "AP2";
            ap2.Typ = ETypFlaechenArt.Unbefestigt;
            return modell;
        }

        [Theory]
        [InlineData("Darstellungsprofile")]
        [InlineData("Einzugsgebiet")]
        [InlineData("Pauschalkonzept")]
        [InlineData("Regen exportieren")]
        [InlineData("Flächen")]
        [InlineData("Überregnung")]
        [InlineData("Fiktives Zentralbecken")]
        [InlineData("Bodenklassen")]
        [InlineData("Einleiterzuordnung")]
        [InlineData("Längste Fließzeit")]
        [InlineData("Risikoklassen")]
        [InlineData("Gruppe exportieren")]
        public void Beschriftung_steht_neben_ihrem_Feld(string fenster)
        {
            Oeffnen(ModellMitParametersaetzen());
            switch (fenster)
            {
                case "Darstellungsprofile":
                    Bedienen<FrmDarstellungsprofilAssistent>(m => m.mnuAssistentDarstellungsprofile_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "lbZoomLimitNodes numZoomLimitNodes", "numZoomLimitNodes label7", "lbSchriftgroesse numSchriftgroesse", "lbKanteWidth tbKanteWidth", "label8 colPickerKnotenAuslass", "lblName txtName", "label3 txtKommentar"));
                    break;
                case "Einzugsgebiet":
                    Bedienen<FrmEinzugsgebietAssistent>(m => m.mnuAssistentEinzugsgebiet_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "lblZuschlagsfaktor txtZuschlagfaktor", "lblEntwässerungstiefe txtEntwässerungstiefe", "txtEntwässerungstiefe lblM", "lblProjektgebiet txtProjektgebiet", "label1 cbGruppe", "label2 txtAnzahl"));
                    break;
                case "Pauschalkonzept":
                    Bedienen<FrmPauschalKonzeptAssistent>(m => m.mnuAssistentenPauschalKonzept_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "label1 cbGruppe", "lblSammelkanaele numRauhigkeitRegelschachtInSammelkanal", "numRauhigkeitRegelschachtInSammelkanal numRauhigkeitSonderschachtInSammelkanal",
                        "lblTransportkanaeleDruckrohrInliner numRauhigkeitRegelschachtInTransportkanalDruckInliner", "lblAndereKanaele numRauhigkeitRegelschachtInAnderemKanal"));
                    break;
                case "Regen exportieren":
                    Bedienen<FrmExportRegen>(m => m.mnuFileExportRegen_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "lblRegenschreiber cmbRegenschreiber", "label1 txtStation", "lblDateBegin c1dtpBegin", "lblDateiFormat cmbDateiformat", "lblDateiname txtDateiname", "txtDateiname cmdDatei"));
                    break;
                case "Flächen":
                    Bedienen<FrmFlaechenAssistent>(m => m.mnuAssistentFlaechen_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "label5 cbParameterU1", "lblSpeicherkonstanteU txtSpeicherkonstanteU", "txtSpeicherkonstanteU lblSpeicherkonstanteMinU", "label11 txtFliesszeitParameterD", "label1 cbGruppe", "label2 txtBefestigungsgrad"));
                    break;
                case "Überregnung":
                    Bedienen<FrmUeberregnungAssistent>(m => m.mnuUeberregnung_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "evdaniaLabel_Name2 txtExpoAbs", "evdaniaLabel_Name1 txtAuflRast", "txtAuflRast lblUnit", "lblDateiname txtDateiname", "label1 cbHysPar"));
                    break;
                case "Fiktives Zentralbecken":
                    Bedienen<FrmFiktivesZentralbeckenAssistent>(m => m.mnuAssistentFiktivesZentralbecken(null, EventArgs.Empty), f =>
                    {
                        Pruefen(f, "btnSelectAll btnInvertSelection", "btnInvertSelection btnDiscardSelection");
                        Assert.All(new[] { "btnSelectAll", "btnInvertSelection", "btnDiscardSelection" }.Select(n => Feld<Button>(f, n)),
                            b => Assert.True(TextRenderer.MeasureText(b.Text, b.Font).Width <= b.ClientSize.Width - 6, b.Text + " " + b.Size));
                    });
                    break;
                case "Bodenklassen":
                    Bedienen<FrmBodenklassenAssistent>(m => m.mnuAssistentBodenklassen_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "label2 txtWStart", "txtWStart label3", "lblOption cbOption"));
                    break;
                case "Einleiterzuordnung":
                    Bedienen<FrmEinleiterZuordnungAssistent>(m => m.mnuAssistentEinzeleinleiterZuordnung_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "lblHerkunft cmboHerkunft", "lblMaxDist numMaxDist", "numMaxDist label1", "lblOverrideZuordnungen chkOverrideZuordnungen", "lblKanalarten chkRW", "lblGrpHaltungen cmboGrpHaltung"));
                    break;
                case "Längste Fließzeit":
                    Bedienen<FrmLaengsteFliesszeitAssistent>(m => new FrmLaengsteFliesszeitAssistent((ExtranSystem)EditorManager.Manager.ExtranSystem, (Evdania.Gui.Forms.INetzansichtEinfaerben)hauptfenster.GetTransparentProxy()).Show(), f => Pruefen(f,
                        "lblGruppe cmboGruppen", "lblStartknoten tbStartknoten", "lblErgebnisdatenbank tbResultDb"));
                    break;
                case "Risikoklassen":
                    Bedienen<FrmRisikoklassenAssistent>(m => m.mnuBearbeitenSonstigeRisikoklassenv2_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "label1 textHinweis"));
                    break;
                case "Gruppe exportieren":
                    Bedienen<Evdania.Extran.Gui.FrmExportGruppe>(m => m.mnuFileExportGruppeIdbf_Click(null, EventArgs.Empty), f => Pruefen(f,
                        "lblGruppe cmbGruppe", "lblDateiname txtDateiname", "txtDateiname btnSelect"));
                    break;
            }
        }

        /// <summary>The settings page "Einst Diagramme": line width, font and the clipboard size each beside their label.</summary>
        [Fact]
        public void Einstellungen_Diagramme_stehen_neben_ihren_Beschriftungen()
        {
            using (var frm = new Form { ClientSize = new System.Drawing.Size(560, 260) })
            {
                frm.Controls.Add(new Evdania.Viewer.Core.UcEinstellungenDiagramm(new Evdania.Viewer.Einstellungen(), "HE-Editor", null));
                frm.Show();
                Application.DoEvents();
                Pruefen(frm, "lblLinienstaerke cmbLine", "lblSchrift lblFont", "label3 txtClipboardWith", "txtClipboardWith label5", "label2 txtClipboardHeight");
            }
        }
    }
}
