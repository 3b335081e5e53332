using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// Kanalnetz > Haltungsstrang umbenennen and Objekte übertragen (116's dialogs) pick their manholes and pipes in the
    /// editor's net view (they answered "Typ nicht gefunden: ISelectionKnoten / ISelectionHaltung").
    /// </summary>
    [Collection("P056")]
    public class NetzansichtAuswahlTests : EditorMenueUmgebung
    {
        public NetzansichtAuswahlTests()
        {
            MenuStarter.HaltungsstrangUmbennenen = new HaltungsstrangUmbenennen();
            MenuStarter.ObjekteUebertragen = new ObjekteUebertragen();
        }

        /// <summary>S1 and A1 clicked in the net view: the run H1, H2 and its manholes are renamed 10, 20; the outlet stays.</summary>
        [Fact]
        public void Haltungsstrang_wird_ueber_die_Netzansicht_gewaehlt_und_umbenannt()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            hauptfenster.Knoten.Enqueue(system.GetByName<KnotenDO>("S1"));
            hauptfenster.Knoten.Enqueue(system.GetByName<KnotenDO>("A1"));

            Bedienen<FrmHaltungsstrangUmbenennen>(m => m.mnuKanalnetzHaltungsstrangUmbenennen_Click(), frm =>
            {
                Klick(frm, "btnPickStartEnd");
                Klick(frm, "btnPruefen");
                Klick(frm, "btnAusfuehren");
            });

            Assert.Equal(new[] { "10", "20" }, system.GetList<RohrDO>().Select(r => r.Name).OrderBy(n => n));
            Assert.Equal(new[] { "10", "20", "A1" }, system.GetList<KnotenDO>().Select(k => k.Name).OrderBy(n => n));
            Assert.Contains(system.GetByName<RohrDO>("20"), hauptfenster.Aktualisiert);
        }

        /// <summary>
        /// H1 picked with "Von Haltung wählen", H2 with "Nach Haltung wählen" (both buttons inside the window; they stood
        /// at x -210): the comment goes from H1 to H2.
        /// </summary>
        [Fact]
        public void Kommentar_wird_von_der_gewaehlten_Haltung_zur_gewaehlten_uebertragen()
        {
            ExtranSystem system = Oeffnen(P086.ModellJobsTests.Modell());
            system.GetByName<RohrDO>("H1").Kommentar = "saniert 2020";
            hauptfenster.Haltungen.Enqueue(system.GetByName<RohrDO>("H1"));
            hauptfenster.Haltungen.Enqueue(system.GetByName<RohrDO>("H2"));

            Bedienen<FrmObjekteUebertragen>(m => m.mnuKanalnetzObjekteUebertragen_Click(), frm =>
            {
                foreach (string name in new[] { "btnVonHaltung", "btnNachHaltung", "lblVon", "lblNach", "btnUebertragen" })
                {
                    Control c = Feld<Control>(frm, name);
                    Assert.True(c.Visible && c.Left >= 0 && c.Right <= frm.ClientSize.Width && c.Bottom <= frm.ClientSize.Height, name + " " + c.Bounds);
                }
                Klick(frm, "btnVonHaltung");
                Klick(frm, "btnNachHaltung");
                Assert.True(Feld<Button>(frm, "btnUebertragen").Enabled);
                Klick(frm, "btnUebertragen");
            });

            Assert.Equal("saniert 2020", system.GetByName<RohrDO>("H2").Kommentar);
            Assert.Contains(system.GetByName<RohrDO>("H2"), hauptfenster.Aktualisiert);
        }
    }
}
