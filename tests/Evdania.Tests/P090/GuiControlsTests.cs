using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using Evdania.Gui.Controls;
using Evdania.Util.Core.Enums;
using Xunit;

namespace Evdania.Tests.P090
{
    /// <summary>
    /// The forms and the mail program these tests open would take the focus from other parts' forms,
    /// and the licence manager is a process-wide singleton: they run alone.
    /// </summary>
    [CollectionDefinition("P090", DisableParallelization = true)]
    public class P090Collection
    {
    }

    [Collection("P090")]
    public class GuiControlsTests
    {
        /// <summary>The licence manager of an unlicensed HYSTEM-EXTRAN, as the program starts it.</summary>
        private static void UnlicensedProgram()
        {
            Evdania.ProgramManagement.LizenzManager.ITWHPROGRAMM = Evdania.ProgramManagement.EvdaniaProgram.HystemExtran;
            Evdania.ProgramManagement.LizenzManager.SetInstanceNull();
            Evdania.ProgramManagement.LizenzManager.Instance.ValidateLicence(false);
        }

        private static string BinFolder => Path.GetDirectoryName(typeof(SupportMail).Assembly.Location);

        private static string[] WaitForLines(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(100);
            Thread.Sleep(200);
            return File.ReadAllLines(file);
        }

        [Fact]
        public void HelpOpensTheTopicInHelpStartWithTitleFileNavigatorAndTopic()
        {
            // A HelpStart.exe beside the library that writes down its arguments.
            string helpStart = Path.Combine(BinFolder, "HelpStart.exe");
            string argsFile = Path.Combine(Path.GetTempPath(), "x090_helpstart_" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(helpStart, "#!/bin/sh\nprintf '%s\\n' \"$@\" > " + argsFile + "\n");
            Process.Start("chmod", "+x \"" + helpStart + "\"").WaitForExit();
            try
            {
                EvdaniaHelp.CallExecutable = true;
                EvdaniaHelp.HelpStarterTitle = "Hilfe zum Programm";
                EvdaniaHelp.HelpFile = "/tmp/x090 hilfe/handbuch.chm";
                EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId.SuchenInNetzansicht);

                Assert.Equal(new[] { "Hilfe zum Programm", "/tmp/x090 hilfe/handbuch.chm", "TopicId", "SuchenInNetzansicht" },
                    WaitForLines(argsFile));
            }
            finally
            {
                EvdaniaHelp.CallExecutable = false;
                File.Delete(helpStart);
                File.Delete(argsFile);
            }
        }

        [Fact]
        public void SupportMailStartsTheMailProgramWithItsArgumentsAndTheLogsFound()
        {
            // The logs are looked for in LocalApplicationData\<company>.
            HelperClassGeneral.CompanyName = "x090_" + Guid.NewGuid().ToString("N");
            string logs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), HelperClassGeneral.CompanyName);
            Directory.CreateDirectory(logs);
            File.WriteAllText(Path.Combine(logs, "HE-Viewer.log"), "Zeile");
            Evdania.Basestructures.HelperClassBase.CurrentLanguage = "de";
            string address = HelperClassGeneral.CompanyName + "@example.org";
            UnlicensedProgram();
            try
            {
                new SupportMail().Start(address, E_Produkt.Gips, "GIPS", "8.1");

                // The mail program (046) opens its form: its command line is read, then it is ended.
                Process mail = null;
                string[] args = null;
                for (int i = 0; i < 100 && mail == null; i++, Thread.Sleep(100))
                    foreach (Process p in Process.GetProcesses())
                    {
                        string cmdline;
                        try { cmdline = File.ReadAllText("/proc/" + p.Id + "/cmdline"); }
                        catch (Exception) { continue; }
                        string[] parts = cmdline.TrimEnd('\0').Split('\0');
                        int exe = Array.FindIndex(parts, a => a.EndsWith("Evdania.Email.exe"));
                        if (exe >= 0 && parts.Contains(address))
                        {
                            mail = p;
                            args = parts.Skip(exe + 1).ToArray();
                            break;
                        }
                    }
                Assert.NotNull(mail);
                mail.Kill();

                Assert.Equal(new[] { address, "GIPS", "8.1", ((int)E_Produkt.Gips).ToString(), "", "", "de" }, args.Take(7).ToArray());
                Assert.Single(args.Skip(7));
                Assert.EndsWith("HE-Viewer.log", args[7]);
            }
            finally
            {
                Directory.Delete(logs, true);
            }
        }

        [Fact]
        public void ProxySettingsPageSavesTheEnteredProxy()
        {
            // The product's settings for all users, read while the user has none of their own; the page saves the user's.
            string dir = Path.Combine(Path.GetTempPath(), "x090_" + Guid.NewGuid().ToString("N"));
            string local = Path.Combine(dir, "lokal"), common = Path.Combine(dir, "alle");
            Directory.CreateDirectory(common);
            using (var writer = new StreamWriter(Path.Combine(common, "HE-Editor.Einstellungen.xml")))
                new XmlSerializer(typeof(ProduktabhaengigeEinstellung)).Serialize(writer, new ProduktabhaengigeEinstellung { WebProxyPort = "8080" });
            var einstellung = ProduktabhaengigeEinstellung.CreateFromConfig(local, common, "HE-Editor", null, new ProduktabhaengigeEinstellung());
            Assert.Equal("8080", einstellung.WebProxyPort);
            using (var form = new Form())
            {
                var page = new UcEinstellungenProxy(einstellung, new ProduktabhaengigeEinstellung());
                form.Controls.Add(page);
                form.Show();
                ((CheckBox)page.Controls.Find("chkEnableProxy", true)[0]).Checked = true;
                ((CheckBox)page.Controls.Find("chkEnableCredentials", true)[0]).Checked = true;
                page.Controls.Find("tbIPAdress", true)[0].Text = "proxy.example.org";
                page.Controls.Find("tbPort", true)[0].Text = "3128";
                page.Controls.Find("tbUsername", true)[0].Text = "erika";
                Assert.True(page.Controls.Find("tbUsername", true)[0].Enabled);

                Assert.True(page.Save());
            }

            var saved = ProduktabhaengigeEinstellung.CreateFromConfig(local, common, "HE-Editor", null, new ProduktabhaengigeEinstellung());
            Assert.True(saved.UseWebProxy);
            Assert.True(saved.WebProxyAuthent);
            Assert.Equal("proxy.example.org", saved.WebProxyAddress);
            Assert.Equal("3128", saved.WebProxyPort);
            Assert.Equal("erika", saved.WebProxyUser);
            Directory.Delete(dir, true);
        }

        /// <summary>Answers the next dialog that opens by clicking its button of the given name.</summary>
        private static void AnswerDialogWith(string button)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    Control[] found = form.Controls.Find(button, true);
                    if (found.Length > 0)
                    {
                        timer.Stop();
                        ((Button)found[0]).PerformClick();
                        return;
                    }
                }
            };
            timer.Start();
        }

        [Fact]
        public void WfsConsentIsAskedUntilGivenAndThenRemembered()
        {
            string service = "x090_" + Guid.NewGuid().ToString("N");

            AnswerDialogWith("cmdAblehnen");
            Assert.False(DSGVOUserConsent.WFSHasDSGVOUserConsent(service, "https://wfs.example.org/datenschutz"));
            Assert.DoesNotContain(service, OnlinedienstEinstellungen.Instance.WFSWithDSGVOUserConsent.Cast<string>());

            AnswerDialogWith("cmdZustimmen");
            Assert.True(DSGVOUserConsent.WFSHasDSGVOUserConsent(service, "https://wfs.example.org/datenschutz"));
            // Given once, the consent is not asked again.
            Assert.True(DSGVOUserConsent.WFSHasDSGVOUserConsent(service, null));
        }

        [Fact]
        public void ColorPickerShowsTheChosenColorByNameAndReportsTheChange()
        {
            using (var form = new Form())
            {
                var picker = new CtrlColorPicker();
                form.Controls.Add(picker);
                form.Show();
                int changes = 0;
                picker.ColorChanged += (s, e) => changes++;

                picker.Color = System.Drawing.Color.FromArgb(255, 0, 0);
                Assert.Equal(1, changes);
                Assert.Equal("Red", picker.Controls.Find("lblColorName", true)[0].Text);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), picker.Color.ToArgb());

                // A colour with no name is taken as no colour.
                picker.Color = System.Drawing.Color.FromArgb(1, 2, 3);
                Assert.True(picker.Color.IsEmpty);
                Assert.Equal("", picker.Controls.Find("lblColorName", true)[0].Text);
            }
        }

        [Fact]
        public void MeasuredDataPreviewShowsTheCsvInTheFormatsColumnsAndHighlightsOne()
        {
            string csv = Path.Combine(Path.GetTempPath(), "x090_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllLines(csv, new[] { "Datum;Pegel;Abfluss", "01.05.2024 10:00;1,20;0,35", "01.05.2024 10:05;1,25;0,40" });
            var format = new TypMessdatenFormatbeschreibung(EMessdatenQuellTyp.CSV);
            var item = (TypMessdatenCSV)format.Item;
            item.Feldtrennzeichen = "Semikolon";
            item.IgnoreFirstRow = true;
            item.Tabelle.MessdatenSpalte = new System.Collections.Generic.List<TypMessdatenCSVTabelleMessdatenSpalte>
            {
                new TypMessdatenCSVTabelleMessdatenSpalte { IndexQuellSpalte = 0, Ueberlesen = false, SpaltennameZiel = "Zeit", SpalteDisplayName = "Zeitpunkt" },
                new TypMessdatenCSVTabelleMessdatenSpalte { IndexQuellSpalte = 1, Ueberlesen = true },
            };
            try
            {
                using (var form = new Form())
                {
                    var preview = new UcMessdatenImportPreview();
                    form.Controls.Add(preview);
                    form.Show();
                    preview.SetQuelldateiname(csv);
                    preview.Init(format, true);
                    preview.SetColumnHighlighted(0);

                    var grid = (C1.Win.TrueDBGrid.C1TrueDBGrid)preview.Controls.Find("gridVorschauSpalten", true)[0];
                    var columns = grid.Splits[0].DisplayColumns.ToList();
                    // The format's two columns, the third one of the file after them.
                    Assert.Equal(new[] { "Zeitpunkt", "-- Ignorieren --", "Spalte 3" }, columns.Select(c => c.DataColumn.Caption));
                    Assert.Equal(3, grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
                    Assert.Equal(System.Drawing.SystemColors.GradientActiveCaption, columns[0].Style.BackColor);
                    Assert.Equal(System.Drawing.Color.LightGray, columns[1].Style.BackColor);
                    Assert.Equal(3, preview.GetAnzahlSpaltenQuelldatei());
                    Assert.Equal("0,40", preview.GetDataTableVorschau().Rows[2]["Spalte 3intern"]);
                }
            }
            finally
            {
                File.Delete(csv);
            }
        }

        [Fact]
        public void TableFilterTurnsTheWrittenOutKeywordsIntoAWhereClause()
        {
            var parser = new DataTableWhereClauseParser();
            Assert.Equal("Tiefe>=1 and Tiefe<=5", parser.Parse(0, typeof(int), "Tiefe", "=Bereich(1;5)"));
            Assert.EndsWith("Name is null", parser.Parse(1, typeof(string), "Name", "=Leer"));
        }

        [Fact]
        public void TableFilterWithAListOfNumbersKeepsTheRowsOfTheListedValues()
        {
            var table = new System.Data.DataTable();
            table.Columns.Add("Tiefe", typeof(int));
            foreach (int tiefe in new[] { 1, 2, 3 })
                table.Rows.Add(tiefe);
            table.DefaultView.RowFilter = new DataTableWhereClauseParser().Parse(0, typeof(int), "Tiefe", "=Liste(1;3)");
            Assert.Equal(2, table.DefaultView.Count);
        }

        [Fact]
        public void ALastUsedVersionNewerInItsMinorPartCountsAsNotOlder()
        {
            Assert.False(HelperClassGeneral.GetIsLastUsedProgramVersionOlder("8.1.0.0", "8.0.5.0"));
        }

        [Fact]
        public void AMousePointFarBeyondTheEndOfAPipeIsFarFromIt()
        {
            var abstand = HelperClassGeneral.CalcAbstandKoordinate2Haltung(new System.Drawing.PointF(0, 0), new System.Drawing.PointF(4, 0), new System.Drawing.PointF(10, 0));
            Assert.Equal(6.0, abstand.Value, 6);
        }

        [Fact]
        public void CatalogueGivesTheDisplayNameOfAnEnumValue()
        {
            Katalogdefinition katalog = Katalogdefinition.Deserialize(
                "<Katalogdefinition xmlns=\"http://tempuri.org/HE-GUI-Katalog.xsd\">"
                + "<Enum Name=\"EKategorieBauwerk\"><Wertepaar Wert=\"1\" DisplayName=\"Zulauf\" />"
                + "<Wertepaar Wert=\"2\" DisplayName=\"Drosselabfluss zur Kläranlage\" /></Enum></Katalogdefinition>");

            Assert.Equal("Drosselabfluss zur Kläranlage", katalog.GetEnumString(typeof(Evdania.Extran.Simulation.EKategorieBauwerk), 2));
            Assert.Equal("", katalog.GetEnumString("EKategorieBauwerk", 7));
        }

        [Fact]
        public void ReportSettingsKeepTheirDiagramsAndSortThemByElementName()
        {
            var einstellungen = new ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen();
            einstellungen.GanglinienBericht.Add(new TypDiagramm { Name = "S10", Ganglinientyp = "Wasserstand" });
            einstellungen.GanglinienBericht.Add(new TypDiagramm { Name = "S9", Ganglinientyp = "Wasserstand" });

            var gelesen = ProjekteinstellungProduktbezogeneEinstellungenBerichtseinstellungen.Deserialize(einstellungen.Serialize());
            gelesen.GanglinienBericht.Sort(TypDiagramm.CompareByElementname);

            // Names sort by length first, so S9 comes before S10.
            Assert.Equal(new[] { "S9", "S10" }, gelesen.GanglinienBericht.Select(d => d.Name));
            Assert.Equal("S9         (Wasserstand)", gelesen.GanglinienBericht[0].ToString());
        }

        /// <summary>The network view, as the program hands it to the search: finds what it holds by name.</summary>
        private class Netzansicht : IEvdaniaSucheInNetzansicht
        {
            public string Gezoomt;
            public Task DoSearchAndSelectInNetzansicht(string suchString)
            {
                ListeGefundenerNetzobjekte2 = new System.Collections.Generic.List<GefundenesNetzobjekt>
                {
                    new GefundenesNetzobjekt { name = suchString + "2", elementtyp = "Haltung", Id = 12, className = "HALTUNG" },
                    new GefundenesNetzobjekt { name = suchString + "1", elementtyp = "Schacht", Id = 7, className = "SCHACHT" },
                };
                return Task.CompletedTask;
            }
            public Task SelectObject(string objName, string objTyp, int iId) => Task.CompletedTask;
            public bool DoSelectDuringGoToElement => false;
            public Task DoZoomToObj(string objName, string objTyp, int objId) { Gezoomt = objName + "/" + objTyp + "/" + objId; return Task.CompletedTask; }
            public System.Collections.Generic.List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2 { get; private set; }
            public float GeheZuDocScale { get; set; } = 500;
            public bool HasDocScale => true;
            public Form CurrentForm { set { } }
        }

        [Fact]
        public void SearchInNetworkViewListsTheFoundObjectsAndGoesToTheChosenOne()
        {
            var netzansicht = new Netzansicht();
            using (var form = new FrmInNetzansichtSuchen(netzansicht))
            {
                form.Show();
                form.Controls.Find("txtText", true)[0].Text = " S ";
                ((Button)form.Controls.Find("btnSearch", true)[0]).PerformClick();

                var list = (ListView)form.Controls.Find("listViewResult", true)[0];
                Assert.Equal(new[] { "S1 Schacht 7", "S2 Haltung 12" },
                    list.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))));
                list.Items[1].Selected = true;
                ((Button)form.Controls.Find("btnGeheZu", true)[0]).PerformClick();
                Assert.Equal("S2/HALTUNG/12", netzansicht.Gezoomt);
            }
        }

        [Fact]
        public void UnlicensedProgramRunsInDemoModeAndMaySwitchToEnglishWithTheEnglishHelp()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            UnlicensedProgram();
            try
            {
                // No licence is accepted here, so the language is not licensed; demo mode lets it switch.
                Assert.True(Evdania.ProgramManagement.LizenzManager.Instance.IsDemo);
                Assert.True(HelperClassGeneral.SetCurrentLanguage(Evdania.Basestructures.ESprache.Englisch, "/opt/x090/hilfe.chm"));
                Assert.Equal("en", Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal("en", Evdania.Basestructures.HelperClassBase.CurrentLanguage);
                Assert.Equal("hilfe.en.chm", EvdaniaHelp.HelpFile);
                Assert.Equal(Evdania.Basestructures.ESprache.Englisch, HelperClassGeneral.GetCurrenLanguage());

                Assert.True(HelperClassGeneral.SetCurrentLanguage(Evdania.Basestructures.ESprache.Deutsch, "/opt/x090/hilfe.chm"));
                Assert.Equal("/opt/x090/hilfe.chm", EvdaniaHelp.HelpFile);
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                Evdania.Basestructures.HelperClassBase.CurrentLanguage = "de";
            }
        }

        [Fact]
        public void GridColorEditorOpensItsDropDownAndTakesATransparentColorAsWhite()
        {
            using (var form = new Form())
            {
                var picker = new ColorPicker { Size = new System.Drawing.Size(120, 20) };
                form.Controls.Add(picker);
                form.Show();
                picker.ColorPickerInitialize(System.Drawing.Color.Transparent);
                Assert.Equal(System.Drawing.Color.White, picker.BackColor);
                int changes = 0;
                picker.MyColorChanged += (s, e) => changes++;

                // The colour editor's drop-down opens on the click; it is closed without a choice.
                var timer = new System.Windows.Forms.Timer { Interval = 200 };
                timer.Tick += (s, e) => { timer.Stop(); picker.CloseDropDown(); };
                timer.Start();
                picker.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(picker, new object[] { EventArgs.Empty });

                Assert.Equal(1, changes);
                Assert.Equal(System.Drawing.Color.White, picker.getColor());
            }
        }

        /// <summary>The main window, as the program hands it to its user controls.</summary>
        private class Hauptfenster : IDockPageContainer
        {
            public readonly System.Collections.Generic.List<string> Fenster = new System.Collections.Generic.List<string>();
            public C1.Win.Command.C1CommandDock DockBottom => null;
            public C1.Win.Command.C1DockingTab DockTabVorlage => null;
            public int SettingsDiagramDockHeight => 200;
            public bool SettingsMultipleDockingDialogs => true;
            public bool SettingsShowMenueAktion => true;
            public object WindowIcon => System.Drawing.SystemIcons.Application;
            public System.Drawing.Icon Icon => System.Drawing.SystemIcons.Application;
            public string ActiveDatabase => "/tmp/x090/modell.idbm";
            public void AddWindow(HEManagerInterface.IUcManager ucManager) => Fenster.Add("+" + ((Control)ucManager).Text);
            public void RemoveWindow(HEManagerInterface.IUcManager ucManager) => Fenster.Add("-" + ((Control)ucManager).Text);
            public object GetForm() => null;
        }

        [Fact]
        public void UserControlInItsOwnWindowTakesTheActiveDatabaseAndRegistersWithTheMainWindow()
        {
            var standard = UcBasis.ucUseStandard;
            var main = new Hauptfenster();
            try
            {
                UcBasis.ucUseStandard = HEManagerInterface.eUcUse.FORM;
                var uc = new UcBasis(main) { Text = "Ganglinie S1" };
                uc.SetCaption();
                uc.PlaceUserControl();

                Form window = uc.FindForm();
                Assert.True(window.Visible);
                Assert.Equal("Ganglinie S1", window.Text);
                Assert.Equal("/tmp/x090/modell.idbm", uc.Database);

                uc.Close();
                Assert.False(window.Visible);
                Assert.Equal(new[] { "+Ganglinie S1", "-Ganglinie S1" }, main.Fenster);
            }
            finally
            {
                UcBasis.ucUseStandard = standard;
            }
        }

        [Fact]
        public void GroupFilterListsTheGroupsMatchingTheTextAndAppliesTheChosenOne()
        {
            using (var form = new Form())
            using (var dropDown = new ToolStripDropDown())
            {
                var filter = new UCGruppenfilter(dropDown);
                form.Controls.Add(filter);
                form.Show();
                filter.SetGruppen(new[] { "Regenbecken Nord", "Sammler Süd", "Regenüberlauf 3" });
                string angewendet = null;
                filter.GruppenfilterAngewendet += (s, e) => angewendet = e.AusgewaehlteGruppe + (e.InversFiltern ? " invers" : "");

                var list = (ListBox)filter.Controls.Find("lbFoundGroups", true)[0];
                var text = filter.Controls.Find("tbFilter", true)[0];
                text.Text = "REGEN";
                // The list follows the text after a short pause.
                for (int i = 0; i < 40 && list.Items.Count != 2; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(25);
                }
                Assert.Equal(new[] { "Regenbecken Nord", "Regenüberlauf 3" }, list.Items.Cast<string>());

                list.SelectedIndex = 1;
                filter.InversFiltern = true;
                ((Button)filter.Controls.Find("btnApplyGruppenfilter", true)[0]).PerformClick();
                Assert.Equal("Regenüberlauf 3 invers", angewendet);

                // The text box's clear button lists all groups again.
                text.Controls.OfType<ClearButton>().Single().PerformClick();
                Assert.Equal(3, list.Items.Count);
            }
        }
    }
}
