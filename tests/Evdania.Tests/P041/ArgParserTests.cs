using System.IO;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.P041
{
    public class ArgParserTests
    {
        [Fact]
        public void SwitchesWithSlashOrDashTakeTheValueAfterTheFirstColon()
        {
            // As 031 and 105 call it: new ArgParser(args, "/-", ':').
            var parser = new ArgParser(new[] { "/in:c:\\netz.idbf", "-verbose", "modell.idbf", "/out:" }, "/-", ':');

            Assert.True(parser.Exists("in"));
            Assert.Equal("c:\\netz.idbf", parser["in"].Value);
            Assert.True(parser.Exists("verbose"));
            Assert.Equal("", parser["verbose"].Value);
            Assert.Equal("", parser["out"].Value);
            Assert.Equal(new[] { "modell.idbf" }, parser.SimpleArgs);
            Assert.Equal("verbose", parser[1].Variable);
            // An absent switch is no error: Exists tells it apart from an empty value.
            Assert.False(parser.Exists("In"));
            Assert.Equal("", parser["fehlt"].Value);
        }

        [Fact]
        public void OptionFileAddsItsSwitchesAndTheLastValueWins()
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "/art:hystem\r\n-ziel:a.idbf\r\n");

            // As 104 calls it: new ArgParser(args), with "/-" and ":".
            var parser = new ArgParser(new[] { "@" + file, "/ziel:b.idbf", "@" + file + ".fehlt" });
            File.Delete(file);

            Assert.Equal("hystem", parser["art"].Value);
            Assert.Equal("b.idbf", parser["ziel"].Value);
            // The missing option file is dropped; the file's trailing empty line is a plain argument.
            Assert.Equal(new[] { "" }, parser.SimpleArgs);
        }
    }
}
