using System;
using System.IO;
using System.Text;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.P041
{
    public class CsvTests
    {
        [Fact]
        public void WrittenFileReadsBackWithQuotedSeparatorAndQuotes()
        {
            string file = Path.GetTempFileName();
            var writer = new CSVWriter(file);
            writer.WriteString("Haltung 1, links");
            writer.WriteDouble(1.25);
            writer.WriteDouble(0.0);
            writer.WriteInt32(-7);
            writer.WriteBoolean(true);
            writer.NextLine();
            writer.WriteString("Sagt \"Hallo\" laut");
            writer.Write(new DateTime(2024, 5, 17, 13, 45, 10));
            writer.Write((double?)null);
            // Close writes the unfinished second row.
            writer.Close();
            Assert.Equal(3, writer.CurrentRow);

            var reader = new CSVReader(file);
            Assert.Equal(2, reader.MaxRow);
            Assert.Equal("Haltung 1, links", reader.ReadString());
            Assert.Equal(1.25, reader.ReadDouble());
            Assert.Equal(0.0, reader.ReadDouble());
            Assert.Equal(-7, reader.ReadInt32());
            Assert.True(reader.ReadBoolean());
            Assert.True(reader.NextLine());
            Assert.Equal("Sagt \"Hallo\" laut", reader.ReadString());
            Assert.Equal(2, reader.CurrentRow);
            Assert.False(reader.NextLine());
            Assert.True(reader.EOF);

            reader.Reset();
            Assert.Equal(1, reader.CurrentRow);
            Assert.Equal("Haltung 1, links", reader.ReadString());
            reader.Close();

            var mit = new CSVReaderMitException(file);
            mit.NextLine();
            mit.ReadString();
            Assert.Equal(new DateTime(2024, 5, 17, 13, 45, 10), mit.ReadDateTime());
            Assert.Null(mit.ReadDoubleNull());
            mit.Close();
            File.Delete(file);
        }

        [Fact]
        public void DisposingTheWriterWritesTheUnfinishedRow()
        {
            string file = Path.GetTempFileName();
            using (var writer = new CSVWriter(file))
            {
                writer.WriteString("Haltung 1");
                writer.NextLine();
                writer.WriteString("Haltung 2");
            }

            var reader = new CSVReader(file);
            Assert.Equal(2, reader.MaxRow);
            Assert.True(reader.NextLine());
            Assert.Equal("Haltung 2", reader.ReadString());
            reader.Close();
            File.Delete(file);
        }

        [Fact]
        public void CsvReaderGivesZeroAndErrorOnBadNumber()
        {
            var reader = new CSVReader(new MemoryStream(Encoding.UTF8.GetBytes("1x,2\n")));
            Assert.Equal(0.0, reader.ReadDouble());
            Assert.False(string.IsNullOrEmpty(reader.Error));
            Assert.Equal(2.0, reader.ReadDouble());
        }

        [Fact]
        public void CsvReaderMitExceptionThrowsWithRowOnMalformedLine()
        {
            var reader = new CSVReaderMitException(new MemoryStream(Encoding.UTF8.GetBytes("1;2\n1,5;x7;31.02.2024\n")));
            reader.Separator = BaseCSVReader.SeparatorType.Semicolon;
            Assert.Equal(1, reader.ReadInt());
            reader.NextLine();
            // A German decimal comma is read through the fallback.
            Assert.Equal(1.5, reader.ReadDouble());

            var e = Assert.Throws<EvdaniaIoException>(() => reader.ReadInt());
            Assert.Contains("x7", e.Message);
            Assert.Contains("Zeile 2", e.Message);
            var d = Assert.Throws<EvdaniaIoException>(() => reader.ReadDate());
            Assert.Contains("31.02.2024", d.Message);
        }
    }
}
