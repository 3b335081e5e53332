using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Evdania.Tests.FesteReihenfolge", "Evdania.Tests")]

namespace Evdania.Tests
{
    /// <summary>
    /// xunit orders the test collections by an identifier it draws anew in each run, so every run of the suite took
    /// another order, and CI one that no run here had. The collections (one a test class) run in the order of
    /// their names.
    /// </summary>
    public sealed class FesteReihenfolge : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
            => testCollections.OrderBy(c => c.DisplayName, StringComparer.Ordinal);
    }
}
