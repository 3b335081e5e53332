using System;
using System.IO;
using System.Reflection;
using C1.Excel;
using Xunit;

namespace Evdania.Tests.P004
{
    /// <summary>
    /// The NOTE record of a cell comment (BIFF8: row, column, option flags with fShow in bit 1 = 0x0002,
    /// object id, author). A comment needs no workbook, so its record is written and read here directly
    /// through 004's internal BiffWriter and BiffReader.
    /// </summary>
    public class XLCommentTests
    {
        private static readonly Assembly Excel = typeof(XLComment).Assembly;
        private const BindingFlags Intern = BindingFlags.NonPublic | BindingFlags.Instance;

        private static byte[] Write(XLComment comment)
        {
            using (var stream = new MemoryStream())
            {
                object writer = Activator.CreateInstance(Excel.GetType("BiffWriter"), Intern, null, new object[] { stream, -1L }, null);
                typeof(XLComment).GetMethod("WriteRecord", Intern).Invoke(comment, new[] { writer });
                return stream.ToArray();
            }
        }

        private static XLComment Read(byte[] record)
        {
            Type readerType = Excel.GetType("BiffReader");
            object reader = Activator.CreateInstance(readerType, Intern, null, new object[] { new MemoryStream(record), -1L }, null);
            readerType.GetMethod("ReadRecord", Intern).Invoke(reader, null);
            return (XLComment)typeof(XLComment).GetConstructor(Intern, null, new[] { readerType }, null).Invoke(new[] { reader });
        }

        [Fact]
        public void ShownCommentIsWrittenWithShowFlagAndLoadsBackShown()
        {
            var comment = new XLComment(3, 2, "Autor", "Deckel pruefen") { IsShow = true };

            byte[] record = Write(comment);

            // 4 bytes record header, then row and column; the option flags follow at offset 8.
            Assert.Equal(0x0002, BitConverter.ToUInt16(record, 8));
            XLComment loaded = Read(record);
            Assert.True(loaded.IsShow);
            Assert.Equal(3, loaded.RowIndex);
            Assert.Equal(2, loaded.ColumnIndex);
            Assert.Equal("Autor", loaded.Author);
        }

        [Fact]
        public void NoteWithShowFlagFromExcelLoadsShown()
        {
            byte[] record = Write(new XLComment(0, 0, "Autor", "Text"));
            // fShow as Excel sets it: bit 1 of the option flags.
            record[8] = 0x02;
            record[9] = 0x00;

            Assert.True(Read(record).IsShow);
        }
    }
}
