using System;
using Evdania.Viewer.Core;
using Xunit;

namespace Evdania.Tests.P085
{
    public partial class ViewerCoreTests
    {
        // The animation steps through the report time steps of the result database (10:00, 10:01, 10:02), from the
        // start, end and time step the view definition reads; past the last step it stops, and the track bar sets
        // a step directly.
        [Fact]
        public void AnimationStepsThroughTheTimeStepsOfTheResults()
        {
            DatenbankManager db = Oeffnen(Viewer(), Ergebnis("Netz"));

            var animation = new Animation(db, new AnimationEinstellungen());

            Assert.Equal(2, animation.MaxAnzahlSteps);
            Assert.Equal(new DateTime(2026, 6, 1, 10, 0, 0), animation.AktuellerZeitpunkt);
            Assert.True(animation.Step());
            Assert.Equal(new DateTime(2026, 6, 1, 10, 1, 0), animation.AktuellerZeitpunkt);
            Assert.True(animation.Step());
            Assert.False(animation.Step());
            Assert.Equal(new DateTime(2026, 6, 1, 10, 2, 0), animation.AktuellerZeitpunkt);
            animation.SetzeStep(1);
            Assert.Equal(new DateTime(2026, 6, 1, 10, 1, 0), animation.AktuellerZeitpunkt);
            animation.Close();
        }
    }
}
