using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Forms;
using evdania.Gui.Wpf.ViewModels.Langzeit;
using Xunit;

namespace Evdania.Tests.P080
{
    /// <summary>
    /// The storage design assistant (BemessungRegenrueckhaltViewModel): the volume for the target
    /// return period from the events' volumes, logarithmic trend and linear interpolation, when an
    /// outlier is marked to be left out.
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class BemessungRegenrueckhaltTests
    {
        /// <summary>The network view the assistant is handed; this job does not use it.</summary>
        private class OhneNetzansicht : RealProxy
        {
            public OhneNetzansicht() : base(typeof(INetzansichtOwner)) { }

            public override IMessage Invoke(IMessage msg) => new ReturnMessage(null, null, 0, null, (IMethodCallMessage)msg);
        }

        [Fact]
        public void Leaving_out_an_outlier_gives_the_volumes_of_the_target_return_period_from_the_other_events()
        {
            var seite = new BemessungRegenrueckhaltViewModel(new ExtranSystem(), (INetzansichtOwner)new OhneNetzansicht().GetTransparentProxy());
            Assert.Equal(5.0, seite.ZielJaehrlichkeit);
            var ausreisser = new VolumenWiederkehrzeitResult { EreignisNr = 4, Wiederkehrzeit = 20, Volumen = 5000 };
            seite.Results.Add(new VolumenWiederkehrzeitResult { EreignisNr = 1, Wiederkehrzeit = 1, Volumen = 50 });
            seite.Results.Add(new VolumenWiederkehrzeitResult { EreignisNr = 2, Wiederkehrzeit = 2, Volumen = 100 });
            seite.Results.Add(new VolumenWiederkehrzeitResult { EreignisNr = 3, Wiederkehrzeit = 10, Volumen = 300 });
            seite.Results.Add(ausreisser);

            ausreisser.Ignorieren = true;

            // Between 2 years (100 m³) and 10 years (300 m³): 100 + 200 · 3/8.
            Assert.Equal(175.0, seite.BerechnetesVolumenLin.Value, 9);
            // y = a·ln(T) + b fitted to the three events, at T = 5.
            Assert.Equal(218.011843, seite.BerechnetesVolumenLog.Value, 5);
            Assert.Equal(300, seite.Trendline.Count);
        }

        [Fact]
        public void Leaving_out_all_but_one_event_gives_no_trend_and_leaving_out_all_gives_no_volumes()
        {
            var seite = new BemessungRegenrueckhaltViewModel(new ExtranSystem(), (INetzansichtOwner)new OhneNetzansicht().GetTransparentProxy());
            var erstes = new VolumenWiederkehrzeitResult { EreignisNr = 1, Wiederkehrzeit = 2, Volumen = 100 };
            var zweites = new VolumenWiederkehrzeitResult { EreignisNr = 2, Wiederkehrzeit = 10, Volumen = 300 };
            seite.Results.Add(erstes);
            seite.Results.Add(zweites);

            // One event left: the linear value holds it beyond its return period, no trend is fitted.
            zweites.Ignorieren = true;
            Assert.Null(seite.BerechnetesVolumenLog);
            Assert.Equal(100.0, seite.BerechnetesVolumenLin.Value, 9);
            Assert.Empty(seite.Trendline);

            erstes.Ignorieren = true;
            Assert.Null(seite.BerechnetesVolumenLog);
            Assert.Null(seite.BerechnetesVolumenLin);
            Assert.Empty(seite.Trendline);
        }
    }
}
