using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core;
using Evdania.Gips.Core.Interface;
using Xunit;

namespace Evdania.Tests.P116
{
    [Collection("P116")]
    public class HaltungsstrangUmbenennenTests
    {
        /// <summary>The CAD host's picks: the manholes the user clicks, in order.</summary>
        private class Picks : ISelection
        {
            public readonly Queue<KnotenDO> Knoten = new Queue<KnotenDO>();
            public List<T> GetObjectsByUser<T>(bool immediateReturn, string message = null, Predicate<T> match = null) where T : BusinessEntity => new List<T>();
            public KnotenDO GetKnotenByUser(string message) => Knoten.Count > 0 ? Knoten.Dequeue() : null;
            public RohrDO GetHaltungByUser(string message, bool nurHaltung = true) => null;
        }

        private class Netz : INetzUpdate
        {
            public readonly List<EvdaniaObjektDO> Aktualisiert = new List<EvdaniaObjektDO>();
            public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities)
            {
                Aktualisiert.AddRange(listEntities);
                return true;
            }
        }

        /// <summary>Three manholes S1, S2, S3 and the pipes R1 (S1 to S2) and R2 (S2 to S3).</summary>
        private static ExtranSystem Modell(out SchachtDO[] s, out RohrDO[] r)
        {
            var system = new ExtranSystem();
            s = new SchachtDO[3];
            for (int i = 0; i < 3; i++)
            {
                s[i] = system.CreateEntity<SchachtDO>();
                s[i].Name = "S" + (i + 1);
            }
            r = new RohrDO[2];
            for (int i = 0; i < 2; i++)
            {
                r[i] = system.CreateEntity<RohrDO>();
                r[i].Name = "R" + (i + 1);
                r[i].SchachtOben = s[i].Name;
                r[i].SchachtUnten = s[i + 1].Name;
            }
            return system;
        }

        private static void Klick(Form frm, string handler) =>
            frm.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, EventArgs.Empty });

        /// <summary>
        /// The rename dialog as GIPS opens it: start and end manhole picked, the run found through the net, checked and
        /// renamed with the default numbering (10, 20, … counting on after each pipe); the last manhole stays.
        /// </summary>
        [Fact]
        public void StrangWirdUeberStartUndEndschachtUmbenannt()
        {
            var system = Modell(out var s, out var r);
            var picks = new Picks();
            picks.Knoten.Enqueue(s[0]);
            picks.Knoten.Enqueue(s[2]);
            var netz = new Netz();

            using (Form frm = Starter.HaltungsstrangUmbenennen(system, picks, netz))
            {
                Klick(frm, "btnPickStartEnd_Click");
                Klick(frm, "btnPruefen_Click");
                Klick(frm, "btnAusfuehren_Click");
            }

            Assert.Equal(new[] { "10", "20", "S3" }, new[] { s[0].Name, s[1].Name, s[2].Name });
            Assert.Equal(new[] { "10", "20" }, new[] { r[0].Name, r[1].Name });
            Assert.Equal(new EvdaniaObjektDO[] { s[0], r[0], s[1], r[1] }, netz.Aktualisiert);
        }

        /// <summary>A new name that another manhole of the net already holds fails the check; nothing is renamed.</summary>
        [Fact]
        public void VorhandenerNameWirdGemeldet()
        {
            var system = Modell(out var s, out var r);
            system.CreateEntity<SchachtDO>().Name = "20";
            var cmd = new CmdHaltungsstrangUmbenennen();
            var strang = new NetzStrang(new List<RohrDO>(r));

            Assert.True(cmd.StrangPruefen(strang));
            Assert.False(cmd.UmbenennungPruefen(strang));
            var s2 = (StrangObjekt)strang[2];
            Assert.False(s2.Ok);
            Assert.Equal("Der Name existiert bereits im Netz.", s2.Message);
            Assert.True(((StrangObjekt)strang[1]).Ok);
            Assert.Equal("S2", s[1].Name);
        }
    }
}
