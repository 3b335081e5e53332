using System;
using evdania.Control.Core.Model;
using Xunit;

namespace Evdania.Tests.P114
{
    public class ControlCoreTests
    {
        /// <summary>
        /// Renaming a range to the name of another range of its element fails and leaves the range under its old name
        /// in the element's map.
        /// </summary>
        [Fact]
        public void BereichUmbenennenAufVorhandenenNamenLaesstIhnUnveraendert()
        {
            var element = new Hilfselement();
            var a = new Bereich { Name = "a" };
            var b = new Bereich { Name = "b" };
            element.Add(a);
            element.Add(b);
            Assert.Throws<ArgumentException>(() => b.Name = "a");
            Assert.Equal("b", b.Name);
            Assert.Same(b, element.FindBereich("b"));
            Assert.Same(a, element.FindBereich("a"));
        }
    }
}
