using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.HECDataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gis.Base;
using DotSpatial.Projections;
using Xunit;

namespace Evdania.Tests.P086
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class ModellJobsTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p086-" + Guid.NewGuid().ToString("N"));

        public ModellJobsTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>Zwei Schächte und ein Auslass, zwei Haltungen, eine Fläche an H1, ein Regenschreiber mit Regenreihe.</summary>
        internal static ExtranSystem Modell()
        {
            var system = new ExtranSystem();
            foreach (var (name, x, sohle) in new[] { ("S1", 3500000.0, 100.0), ("S2", 3500050.0, 99.5), ("A1", 3500100.0, 99.0) })
            {
                KnotenDO knoten = name == "A1" ? system.CreateEntity<AuslassDO>() : (KnotenDO)system.CreateEntity<SchachtDO>();
                knoten.Name = name;
                knoten.XKoordinate = x;
                knoten.YKoordinate = 5600000;
                knoten.Sohlhoehe = sohle;
                knoten.Gelaendehoehe = sohle + 3;
                if (knoten is SchachtDO schacht)
                {
                    schacht.Deckelhoehe = sohle + 3;
                }
            }
            foreach (var (name, oben, unten) in new[] { ("H1", "S1", "S2"), ("H2", "S2", "A1") })
            {
                RohrDO rohr = system.CreateEntity<RohrDO>();
                rohr.Name = name;
                rohr.SchachtOben = oben;
                rohr.SchachtUnten = unten;
                rohr.SohlhoeheOben = rohr.SchachtObenRef.Sohlhoehe;
                rohr.SohlhoeheUnten = rohr.SchachtUntenRef.Sohlhoehe;
                rohr.Laenge = 50;
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
            }
            system.CreateEntity<RegenschreiberDO>().Name = "R1";
            RegenreiheDO regen = system.CreateEntity<RegenreiheDO>();
            regen.Name = "Modellregen";
            regen.Station = "RS01";
            regen.Regenschreiber = "R1";
            regen.Intervallbreite = 5;
            regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            regen.PrepareAddDatensatz();
            for (int i = 0; i < 4; i++)
            {
                regen.AddDatensatz(new DateTime(2024, 6, 1, 12, 5 * i, 0), 1.5 + i);
            }
            regen.AktualisiereGrenzen();
            system.CreateEntity<AbflussParameterDO>().Name = "AP1";
            FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = "F1";
            flaeche.Haltung = "H1";
            flaeche.Groesse = 0.8;
            flaeche.Regenschreiber = "R1";
            flaeche.Parametersatz = "AP1";
            flaeche.Neigungsklasse = ENeigungsklasse.eins;
            return system;
        }

        [Fact]
        public void Modell_wird_in_neue_Modelldatenbank_gespeichert_und_in_neues_System_gelesen()
        {
            string datei = Path.Combine(dir, "modell.idbm");
            ExtranSystem system = Modell();
            system.GetByName<RohrDO>("H2").Materialart = EMaterialart.PVCU;
            ExtranParametersatzDO par = system.CreateEntity<ExtranParametersatzDO>();
            par.Name = "P1";
            par.ErgebnisAusgabedatei = Path.Combine(dir, "ergebnis.idbr");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase()); // false: ohne Fehler gespeichert

            var geladen = new ExtranSystem();
            geladen.LoadModelDatabase(datei, false, false);
            Assert.Equal(new[] { "A1", "S1", "S2" }, geladen.GetList<KnotenDO>().Select(s => s.Name).OrderBy(n => n));
            Assert.Equal(99.5, geladen.GetByName<SchachtDO>("S2").Sohlhoehe);
            RohrDO h2 = geladen.GetByName<RohrDO>("H2");
            Assert.Same(geladen.GetByName<SchachtDO>("S2"), h2.SchachtObenRef);
            Assert.IsType<AuslassDO>(h2.SchachtUntenRef);
            Assert.Equal(0.3, h2.Geometrie1);
            // saved by this version: loading migrates nothing
            Assert.Equal(EMaterialart.PVCU, h2.Materialart);
            Assert.Equal(Path.Combine(dir, "ergebnis.idbr"), geladen.GetByName<ExtranParametersatzDO>("P1").ErgebnisAusgabedatei);
            Assert.Equal(2, geladen.GetList<RohrDO>().Count);
            FlaecheDO f1 = geladen.GetByName<FlaecheDO>("F1");
            Assert.Equal(0.8, f1.Groesse);
            Assert.Same(geladen.GetByName<RohrDO>("H1"), f1.HaltungRef);
            RegenreiheDO regen = geladen.GetByName<RegenreiheDO>("Modellregen");
            Assert.Equal(new double?[] { 1.5, 2.5, 3.5, 4.5 }, regen.Niederschlag.Select(n => n.Value));
            Assert.Equal(new DateTime(2024, 6, 1, 12, 15, 0), regen.Niederschlag.Last().Key);
        }

        [Fact]
        public void Flaeche_an_andere_Haltung_gehaengt_zaehlt_zu_deren_Gesamtflaeche()
        {
            ExtranSystem system = Modell();
            system.GetByName<FlaecheDO>("F1").Haltung = "H2";
            Assert.Equal(0.8, system.GetByName<RohrDO>("H2").Gesamtflaeche, 6);
        }

        /// <summary>A tide outlet whose table name was never set has no tide number: its HE 6 code is 0.</summary>
        [Fact]
        public void Tideauslass_ohne_Tabellenname_hat_He6Typ_0()
        {
            var auslass = new AuslassDO { Typ = EAuslasstyp.Tide };
            Assert.Equal(0, auslass.GetHe6Typ(new Dictionary<string, int> { { "TT_1", 2 } }));
        }

        [Fact]
        public void ValidateAll_und_ValidateNet_Modell_ohne_Meldung_Haltung_ohne_oberen_Schacht_gemeldet()
        {
            ExtranSystem system = Modell();
            system.ValidateAll();
            system.ValidateNet();
            Assert.Empty(system.Validator.GetList());

            system.GetByName<RohrDO>("H1").SchachtOben = "S9";
            system.ValidateAll();
            ValidateResult meldung = Assert.Single(system.Validator.GetList(), m => m.PropertyName == "SchachtOben");
            Assert.Equal("H1", meldung.Objektname);
            Assert.Equal(ValidationType.Error, meldung.Typ);
            Assert.Equal("Das referenzierte Objekt S9 fehlt.", meldung.Message);
        }

        [Fact]
        public void Reproject_von_Gauss_Krueger_Streifen_3_nach_2_verschiebt_Knoten_und_Haltungen()
        {
            ExtranSystem system = Modell();
            system.Koordinatenbezugssystem = ProjectionInfo.FromEpsgCode(31467);
            var gk2 = ProjectionInfo.FromEpsgCode(31466);
            double[] erwartet = { 3500050, 5600000 };
            ReprojectGeometryHelper.ReprojectPoints(erwartet, system.Koordinatenbezugssystem, gk2, null);

            system.Reproject(gk2, null, false, out bool fehler);

            Assert.False(fehler);
            SchachtDO s2 = system.GetByName<SchachtDO>("S2");
            Assert.Equal(2712687.66, erwartet[0], 2); // 3 Grad westlich des Mittelmeridians von Streifen 3
            Assert.Equal(erwartet[0], s2.XKoordinate.Value, 3);
            Assert.Equal(erwartet[1], s2.YKoordinate.Value, 3);
            var ende = system.GetByName<RohrDO>("H1").Geometry.EndPoint;
            Assert.Equal(s2.XKoordinate.Value, ende.X, 3);
            Assert.Equal(s2.YKoordinate.Value, ende.Y, 3);
        }

        [Fact]
        public void ExtranExeCommand_schreibt_Skript_mit_extran_Aufruf_je_Parametersatz()
        {
            string modell = Path.Combine(dir, "kopie.idbm");
            var satz = new ExtranParametersatzDO();
            // Vorlage wie AuswahlAktionTabelleBatch (056) sie baut; gestartet wird das Skript mit powershell.exe, das hier fehlt.
            Assert.Throws<Win32Exception>(() => satz.ExtranExeCommand("& {0} -idbm:{1} -extpar:{2}", new List<string> { "Lauf 1", "O'Brien" }, modell));

            string[] zeilen = File.ReadAllLines(Path.Combine(dir, "Batch_kopie_0001.ps1"));
            string extran = Path.Combine(ConfigurationLoadInfo.StartupPath, "extran.exe");
            Assert.Equal("Param( [int] $check )", zeilen[0]);
            Assert.Equal(new[] { $"& '{extran}' -idbm:'{modell}' -extpar:'Lauf 1'", $"& '{extran}' -idbm:'{modell}' -extpar:'O''Brien'" },
                zeilen.Where(z => z.StartsWith("& ")));
            Assert.Contains($"Remove-Item -LiteralPath '{modell}' -Force", zeilen);
            Assert.Equal("if ($check -ne 0) { exit 3 } else { exit 0 }", zeilen.Last());
        }

        [Fact]
        public void SimulationStarten_ruft_HE_Simulation_mit_Modelldatenbank_und_Parametersatz()
        {
            // Ein Skript an der Stelle von HE-Simulation.exe schreibt die Argumente auf, die es bekommt.
            string argumente = Path.Combine(dir, "argumente.txt");
            string programm = Path.Combine(dir, "HE-Simulation.exe");
            File.WriteAllText(programm, "#!/bin/sh\nprintf '%s\\n' \"$@\" > '" + argumente + "'\n");
            Process.Start("chmod", "+x \"" + programm + "\"").WaitForExit();
            var system = new ExtranSystem { ModelDatabaseName = Path.Combine(dir, "modell.idbm") };
            ExtranParametersatzDO satz = system.CreateEntity<ExtranParametersatzDO>();
            satz.Name = "Lauf \"A\"";
            string startupPath = ConfigurationLoadInfo.StartupPath;
            try
            {
                ConfigurationLoadInfo.StartupPath = dir;
                satz.SimulationStarten(RechenlaufParametersatzDO.EStartTyp.Extran);
            }
            finally
            {
                ConfigurationLoadInfo.StartupPath = startupPath;
            }

            for (int i = 0; i < 100 && !File.Exists(argumente); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            System.Threading.Thread.Sleep(100);
            Assert.Equal(new[] { "-modeldb", system.ModelDatabaseName, "-ext", "Lauf \"A\"" }, File.ReadAllLines(argumente));
        }

        [Fact]
        public void ErgebnisdatenbankOeffnen_startet_HE_Viewer_mit_der_Ergebnisdatenbank_neben_dem_Modell_nur_wenn_sie_besteht()
        {
            // Ein Skript an der Stelle von HE-Viewer.exe hängt die Argumente jedes Starts an; von einem anderen Prozess
            // hingelegt, damit kein Schreib-Handle dieses Prozesses an ein Kind vererbt wird ("text file busy").
            string argumente = Path.Combine(dir, "viewer.txt");
            string skript = Path.Combine(dir, "viewer.sh");
            File.WriteAllText(skript, "#!/bin/sh\nprintf '%s\\n' \"$@\" >> '" + argumente + "'\n");
            Assert.True(Process.Start("install", "-m 755 \"" + skript + "\" \"" + Path.Combine(dir, "HE-Viewer.exe") + "\"").WaitForExit(10000));
            var system = new ExtranSystem { ModelDatabaseName = Path.Combine(dir, "modell.idbm") };
            ExtranParametersatzDO satz = system.CreateEntity<ExtranParametersatzDO>();
            satz.Name = "P1";
            satz.SetDefaultNameErgebnisAusgabedatei();
            string startupPath = ConfigurationLoadInfo.StartupPath;
            try
            {
                ConfigurationLoadInfo.StartupPath = dir;
                Assert.False(satz.ErgebnisdatenbankOeffnen());
                File.WriteAllText(Path.Combine(dir, "P1_EXT.idbr"), "");
                Assert.True(satz.ErgebnisdatenbankOeffnen());
            }
            finally
            {
                ConfigurationLoadInfo.StartupPath = startupPath;
            }

            for (int i = 0; i < 100 && !File.Exists(argumente); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            System.Threading.Thread.Sleep(200);
            Assert.Equal(new[] { Path.Combine(dir, "P1_EXT.idbr") }, File.ReadAllLines(argumente).Select(a => a.Replace('\\', '/')));
        }

        [Fact]
        public void ManagerHec_Transaktion_fuegt_zwei_Schaechte_hinzu_XML_und_zweiter_Manager_lesen_sie_zurueck()
        {
            string datei = Path.Combine(dir, "hec.idbm");
            var manager = new ManagerHec("", "TestApp") { GetValueString = s => s };
            manager.Write(datei, new List<EvdaniaObjektDOHec>(), out _);
            Assert.True(manager.StartTrans());
            Assert.True(manager.Add(new SchachtHec { Name = "S1", XKoordinate = 10, YKoordinate = 5, Sohlhoehe = 100, Gelaendehoehe = 103, Deckelhoehe = 103 }));
            Assert.True(manager.Add(new SchachtHec { Name = "S2", XKoordinate = 60, YKoordinate = 5, Sohlhoehe = 99.5, Gelaendehoehe = 102.5, Deckelhoehe = 102.5 }));
            Assert.True(manager.CommitTrans(out List<ValidationResult> meldungen));
            manager.Close();

            var zweiter = new ManagerHec("", "TestApp") { GetValueString = s => s };
            zweiter.Read(datei, out List<EvdaniaObjektDOHec> gelesen, out _);
            string xml = Path.Combine(dir, "hec.xml");
            Assert.True(SerializeXml.Serialize(gelesen, xml), SerializeXml.ErrorMessage);
            Assert.True(SerializeXml.Deserialize(out List<EvdaniaObjektDOHec> zurueck, xml), SerializeXml.ErrorMessage);
            Assert.Equal(2, meldungen.Count(m => m.Message == "Der Knoten ist aktiv, aber mit keinem aktiven Transportelement verbunden."));
            Assert.Equal(new[] { (99.5, 60.0), (100.0, 10.0) }, zurueck.Cast<SchachtHec>().Select(h => (h.Sohlhoehe, h.XKoordinate.Value)).OrderBy(t => t));
            // Ohne Schlüssel des Erzeugers bekommen die gelesenen Objekte neue Namen.
            Assert.DoesNotContain(zurueck, h => h.Name == "S1" || h.Name == "S2");
        }

        /// <summary>Undoing the deletion of a stored group brings its element assignments back with it.</summary>
        [Fact]
        public void Wiederhergestellte_Gruppe_bekommt_ihre_Zuordnungen_zurueck()
        {
            string datei = Path.Combine(dir, "gruppe.idbm");
            ExtranSystem system = Modell();
            GruppeDO gruppe = system.CreateEntity<GruppeDO>();
            gruppe.Name = "G1";
            gruppe.AddEntity(system.GetByName<RohrDO>("H1"));
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());

            var geladen = new ExtranSystem();
            geladen.LoadModelDatabase(datei, false, false);
            GruppeDO g1 = geladen.GetByName<GruppeDO>("G1");
            geladen.Delete(g1);
            Assert.Empty(geladen.GetList<GruppenzuordnungDO>());
            geladen.UnDelete(g1);
            Assert.Equal("H1", Assert.Single(geladen.GetList<GruppenzuordnungDO>()).Element);
        }

        /// <summary>A height transformation moves the sill of a bottom/side outlet by the shift at its upper manhole.</summary>
        [Fact]
        public void Hoehentransformation_verschiebt_Unterkante_des_Grundauslasses_wie_den_oberen_Schacht()
        {
            var auslass = new ExtranSystem().CreateEntity<GrundSeitenauslassDO>();
            auslass.HoeheUnterkante = 100.0;
            auslass.TransformHeigth(0.2, 0.1);
            Assert.Equal(100.2, auslass.HoeheUnterkante, 3);
        }

        /// <summary>Two dischargers on one pipe, 2 l/s at 100 mg/l and 6 l/s at 20 mg/l: the structure gets the flow-weighted mean 40 mg/l.</summary>
        [Fact]
        public void Trockenwetterkonzentration_des_Bauwerks_ist_das_abflussgewichtete_Mittel_der_Einzeleinleiter()
        {
            ExtranSystem system = Modell();
            RohrDO h1 = system.GetByName<RohrDO>("H1");
            system.CreateEntity<StoffgroesseDO>().Name = "CSB";
            foreach (var (name, zufluss, konzentration) in new[] { ("E1", 2.0, 100.0), ("E2", 6.0, 20.0) })
            {
                EinzeleinleiterDO einleiter = system.CreateEntity<EinzeleinleiterDO>();
                einleiter.Name = name;
                einleiter.Rohr = "H1";
                einleiter.ZuflussModell = zufluss;
                StoffEinzeleinleiterDO stoff = system.CreateEntity<StoffEinzeleinleiterDO>();
                stoff.EinzeleinleiterRef = einleiter;
                stoff.Stoff = "CSB";
                stoff.Konzentration = konzentration;
            }
            h1.BerechneKonstantenZufluss();
            GruppeDO gruppe = system.CreateEntity<GruppeDO>();
            gruppe.Name = "G1";
            gruppe.AddEntity(h1);
            BauwerkDO bauwerk = system.CreateEntity<BauwerkDO>();
            bauwerk.Name = "B1";
            bauwerk.EinzugsgebietRef = gruppe;

            bauwerk.BerechneStoffTrockenwetterkonzentrationen();

            Assert.Equal(8.0, h1.KonstanterZuflussLiter, 6);
            Assert.Equal(40.0, Assert.Single(system.GetList<BauwerkStoffTwKonzentrationDO>()).TrockenwetterKonzentration, 6);
        }

        /// <summary>An old parameter set's daily evaporation rate becomes a yearly height (mm/a), under its own name as under a suffixed one.</summary>
        [Fact]
        public void Konstante_Verdunstung_aus_Tagesrate_hat_die_Jahreshoehe()
        {
            var system = new ExtranSystem();
            Assert.Equal(730, VerdunstungDO.CreateKonstanteVerdunstung(system, "E1", 2).Verdunstungshoehe);
            Assert.Equal(730, VerdunstungDO.CreateKonstanteVerdunstung(system, "E1", 2).Verdunstungshoehe);
        }

        /// <summary>A preset result of the multipart/donut check counts once; the next check scans the (clean) areas again.</summary>
        [Fact]
        public void MultipartDonutValidator_verwendet_Vorgabe_nur_einmal()
        {
            var validator = new ExtranSystem().CreateEntity<GipsMultipartDonutValidatorDO>();
            validator.ResultSetting = false;
            Assert.False(validator.CheckMultipartDonutFlaechen());
            Assert.True(validator.CheckMultipartDonutFlaechen());
        }

        /// <summary>A rectangular open profile 2 m wide: at 1 m depth the hydraulic radius is about A/P = 2/4, not the area over one step's wall.</summary>
        [Fact]
        public void Offenes_Sonderprofil_SWMM2Extran_summiert_den_benetzten_Umfang()
        {
            var profil = new ExtranSystem().CreateEntity<OffenesSonderprofilDO>();
            profil.Normiert = false;
            profil.Profilhoehe = 2.5;
            profil.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>
            {
                new EvdaniaKeyValuePair<double, double>(0.0, 2.0), new EvdaniaKeyValuePair<double, double>(2.5, 2.0)
            };

            He6Profil he6 = profil.SWMM2Extran();

            Assert.Equal(1.9, he6.Querschnittsflaeche[10], 2);
            Assert.InRange(he6.HydraulischerRadius[10], 0.4, 1.0);
        }
    }
}
