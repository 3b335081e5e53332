using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using DotSpatial.Data;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Core.Assistenten;
using Evdania.HE_Editor.Core.Assistenten.Ueberregnung;
using Evdania.ProgramManagement;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's wizards as its menu opens them (MenuStarter, demo mode) on a model the editor manager opened. The
    /// main window is set up as 103's FrmMain sets it (the window list, the main window with its net view); each
    /// message is answered with OK and kept.
    /// </summary>
    [Collection("P056")]
    public class AssistentenTests : IDisposable
    {
        /// <summary>The main window as the wizards ask it: its net view shows the model's extent and keeps the Thiessen polygons it is given.</summary>
        private sealed class Hauptfenster : RealProxy, IRemotingTypeInfo
        {
            public Extent Extent;
            public List<KeyValuePair<string, MultiPolygon>> Polygone;
            /// <summary>The names of the objects the net view was told to colour, and to select.</summary>
            public List<string> Eingefaerbt, Ausgewaehlt;

            public Hauptfenster() : base(typeof(IFrmEditorMain)) { }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o) =>
                fromType == typeof(IFrmEditorMain) || fromType == typeof(INetzansichtOwner) || fromType == typeof(IEditorView)
                || fromType == typeof(INetzansichtEinfaerben);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type typ = ((MethodInfo)call.MethodBase).ReturnType;
                object ergebnis = typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
                if (call.MethodName == "GetView")
                    ergebnis = GetTransparentProxy();
                else if (call.MethodName == "get_Extent")
                    ergebnis = Extent;
                else if (call.MethodName == "ShowThiessenPolygone")
                    Polygone = (List<KeyValuePair<string, MultiPolygon>>)call.Args[1];
                else if (call.MethodName == "Einfaerben")
                    Eingefaerbt = ((System.Collections.IDictionary)call.Args[0]).Keys.Cast<ModellObjektDO>().Select(o => o.Name).ToList();
                else if (call.MethodName == "SelectElements")
                    Ausgewaehlt = ((List<ModellObjektDO>)call.Args[0]).Select(o => o.Name).ToList();
                return new ReturnMessage(ergebnis, null, 0, call.LogicalCallContext, call);
            }
        }

        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056a-" + Guid.NewGuid().ToString("N"));
        private readonly string altesVerzeichnis = Environment.CurrentDirectory;
        private readonly EvdaniaProgram altesProgramm = LizenzManager.ITWHPROGRAMM;
        private readonly Hauptfenster hauptfenster = new Hauptfenster();
        private readonly List<string> meldungen = new List<string>();

        public AssistentenTests()
        {
            Directory.CreateDirectory(dir);
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HystemExtran;
            LizenzManager.SetInstanceNull();
            LizenzManager.Instance.ValidateLicence(false);
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "p056-editor"));
                EditorManager.GetInstance();
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
            }
            EditorManager.Manager.fensterListe = new Fensterliste(new ListView(), null, null);
            EditorManager.MainWindow = (IFrmEditorMain)hauptfenster.GetTransparentProxy();
        }

        public void Dispose()
        {
            try
            {
                if (EditorManager.Manager.ExtranSystem != null)
                {
                    EditorManager.Manager.CloseDatabase(true);
                }
            }
            finally
            {
                EditorManager.MainWindow = null;
                EditorManager.Manager.fensterListe = null;
                Environment.CurrentDirectory = altesVerzeichnis;
                LizenzManager.SetInstanceNull();
                LizenzManager.ITWHPROGRAMM = altesProgramm;
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The model saved to a new model database and opened by the editor manager, as the main window opens it.</summary>
        private ExtranSystem Oeffnen(ExtranSystem modell)
        {
            string datei = Path.Combine(dir, "modell.idbm");
            modell.CreateModelDatabase(datei, "");
            modell.SetAllCreated();
            Assert.False(modell.SaveModelDatabase());
            modell.Close();
            Assert.True(EditorManager.Manager.OpenDatabase(datei, false));
            return (ExtranSystem)EditorManager.Manager.ExtranSystem;
        }

        /// <summary>Opens the wizard through the menu job and hands it on; meanwhile each message box is answered with OK.</summary>
        private void Bedienen<T>(Action<MenuStarter> menue, Action<T> bedienen) where T : Form
        {
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        meldungen.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form));
                        form.DialogResult = DialogResult.OK;
                    }
                };
                timer.Start();
                menue(new MenuStarter(new Form()));
                T assistent = Application.OpenForms.OfType<T>().Single();
                try
                {
                    Application.DoEvents();
                    bedienen(assistent);
                }
                finally
                {
                    if (!assistent.IsDisposed)
                    {
                        assistent.Close();
                        assistent.Dispose();
                    }
                }
            }
        }

        private static T Feld<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>A click on the button, as the user gives it.</summary>
        private static void Klick(Form form, string name) =>
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Feld<Control>(form, name), new object[] { EventArgs.Empty });

        /// <summary>The model of P086 with a paved (AP1) and a pervious (AP2) runoff parameter set.</summary>
        private static ExtranSystem ModellMitParametersaetzen()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.GetByName<AbflussParameterDO>("AP1").Typ = ETypFlaechenArt.Befestigt;
            AbflussParameterDO ap2 = modell.CreateEntity<AbflussParameterDO>();
            ap2.Name = "AP2";
            ap2.Typ = ETypFlaechenArt.Unbefestigt;
            return modell;
        }

        /// <summary>
        /// The area wizard: each pipe gets its record with the areas it has (H1: F1, 0.8 ha, paved); H2 is given 0.5 ha,
        /// both a paving of 40 %. Creating replaces F1 by a paved area (AP1) and a pervious one (AP2) per pipe, from the
        /// record's areas; F1's rain gauge stays with H1's areas.
        /// </summary>
        [Fact]
        public void Flaechenassistent_erzeugt_je_Haltung_befestigte_und_unbefestigte_Flaeche()
        {
            ExtranSystem system = Oeffnen(ModellMitParametersaetzen());

            Bedienen<FrmFlaechenAssistent>(m => m.mnuAssistentFlaechen_Click(null, EventArgs.Empty), frm =>
            {
                HaltungHystemDO h1 = system.GetByName<HaltungHystemDO>("H1");
                Assert.Equal(0.8, h1.Gesamtflaeche);
                Assert.Equal(0.8, h1.UndurchlaessigeFlaeche);
                system.GetByName<HaltungHystemDO>("H2").Gesamtflaeche = 0.5;
                Feld<TextBox>(frm, "txtBefestigungsgrad").Text = "40";
                Klick(frm, "btnBefestigungsgrad");
                Feld<TextBox>(frm, "txtFliesszeitparameterU").Text = "11";
                Klick(frm, "btnExecute");
            });

            Assert.Equal(2, meldungen.Count);
            Assert.Null(system.GetByName<FlaecheDO>("F1", false));
            foreach (var (haltung, befestigt, durchlaessig) in new[] { ("H1", 0.32, 0.48), ("H2", 0.2, 0.3) })
            {
                var flaechen = system.GetList<FlaecheDO>().Where(f => f.Haltung == haltung).ToList();
                Assert.Equal(2, flaechen.Count);
                Assert.Equal(befestigt, flaechen.Single(f => f.Parametersatz == "AP1").Groesse, 4);
                Assert.Equal(durchlaessig, flaechen.Single(f => f.Parametersatz == "AP2").Groesse, 4);
            }
            Assert.All(system.GetList<FlaecheDO>().Where(f => f.Haltung == "H1"), f => Assert.Equal("R1", f.Regenschreiber));
        }

        /// <summary>The area wizard with its flow time field left empty: it says so and the model keeps its areas.</summary>
        [Fact]
        public void Flaechenassistent_ohne_Fliesszeit_meldet_das_leere_Feld_und_aendert_nichts()
        {
            ExtranSystem system = Oeffnen(ModellMitParametersaetzen());

            Bedienen<FrmFlaechenAssistent>(m => m.mnuAssistentFlaechen_Click(null, EventArgs.Empty), frm => Klick(frm, "btnExecute"));

            Assert.Equal(new[] { Evdania.HE_Editor.Core.Properties.Resources.FlaechenErzeugen, Evdania.HE_Editor.Core.Properties.Resources.FlaechenAssiWertBenoetigt }, meldungen);
            FlaecheDO f1 = Assert.Single(system.GetList<FlaecheDO>());
            Assert.Equal("F1", f1.Name);
            Assert.Equal(0.8, f1.Groesse);
        }

        /// <summary>
        /// The coarse net wizard: the 10 m dead end HS (S5 to S2, with the area F1) is removed with its upper manhole, F1
        /// goes to the pipe leaving S2; the short pipes H2 and H3 (3 m each) are merged into H2 from S2 to S4, 6 m long, S3
        /// is gone. The CSV log names the removed and the merged pipes.
        /// </summary>
        [Fact]
        public void Grobnetzassistent_loescht_Stichhaltung_und_fasst_kurze_Haltungen_zusammen()
        {
            var modell = new ExtranSystem();
            foreach (var (name, x, sohle) in new[] { ("S1", 0.0, 101.0), ("S2", 50.0, 100.5), ("S3", 53.0, 100.47), ("S4", 56.0, 100.44), ("S5", 50.0, 100.7), ("A1", 106.0, 100.0) })
            {
                KnotenDO knoten = name == "A1" ? modell.CreateEntity<AuslassDO>() : (KnotenDO)modell.CreateEntity<SchachtDO>();
                knoten.Name = name;
                knoten.XKoordinate = 3500000 + x;
                knoten.YKoordinate = name == "S5" ? 5600010 : 5600000;
                knoten.Sohlhoehe = sohle;
                knoten.Gelaendehoehe = sohle + 3;
            }
            foreach (var (name, oben, unten, laenge) in new[] { ("H1", "S1", "S2", 50.0), ("H2", "S2", "S3", 3.0), ("H3", "S3", "S4", 3.0), ("H4", "S4", "A1", 50.0), ("HS", "S5", "S2", 10.0) })
            {
                RohrDO rohr = modell.CreateEntity<RohrDO>();
                rohr.Name = name;
                rohr.SchachtOben = oben;
                rohr.SchachtUnten = unten;
                rohr.SohlhoeheOben = rohr.SchachtObenRef.Sohlhoehe;
                rohr.SohlhoeheUnten = rohr.SchachtUntenRef.Sohlhoehe;
                rohr.Laenge = laenge;
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
            }
            FlaecheDO f1 = modell.CreateEntity<FlaecheDO>();
            f1.Name = "F1";
            f1.Haltung = "HS";
            f1.Groesse = 0.2;
            ExtranSystem system = Oeffnen(modell);
            string log = Path.Combine(dir, "grobnetz.csv");

            Bedienen<FrmGrobnetzAssistent>(m => m.mnuAssistentGrobnetz(null, EventArgs.Empty), frm =>
            {
                Feld<CheckBox>(frm, "chkDelSeitEinmHaltungen").Checked = true;
                Feld<CheckBox>(frm, "chkProfilhoehe").Checked = false;
                Feld<CheckBox>(frm, "chkMergeKurzeHaltungen").Checked = true;
                Feld<CheckBox>(frm, "chkCreateLogfile").Checked = true;
                Feld<TextBox>(frm, "txtLogDatei").Text = log;
                Klick(frm, "cmdDoWork");
            });

            Assert.Equal(new[] { Evdania.HE_Editor.Core.Properties.Resources.FrmGrobnetzAssistentVerarbeitungAbgeschlossen }, meldungen);
            Assert.Equal(new[] { "H1", "H2", "H4" }, system.GetList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
            Assert.Equal(new[] { "A1", "S1", "S2", "S4" }, system.GetList<KnotenDO>().Select(k => k.Name).OrderBy(n => n));
            RohrDO h2 = system.GetByName<RohrDO>("H2");
            Assert.Equal("S2", h2.SchachtOben);
            Assert.Equal("S4", h2.SchachtUnten);
            Assert.Equal(6.0, h2.Laenge);
            Assert.Same(h2, system.GetByName<FlaecheDO>("F1").HaltungRef);
            string[] zeilen = File.ReadAllLines(log);
            Assert.Contains(zeilen, z => z.StartsWith("\"HS\"\t"));
            Assert.Contains(zeilen, z => z.StartsWith("\"H3\"\t") && z.EndsWith("\"H2\""));
        }

        /// <summary>
        /// The coarse net wizard keeping structures: the short pipe H3 (3 m) belongs to a structure, so the chain that the
        /// short pipe H2 before it starts must not take it in; H3 stays in the model.
        /// </summary>
        [Fact]
        public void Grobnetzassistent_behaelt_die_kurze_Haltung_eines_Bauwerks()
        {
            var modell = new ExtranSystem();
            foreach (var (name, x, sohle) in new[] { ("S1", 0.0, 101.0), ("S2", 50.0, 100.5), ("S3", 53.0, 100.47), ("S4", 56.0, 100.44), ("A1", 106.0, 100.0) })
            {
                KnotenDO knoten = name == "A1" ? modell.CreateEntity<AuslassDO>() : (KnotenDO)modell.CreateEntity<SchachtDO>();
                knoten.Name = name;
                knoten.XKoordinate = 3500000 + x;
                knoten.YKoordinate = 5600000;
                knoten.Sohlhoehe = sohle;
                knoten.Gelaendehoehe = sohle + 3;
            }
            foreach (var (name, oben, unten, laenge) in new[] { ("H1", "S1", "S2", 50.0), ("H2", "S2", "S3", 3.0), ("H3", "S3", "S4", 3.0), ("H4", "S4", "A1", 50.0) })
            {
                RohrDO rohr = modell.CreateEntity<RohrDO>();
                rohr.Name = name;
                rohr.SchachtOben = oben;
                rohr.SchachtUnten = unten;
                rohr.SohlhoeheOben = rohr.SchachtObenRef.Sohlhoehe;
                rohr.SohlhoeheUnten = rohr.SchachtUntenRef.Sohlhoehe;
                rohr.Laenge = laenge;
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
            }
            BauwerkDO bauwerk = modell.CreateEntity<BauwerkDO>();
            bauwerk.Name = "BW1";
            BauwerkKanteDO bauwerkKante = modell.CreateEntity<BauwerkKanteDO>();
            bauwerkKante.BauwerkRef = bauwerk;
            bauwerkKante.KanteRef = modell.GetByName<RohrDO>("H3");
            ExtranSystem system = Oeffnen(modell);

            Bedienen<FrmGrobnetzAssistent>(m => m.mnuAssistentGrobnetz(null, EventArgs.Empty), frm =>
            {
                Feld<CheckBox>(frm, "chkDelSeitEinmHaltungen").Checked = false;
                Feld<CheckBox>(frm, "chkProfilhoehe").Checked = false;
                Feld<CheckBox>(frm, "chkMergeKurzeHaltungen").Checked = true;
                Feld<CheckBox>(frm, "chkBauwerke").Checked = true;
                Klick(frm, "cmdDoWork");
            });

            Assert.Equal(new[] { Evdania.HE_Editor.Core.Properties.Resources.FrmGrobnetzAssistentVerarbeitungAbgeschlossen }, meldungen);
            Assert.Contains("H3", system.GetList<RohrDO>().Select(r => r.Name));
        }

        /// <summary>
        /// The sewer volume wizard: its window holds a FlexChart, whose licence check refuses, so the menu job stops there.
        /// Behind it, the volume as the wizard has it computed (064's Volume) on the group of H1 (50 m, DN 300, invert
        /// 100.0 to 99.5), manholes left out, up to the lowest ground level of the group's manholes (102.5): the volume
        /// there is H1's full volume, 0.15² π 50 m³.
        /// </summary>
        [Fact]
        public void Kanalvolumenassistent_berechnet_das_Volumen_der_gewaehlten_Gruppe()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            GruppeDO gruppe = modell.CreateEntity<GruppeDO>();
            gruppe.Name = "G1";
            gruppe.AddEntity(modell.GetByName<ModellObjektDO>("H1"));
            ExtranSystem system = Oeffnen(modell);

            var fehler = Assert.Throws<TargetInvocationException>(() => new MenuStarter(new Form()).mnuAssistentKanalvolumen_Click(null, EventArgs.Empty));
            Assert.IsType<System.ComponentModel.LicenseException>(fehler.InnerException);

            var volumen = new Evdania.Extran.Data.ExtranIO.Volume(system)
            {
                Gruppe = system.GetByName<GruppeDO>("G1"),
                MitSchaechten = false,
                AbbruchKriterium = Evdania.Extran.Data.ExtranIO.EnumVolumeAbbruchKriterium.GelaendehoeheAusStrukturdatensatz,
            };
            volumen.Berechnen();
            volumen.Close();
            Assert.Equal(99.5, volumen.Liste.First().Wasserstand);
            Assert.Equal(0, volumen.Liste.First().Volumen, 6);
            Assert.Equal(102.5, volumen.Liste.Last().Wasserstand);
            Assert.Equal(0.15 * 0.15 * Math.PI * 50, volumen.Liste.Last().Volumen, 3);
        }

        /// <summary>
        /// The point discharge wizard: a direct inflow of 3 l/s (first page), shared by pipe length over all pipes (second
        /// page, 50 m each): H1 and H2 get one point discharge of 1.5 l/s each; the wizard then closes.
        /// </summary>
        [Fact]
        public void Einleiterassistent_verteilt_den_Zufluss_auf_die_Haltungen()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmEinleiterAssistent>(m => m.mnuAssistentEinzeleinleiter_Click(null, EventArgs.Empty), frm =>
            {
                Feld<TextBox>(frm, "txtGesamtzufluss").Text = "3";
                Klick(frm, "btnNext");
                frm.Page2.PanelVerteilung1.Controls.OfType<RadioButton>().Single(r => r.Text == "Nach Haltungslänge").Checked = true;
                Klick(frm, "btnNext");
                Assert.True(frm.IsDisposed);
            });

            Assert.Single(meldungen);
            var einleiter = system.GetList<EinzeleinleiterDO>().OrderBy(e => e.Name).ToList();
            Assert.Equal(new[] { "H1_EEL1", "H2_EEL1" }, einleiter.Select(e => e.Name));
            Assert.Equal(new[] { "H1", "H2" }, einleiter.Select(e => e.RohrRef.Name));
            Assert.All(einleiter, e => Assert.Equal(1.5, e.ZuflussDirekt.Value, 4));
        }

        /// <summary>
        /// The pollution potential wizard (its lists hold WPF items, which Mono's WindowsBase cannot hash: under Mono the
        /// window does not come up), as it has its worker compute, with a given runoff volume of 5000 m³/(ha·a) and loads
        /// of 100, 200 and 300 kg/(ha·a) for the three load categories: the substance's rain water concentrations of the
        /// runoff parameter set are 20, 40 and 60 mg/l.
        /// </summary>
        [Fact]
        public void Schmutzfrachtassistent_setzt_die_Konzentrationen_der_Belastungskategorien()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            modell.CreateEntity<StoffgroesseDO>().Name = "AFS";
            ExtranSystem system = Oeffnen(modell);
            // The substance parameter sets of AP1, as its dialog makes them.
            system.GetByName<AbflussParameterDO>("AP1").ResetStoffgroesse(false);
            string protokoll = "";

            Assert.True(new SfAssistentWorker(null, system).BerechneKonzentrationen(null, "AFS", null, 1.0, true, 5000, true, 100, 200, 300, s => protokoll += s), protokoll);

            StoffgroesseParameterDO afs = system.GetList<StoffgroesseParameterDO>().Single(p => p.AbflussParameterRef.Name == "AP1" && p.StoffgroesseRef.Name == "AFS");
            Assert.Equal(new[] { 20.0, 40.0, 60.0 }, new[] { afs.RegenwasserkonzentrationKat1, afs.RegenwasserkonzentrationKat2, afs.RegenwasserkonzentrationKat3 });
        }

        /// <summary>
        /// The sub-net wizard: the analysis finds one sub-net (H1, H2); checked, "Einfärben" colours and "Auswählen"
        /// selects its pipes in the editor's net view.
        /// </summary>
        [Fact]
        public void Subnetzassistent_faerbt_und_waehlt_die_Haltungen_des_Subnetzes()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmSubnetzAssistent>(m => m.mnuAssistentSubnetz_Click(null, EventArgs.Empty), frm =>
            {
                Klick(frm, "cmdAnalysieren");
                Feld<ListView>(frm, "lvSubnetze").Items.Cast<ListViewItem>().Single().Checked = true;
                Klick(frm, "cmdEinfaerben");
                Klick(frm, "cmdSelect");
            });

            Assert.Empty(meldungen);
            Assert.Equal(new[] { "H1", "H2" }, hauptfenster.Eingefaerbt.OrderBy(n => n));
            Assert.Equal(new[] { "H1", "H2" }, hauptfenster.Ausgewaehlt.OrderBy(n => n));
        }

        /// <summary>
        /// The overflow rain wizard by Thiessen polygons on two rain gauges, R1 at S1 and R2 at A1: F1 on H1 (S1 to S2)
        /// keeps R1, F2 on H2 (S2 to A1) gets R2; the net view is given both gauges' polygons.
        /// </summary>
        [Fact]
        public void Ueberregnungsassistent_ordnet_Flaechen_dem_naechsten_Regenschreiber_zu()
        {
            ExtranSystem modell = P086.ModellJobsTests.Modell();
            RegenschreiberDO r1 = modell.GetByName<RegenschreiberDO>("R1");
            r1.XKoordinate = 3500000;
            r1.YKoordinate = 5600000;
            RegenschreiberDO r2 = modell.CreateEntity<RegenschreiberDO>();
            r2.Name = "R2";
            r2.XKoordinate = 3500100;
            r2.YKoordinate = 5600000;
            FlaecheDO f2 = modell.CreateEntity<FlaecheDO>();
            f2.Name = "F2";
            f2.Haltung = "H2";
            f2.Groesse = 0.4;
            f2.Regenschreiber = "R1";
            ExtranSystem system = Oeffnen(modell);
            hauptfenster.Extent = new Extent(3499900, 5599900, 3500200, 5600100);

            Bedienen<FrmUeberregnungAssistent>(m => m.mnuUeberregnung_Click(null, EventArgs.Empty), frm =>
            {
                Feld<RadioButton>(frm, "rbThiessenPoly").Checked = true;
                Klick(frm, "btnExecute");
            });

            Assert.Equal(new[] { Evdania.HE_Editor.Core.Properties.Resources.ZurdnungErfolgrAbgeschlossen }, meldungen);
            Assert.Equal("R1", system.GetByName<FlaecheDO>("F1").Regenschreiber);
            Assert.Equal("R2", system.GetByName<FlaecheDO>("F2").Regenschreiber);
            Assert.Equal(new[] { "R1", "R2" }, hauptfenster.Polygone.Select(p => p.Key).OrderBy(n => n));
        }

        /// <summary>
        /// The catchment wizard (sub-graphs from the outlets, by planned flow direction), as its menu job opens it: it runs
        /// with its progress panel and makes the outlet's catchment group (the net upstream of A1, with its area) and the
        /// collecting group "EZG Auslass" holding it (the progress panel lacked its resources: the run stopped there and
        /// the window stayed stuck).
        /// </summary>
        [Fact]
        public void Einzugsgebietsassistent_bildet_die_Gruppe_des_Auslasses()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmSubGraphAssistent>(m => m.mnuAssistentSubGraph(null, EventArgs.Empty), frm =>
            {
                Feld<TextBox>(frm, "tbNamePrefix").Text = "EZG";
                Klick(frm, "btnOK");
                DateTime ende = DateTime.Now.AddSeconds(60);
                while (!system.GetList<MetagruppeDO>().Any() && DateTime.Now < ende)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            });

            Assert.Empty(meldungen);
            GruppeDO gruppe = Assert.Single(system.GetList<GruppeDO>(), g => g.Name == "EZG A1");
            Assert.Equal(new[] { "A1", "F1", "H1", "H2", "S1", "S2" }, gruppe.GetModellObjektListe().Select(o => o.Name).OrderBy(n => n));
            Assert.Equal(new[] { gruppe }, system.GetByName<MetagruppeDO>("EZG Auslass").Gruppen);
        }

        /// <summary>
        /// The sub-net wizard as its menu job opens it: its window takes its layout and texts from its resources, so each
        /// of its buttons has a text and a place of its own (with no resources all of them sat at 0,0 without text).
        /// </summary>
        [Fact]
        public void Subnetzassistent_hat_beschriftete_Schaltflaechen_an_eigenen_Stellen()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmSubnetzAssistent>(m => m.mnuAssistentSubnetz_Click(null, EventArgs.Empty), frm =>
            {
                var knoepfe = new[] { "cmdAnalysieren", "cmdDelete", "btnSchliessen", "btnHilfe", "btnGeheZu", "cmdUndoEinfaerben", "cmdSelect", "cmdEinfaerben" }
                    .Select(n => Feld<Button>(frm, n)).ToList();
                Assert.All(knoepfe, b => Assert.False(string.IsNullOrWhiteSpace(b.Text), b.Name));
                Assert.Equal(knoepfe.Count, knoepfe.Select(b => frm.PointToClient(b.PointToScreen(System.Drawing.Point.Empty))).Distinct().Count());
            });
        }
    }
}
