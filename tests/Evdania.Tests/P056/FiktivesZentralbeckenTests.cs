using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.HE_Editor.Core.Assistenten;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The fictive central basin wizard (as the editor's menu opens it): a structure with its inflow pipe, an inner pipe
    /// and its throttle outflow is made a pass-through. A fictive relief pump leads from the inflow's lower manhole to
    /// the throttle's lower manhole; the structure's inner pipe, its throttle and the manhole between them go, the
    /// inflow pipe stays.
    /// </summary>
    /// <remarks>Windows Forms runs alone (the forms collection of P090).</remarks>
    [Collection("P090")]
    public class FiktivesZentralbeckenTests
    {
        private static RohrDO Rohr(ExtranSystem system, string name, SchachtDO oben, SchachtDO unten)
        {
            RohrDO rohr = system.CreateEntity<RohrDO>();
            rohr.Name = name;
            rohr.SchachtObenRef = oben;
            rohr.SchachtUntenRef = unten;
            return rohr;
        }

        private static void Bauwerkskante(ExtranSystem system, BauwerkDO bauwerk, KanteDO kante, EKategorieBauwerk kategorie)
        {
            BauwerkKanteDO bwk = system.CreateEntity<BauwerkKanteDO>();
            bwk.BauwerkRef = bauwerk;
            bwk.KanteRef = kante;
            bwk.Kategorie = kategorie;
        }

        [Fact]
        public void Durchleitung_ersetzt_das_Bauwerk_durch_eine_fiktive_Entlastungspumpe()
        {
            var system = new ExtranSystem();
            var schacht = new[] { "Z0", "Z", "M", "D" }.Select(n =>
            {
                SchachtDO s = system.CreateEntity<SchachtDO>();
                s.Name = n;
                return s;
            }).ToArray();
            RohrDO zulauf = Rohr(system, "R0", schacht[0], schacht[1]);
            RohrDO innen = Rohr(system, "R1", schacht[1], schacht[2]);
            RohrDO drossel = Rohr(system, "R2", schacht[2], schacht[3]);
            BauwerkDO bauwerk = system.CreateEntity<BauwerkDO>();
            bauwerk.Name = "BW1";
            Bauwerkskante(system, bauwerk, zulauf, EKategorieBauwerk.Zulauf);
            Bauwerkskante(system, bauwerk, innen, EKategorieBauwerk.Unbestimmt);
            Bauwerkskante(system, bauwerk, drossel, EKategorieBauwerk.Drosselabfluss);

            bool meldung = false;
            using (var frm = new FrmFiktivesZentralbeckenAssistent(system, null))
            {
                frm.Show();
                Application.DoEvents();
                // A message box (the wizard's error path) would wait for a click: after 60 s it is closed and the test fails.
                using (new System.Threading.Timer(_ => frm.BeginInvoke((MethodInvoker)(() =>
                {
                    foreach (Form offen in Application.OpenForms.Cast<Form>().Where(f => f != frm).ToList())
                    {
                        meldung = true;
                        offen.Close();
                    }
                })), null, 60000, System.Threading.Timeout.Infinite))
                {
                    ((Button)frm.Controls.Find("btnSelectAll", true).Single()).PerformClick();
                    ((Button)frm.Controls.Find("btnExecuteDurchleitung", true).Single()).PerformClick();
                }
            }

            Assert.False(meldung);

            PumpeDO pumpe = Assert.Single(system.GetEnum<PumpeDO>());
            Assert.Equal(EPumpentyp.EntlastungFiktiv, pumpe.Typ);
            Assert.Same(schacht[1], pumpe.SchachtObenRef);
            Assert.Same(schacht[3], pumpe.SchachtUntenRef);
            Assert.Equal(new[] { "R0" }, system.GetEnum<RohrDO>().Select(r => r.Name));
            Assert.Equal(new[] { "D", "Z", "Z0" }, system.GetEnum<SchachtDO>().Select(s => s.Name).OrderBy(n => n));
        }
    }
}
