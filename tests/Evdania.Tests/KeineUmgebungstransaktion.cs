using System.Reflection;
using System.Transactions;
using Xunit.Sdk;

[assembly: Evdania.Tests.KeineUmgebungstransaktion]

namespace Evdania.Tests
{
    /// <summary>
    /// Mono's WCF (the service hosts and clients of P051, P065, P123, P125, P127) leaves an ambient transaction on the
    /// threads it ran on; a later test on such a pool thread would have its database connections enlisted in it and
    /// their writes unseen by other connections. Every test starts and ends without one.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class KeineUmgebungstransaktion : BeforeAfterTestAttribute
    {
        public override void Before(MethodInfo methodUnderTest) => Transaction.Current = null;

        public override void After(MethodInfo methodUnderTest) => Transaction.Current = null;
    }
}
