using System;
using System.IO;
using System.Reflection;
using Xunit.Sdk;

[assembly: Evdania.Tests.FehlerausgabeDerLaufzeit]

namespace Evdania.Tests
{
    /// <summary>
    /// The console receiver of the licence manager (043) and of EvdaniaSystem (077) writes its refusal to the error
    /// output at every start behind the licence, hundreds of times a run; vstest shows only the first 8 KB of the test
    /// process's error output when the process ends early, so a crash's report stood behind them unseen. The tests' own
    /// managed error output goes nowhere; what the runtime and the programs the tests start write stays.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class FehlerausgabeDerLaufzeit : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest) => Console.SetError(TextWriter.Null);
    }
}
