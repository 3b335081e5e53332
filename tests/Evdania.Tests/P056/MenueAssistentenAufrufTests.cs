using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using Evdania.HE_Editor;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Menu jobs whose window opened but whose caller did not do the job: the flat-rate
    /// roughness, the rain export, the time step window's buttons, the settings from the message list, the coordinate
    /// transformation of the marked elements. The main window's net view holds a selection (S1 and H1) and opens the
    /// settings as 103's main window does.
    /// </summary>
    [Collection("P056")]
    public class MenueAssistentenAufrufTests : EditorMenueUmgebung
    {
        /// <summary>The net view's selection, as 097's view gives it.</summary>
        private sealed class Netzansicht : Evdania.Gui.Forms.INetzansichtSelektion
        {
            public readonly List<EvdaniaObjektDO> Markiert = new List<EvdaniaObjektDO>();

            public List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO => Markiert.OfType<T>().ToList();

            public void SelectElements(List<ModellObjektDO> listObj, bool bClear) { }
        }

        /// <summary>The main window with its net view; it keeps the windows it opened the settings for.</summary>
        private sealed class Hauptfenster2 : RealProxy, IRemotingTypeInfo
        {
            public readonly Netzansicht Ansicht = new Netzansicht();
            public readonly List<object> EinstellungenFuer = new List<object>();

            public Hauptfenster2() : base(typeof(IFrmEditorMain)) { }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o) => fromType == typeof(IFrmEditorMain) || fromType == typeof(INetzansichtOwner)
                || fromType == typeof(INetzansichtOwnerEditorEinstellungen);

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                Type typ = ((MethodInfo)call.MethodBase).ReturnType;
                object ergebnis = typ.IsValueType && typ != typeof(void) ? Activator.CreateInstance(typ) : null;
                if (call.MethodName == "GetView")
                    ergebnis = Ansicht;
                else if (call.MethodName == "ShowEinstellungenDialog" && (bool)call.Args[1])
                    EinstellungenFuer.Add(call.Args[0]);
                return new ReturnMessage(ergebnis, null, 0, call.LogicalCallContext, call);
            }
        }

        private readonly Hauptfenster2 fenster2 = new Hauptfenster2();

        public MenueAssistentenAufrufTests()
        {
            EditorManager.MainWindow = (IFrmEditorMain)fenster2.GetTransparentProxy();
        }

        /// <summary>"Zuweisen" with 1.25 for pipes into a standard manhole: H1 (collector) gets 1.25, H2 (transport) the window's 0.5.</summary>
        [Fact]
        public void Pauschalkonzept_Zuweisen_setzt_die_Rauigkeiten()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            system.GetByName<RohrDO>("H2").Transporthaltung = true;

            Bedienen<FrmPauschalKonzeptAssistent>(m => m.mnuAssistentenPauschalKonzept_Click(null, EventArgs.Empty), frm =>
            {
                Feld<NumericUpDown>(frm, "numRauhigkeitRegelschachtInSammelkanal").Value = 1.25m;
                Klick(frm, "btnZuweisen");
            });

            Assert.Equal(1.25, system.GetByName<RohrDO>("H1").Rauigkeitsbeiwert);
            Assert.Equal(0.5, system.GetByName<RohrDO>("H2").Rauigkeitsbeiwert);
            Assert.True(system.GetByName<RohrDO>("H1").Rauigkeitsansatz);
        }

        /// <summary>The model's rain series exported with OK as an MD file (a bare name lands beside the model): the file holds the series.</summary>
        [Fact]
        public void Regenexport_OK_schreibt_die_MD_Datei()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            string datei = Path.Combine(Path.GetDirectoryName(system.ModelDatabaseName), "regen.reg");

            Bedienen<FrmExportRegen>(m => m.mnuFileExportRegen_Click(null, EventArgs.Empty), frm =>
            {
                Feld<TextBox>(frm, "txtDateiname").Text = "regen.reg";
                Klick(frm, "cmdOK");
            });

            Assert.True(File.Exists(datei), string.Join(" | ", meldungen));
            // MD: the four values 1.5 to 4.5 mm in hundredths on the line of 1 June 2024, 12:00.
            Assert.Contains("1 6202412 0 0   150  250  350  450", File.ReadAllText(datei));
        }

        /// <summary>The begin date cleared (the calendar's clear button), OK gives a message and writes nothing.</summary>
        [Fact]
        public void Regenexport_ohne_Beginn_meldet_statt_abzustuerzen()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            string datei = Path.Combine(Path.GetDirectoryName(system.ModelDatabaseName), "regen.reg");

            Bedienen<FrmExportRegen>(m => m.mnuFileExportRegen_Click(null, EventArgs.Empty), frm =>
            {
                Feld<TextBox>(frm, "txtDateiname").Text = "regen.reg";
                Feld<C1.Win.Calendar.C1DateEdit>(frm, "c1dtpBegin").Value = DBNull.Value;
                Klick(frm, "cmdOK");
            });

            Assert.False(File.Exists(datei));
            Assert.NotEmpty(meldungen);
        }

        /// <summary>The time step window closes with "Schließen" and with "Abbrechen": clicked once, it is gone (closed by the test after 5 s if not).</summary>
        [Theory]
        [InlineData("btnSchliessen")]
        [InlineData("btnCancel")]
        public void Zeitschritt_schliesst_mit_seinen_Knoepfen(string knopf)
        {
            Oeffnen(P086.ModellJobsTests.Modell());
            FrmExtranZeitschritt fenster = null;
            DateTime geklickt = DateTime.MaxValue;
            bool vonHand = false;
            using (var timer = new Timer { Interval = 150 })
            {
                timer.Tick += (s, e) =>
                {
                    if (fenster == null && (fenster = Application.OpenForms.OfType<FrmExtranZeitschritt>().FirstOrDefault(f => f.Visible)) != null)
                    {
                        geklickt = DateTime.Now;
                        Klick(fenster, knopf);
                    }
                    else if (fenster != null && fenster.Visible && DateTime.Now > geklickt.AddSeconds(5))
                    {
                        vonHand = true;
                        fenster.Close();
                    }
                };
                timer.Start();
                new MenuStarter(new Form()).mnuAssistentZeitschritt_Click(null, EventArgs.Empty);
                DateTime ende = DateTime.Now.AddSeconds(30);
                while ((fenster == null || fenster.Visible) && DateTime.Now < ende)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }

            Assert.NotNull(fenster);
            Assert.False(vonHand || fenster.Visible);
        }

        /// <summary>"Einstellungen…" in Extras > Meldungen opens the settings of the checks over the message window.</summary>
        [Fact]
        public void Meldungen_Einstellungen_oeffnet_die_Einstellungen()
        {
            Oeffnen(P086.ModellJobsTests.Modell());

            Bedienen<FrmMeldungen>(m => m.mnuExtrasMeldungen_Click(null, EventArgs.Empty), frm =>
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(AlleControls(frm).OfType<Button>().Single(b => b.Text == "Einstellungen..."), new object[] { EventArgs.Empty }));

            Assert.Single(fenster2.EinstellungenFuer.OfType<FrmMeldungen>());
        }

        /// <summary>"Nur markierte Elemente", shift x by 10: the marked S1 moves, S2 does not.</summary>
        [Fact]
        public void Koordinatentransformation_verschiebt_nur_die_markierten_Elemente()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            fenster2.Ansicht.Markiert.Add(system.GetByName<KnotenDO>("S1"));

            Bedienen<FrmKoordTransform>(m => m.mnuAssistentKoordTransform_Click(null, EventArgs.Empty), frm =>
            {
                Feld<RadioButton>(frm, "rbMarkierte").Checked = true;
                foreach (string achse in new[] { "X", "Y", "Z" })
                {
                    Feld<TextBox>(frm, "txtSkalierung" + achse).Text = "1";
                    Feld<TextBox>(frm, "txtVerschiebung" + achse).Text = achse == "X" ? "10" : "0";
                }
                Klick(frm, "btnExecute");
            });

            Assert.Equal(3500010.0, system.GetByName<KnotenDO>("S1").XKoordinate);
            Assert.Equal(3500050.0, system.GetByName<KnotenDO>("S2").XKoordinate);
        }

        private static IEnumerable<Control> AlleControls(Control c) => c.Controls.Cast<Control>().SelectMany(k => new[] { k }.Concat(AlleControls(k)));
    }
}
