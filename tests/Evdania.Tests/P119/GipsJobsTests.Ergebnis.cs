using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Gips;
using Evdania.Gips.LangzeitThemenplan.controls;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// A result shown from a result database: the project's EXTRAN parameter set names the result database that the
    /// simulation (064) wrote for the model. GIPS opens the project's result databases in the viewer (085) only after
    /// the palette's result tab, whose result tree holds a C1SuperTooltip: that licence check refuses (it stays in
    /// force), so every path to a result (the result tab, gips_resultgraph, the colouring by a result, the three-colour
    /// plan, the result info) finds no result database. Behind that check the result databases are opened in the viewer
    /// as OpenResultDatabases does after the tab; then the three-colour plan (gips_3farbplan) colours the net by it.
    /// </summary>
    public partial class GipsJobsTests
    {
        /// <summary>The model of P064 (with the area at H1) calculated by the simulation (for a group of its objects
        /// only, if given): its result database.</summary>
        private string Ergebnisdatenbank(string[] gruppe)
        {
            string sim = Path.Combine(dir, "sim");
            Directory.CreateDirectory(sim);
            string modell = P064.ExtranRechenlaufTests.Modelldatenbank(sim, 0, gruppe);
            var programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            programm.IoManager.Import.Modelldatenbank(modell, false);
            programm.Extran.RechenlaufMitIdbf("P1");
            programm.Close();
            return Path.Combine(sim, "ergebnis.idbr");
        }

        /// <summary>The opened project with the parameter set P1 whose result database is the simulation's.</summary>
        private GipsProject ProjektMitErgebnis(string[] gruppe = null)
        {
            string ergebnis = Ergebnisdatenbank(gruppe);
            GipsProject projekt = ProjektHinterDerKomponentenlizenz();
            ExtranParametersatzDO parametersatz = projekt.Daten.CreateEntity<ExtranParametersatzDO>();
            parametersatz.Name = "P1";
            parametersatz.ErgebnisAusgabedatei = ergebnis;
            return projekt;
        }

        private static Control Steuerelement(Control parent, string name) =>
            parent.Controls.Find(name, true).Single();

        /// <summary>The colour index of the drawn element of a model object.</summary>
        private static int Farbe(ModellObjektDO objekt)
        {
            Database db = AcadApp.DocumentManager.MdiActiveDocument.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                return ((Entity)tr.GetObject(Drawing.ObjectIdFromHandle(db, objekt.Handle), OpenMode.ForRead)).ColorIndex;
            }
        }

        /// <summary>
        /// The result database of a run of the group G1 (H1 with S1, S2) opened in the viewer (as behind the result
        /// tab): gips_3farbplan opens the three-colour plan assistant on the active result (its file, type EXTRAN); OK
        /// colours the drawn net by the run's maxima: H1 and its manholes (free surface flow) in the free surface
        /// colour, H2, which the run did not calculate, in the colour of no result.
        /// </summary>
        [Fact]
        public void Dreifarbplan_faerbt_das_Netz_nach_dem_Ergebnis_des_Rechenlaufs()
        {
            GipsProject projekt = ProjektMitErgebnis(new[] { "H1", "S1", "S2" });
            projekt.viewerManager.OpenDatabase(projekt.GetResultDbsFromParametersatz(true));

            Eingeben("gips_3farbplan");

            FrmDreifarbplanAssistent assistent = Application.OpenForms.OfType<FrmDreifarbplanAssistent>().Single();
            try
            {
                Assert.Equal("ergebnis.idbr", Steuerelement(assistent, "lblDateiErgebnis").Text);
                Assert.Equal("EXTRAN", Steuerelement(assistent, "lblModeErgebnis").Text);
                int freispiegel = ((CtrlColorPicker2)Steuerelement(assistent, "colpickerFreispiegel")).ColorIndex;
                int ohneErgebnis = ((CtrlColorPicker2)Steuerelement(assistent, "colpickerOhneErgebnis")).ColorIndex;
                Assert.NotEqual(freispiegel, ohneErgebnis);

                ((Button)Steuerelement(assistent, "btnOk")).PerformClick();

                Assert.True(assistent.IsDisposed);
                Assert.Equal(freispiegel, Farbe(projekt.Daten.GetByName<RohrDO>("H1")));
                Assert.Equal(freispiegel, Farbe(projekt.Daten.GetByName<SchachtDO>("S1")));
                Assert.Equal(freispiegel, Farbe(projekt.Daten.GetByName<SchachtDO>("S2")));
                Assert.Equal(ohneErgebnis, Farbe(projekt.Daten.GetByName<RohrDO>("H2")));
            }
            finally
            {
                assistent.Close();
            }
        }

        /// <summary>With "Ohne Ergebnis" unchecked OK colours what has a result (S1) and leaves H2 (no result) as it was.</summary>
        [Fact]
        public void Dreifarbplan_ohne_Haken_Ohne_Ergebnis_laesst_Objekte_ohne_Ergebnis_aus()
        {
            GipsProject projekt = ProjektMitErgebnis(new[] { "H1", "S1", "S2" });
            projekt.viewerManager.OpenDatabase(projekt.GetResultDbsFromParametersatz(true));
            int h2 = Farbe(projekt.Daten.GetByName<RohrDO>("H2"));
            Eingeben("gips_3farbplan");
            FrmDreifarbplanAssistent assistent = Application.OpenForms.OfType<FrmDreifarbplanAssistent>().Single();
            try
            {
                int freispiegel = ((CtrlColorPicker2)Steuerelement(assistent, "colpickerFreispiegel")).ColorIndex;
                ((CheckBox)Steuerelement(assistent, "chkOhneErgebnis")).Checked = false;
                ((Button)Steuerelement(assistent, "btnOk")).PerformClick();
                Assert.Equal(freispiegel, Farbe(projekt.Daten.GetByName<SchachtDO>("S1")));
                Assert.Equal(h2, Farbe(projekt.Daten.GetByName<RohrDO>("H2")));
            }
            finally
            {
                assistent.Close();
            }
        }

        /// <summary>
        /// Opening the project's result databases stops at the result tab's component licence; the viewer then holds
        /// no result database: the three-colour plan and the result graph say so.
        /// </summary>
        [Fact]
        public void Ohne_Ergebnistab_findet_GIPS_kein_Ergebnis()
        {
            GipsProject projekt = ProjektMitErgebnis();

            Assert.Throws<LicenseException>(() => projekt.OpenResultDatabases(true));
            Assert.Empty(projekt.viewerManager.ResultDatabaseList);

            meldungen.Clear();
            Eingeben("gips_3farbplan");
            Eingeben("gips_resultgraph");

            Assert.Equal(new[] { "Der Dreifarbplan ist nur für EXTRAN-Ergebnisse möglich.", "Die Ganglinienanzeige benötigt eine Ergebnisdatenbank." }, meldungen);
        }
    }
}
