using System.Reflection;
using melsaRex.bundle;
using Xunit;

namespace Evdania.Tests.P060
{
    // Initialize (and the registry reading it calls) shows errors with WPF's MessageBox; Mono has no
    // WPF (PresentationFramework), so those methods cannot be compiled here and the job does not
    // run. The rule it rests on, how a folder joins TRUSTEDPATHS, does.
    public class GipsPluginTests
    {
        private static string AddPath(string trustedpaths, string path) =>
            (string)typeof(GipsPlugin).GetMethod("AddPath", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new GipsPlugin(), new object[] { trustedpaths, path });

        [Fact]
        public void AddPath_AppendsOnceWithOneSeparator()
        {
            Assert.Equal(@"C:\Gips", AddPath(null, @"C:\Gips"));
            Assert.Equal(@"C:\A;C:\Gips", AddPath(@"C:\A;", @"C:\Gips"));
            Assert.Equal(@"C:\A;C:\Gips", AddPath(@"C:\A", @"C:\Gips"));
            Assert.Equal(@"C:\Gips;C:\A", AddPath(@"C:\Gips;C:\A", @"C:\Gips"));
        }
    }
}
