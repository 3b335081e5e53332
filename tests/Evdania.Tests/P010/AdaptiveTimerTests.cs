using System;
using System.Windows.Forms;
using C1.Win.Command;
using Xunit;

namespace Evdania.Tests.P010
{
    public class AdaptiveTimerTests
    {
        // The docking tab's scroll timer ticks at once when started; a Tick handler that stops
        // it in that first tick leaves it stopped.
        [Fact]
        public void StopInFirstTickLeavesTimerStopped()
        {
            Type type = typeof(C1CommandDock).Assembly.GetType("AdaptiveTimer");
            using (var timer = (Timer)Activator.CreateInstance(type, true))
            {
                int ticks = 0;
                timer.Tick += (s, e) => { ticks++; timer.Stop(); };
                timer.Start();
                Assert.Equal(1, ticks);
                Assert.False(timer.Enabled);
            }
        }
    }
}
