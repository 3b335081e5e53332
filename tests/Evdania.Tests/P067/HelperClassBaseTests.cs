using System.IO;
using Evdania.Basestructures;
using Xunit;

namespace Evdania.Tests.P067
{
    public class HelperClassBaseTests
    {
        [Fact]
        public void PathRelativeToTheModelFolder()
        {
            string basis = Path.Combine(Path.GetTempPath(), "modell", "netz");
            char s = Path.DirectorySeparatorChar;
            Assert.Equal("." + s + "gruppe" + s + "a b.idbm", HelperClassBase.MakePathRelWinAPI(Path.Combine(basis, "gruppe", "a b.idbm"), basis));
            Assert.Equal(".." + s + "regen.idbm", HelperClassBase.MakePathRelWinAPI(Path.Combine(basis, "..", "regen.idbm"), basis + s));
        }

        [Fact]
        public void LanguageTagsAndLanguagesMapBothWays()
        {
            Assert.Equal("en", HelperClassBase.Sprache2LanguageTag(ESprache.EnglischInternational));
            Assert.Equal("de", HelperClassBase.Sprache2LanguageTag(ESprache.DeutschDeutschland));
            Assert.Equal(ESprache.Englisch, HelperClassBase.LanguageTag2Sprache("en-US"));
            Assert.Equal(ESprache.Deutsch, HelperClassBase.LanguageTag2Sprache("fr"));
        }
    }
}
