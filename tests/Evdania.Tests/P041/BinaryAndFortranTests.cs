using System.IO;
using System.Text;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.P041
{
    public class BinaryAndFortranTests
    {
        [Fact]
        public void BinWriterWritesDoublesInFull()
        {
            var stream = new MemoryStream();
            var writer = new BINWriter(stream, Encoding.ASCII);
            writer.Write(0.1);
            writer.Write(7);
            writer.Flush();
            Assert.Equal(12, stream.Length);

            stream.Position = 0;
            var reader = new BinaryReader(stream);
            Assert.Equal(0.1, reader.ReadDouble());
            Assert.Equal(7, reader.ReadInt32());
        }

        /// <summary>
        /// BaseFortranReader is abstract and only its subclasses read: this one reads the record
        /// "F8.2, I4, F6.1" of a fixed-column file.
        /// </summary>
        private class Satzleser : BaseFortranReader
        {
            public Satzleser(Stream stream) : base(stream) { }

            public int Lesen(out double a, out int b, out double c)
            {
                int n = FloatValue(out a, 8, 2);
                n += ReadI(out b, 4);
                n += FloatValue(out c, 6, 1);
                return n;
            }
        }

        [Fact]
        public void FortranReaderReadsFixedColumnsWithImpliedDecimals()
        {
            string text = "   -1234" + "12  " + "   2.5\n" +
                          "      1x     1234\n";
            var reader = new Satzleser(new MemoryStream(Encoding.ASCII.GetBytes(text)));

            Assert.Equal(18, reader.Lesen(out double a, out int b, out double c));
            Assert.Equal(-12.34, a, 10);
            // Trailing blanks of an integer field count as zeros.
            Assert.Equal(1200, b);
            Assert.Equal(2.5, c);
            Assert.Equal(13, reader.CurrentColumnFrom);
            Assert.Equal(18, reader.CurrentColumnTo);

            reader.NextLine();
            reader.Lesen(out a, out b, out c);
            Assert.Equal(0.0, a);
            Assert.False(string.IsNullOrEmpty(reader.Error));
            Assert.Equal(123.4, c, 10);
        }
    }
}
