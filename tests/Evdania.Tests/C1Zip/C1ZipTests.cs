using System;
using System.IO;
using System.Text;
using C1.Zip;
using Xunit;

namespace Evdania.Tests.C1Zip
{
    public class C1ZipTests
    {
        [Fact]
        public void ArchiveTwoFilesThenReadOneBackAndMissIsNull()
        {
            string dir = Path.Combine(Path.GetTempPath(), "c1zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllText(Path.Combine(dir, "netz.idbf"), "Datenbank");
                File.WriteAllText(Path.Combine(dir, "regen.dat"), "Regenreihe");
                string zipName = Path.Combine(dir, "netz.zip");

                // As the viewers archive a model: create, batch, add, close the batch.
                using (var zip = new C1ZipFile())
                {
                    zip.Create(zipName);
                    zip.OpenBatch();
                    zip.Entries.Add(Path.Combine(dir, "netz.idbf"));
                    zip.Entries.Add(Path.Combine(dir, "regen.dat"), 0);
                    zip.CloseBatch();
                }

                // As the event library unpacks a download: open on a stream.
                using (var ms = new MemoryStream(File.ReadAllBytes(zipName)))
                {
                    var zip = new C1ZipFile();
                    zip.Open(ms);
                    Assert.Equal(2, zip.Entries.Count);
                    using (var reader = new StreamReader(zip.Entries["regen.dat"].OpenReader()))
                        Assert.Equal("Regenreihe", reader.ReadToEnd());
                    Assert.Null(zip.Entries["fehlt.dat"]);
                    zip.Entries.ExtractFolder(Path.Combine(dir, "aus"));
                    Assert.Equal("Datenbank", File.ReadAllText(Path.Combine(dir, "aus", "netz.idbf")));
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CompressedBytesTakenAfterFlushReadBack()
        {
            // As the long-term theme plan stores its settings: written, flushed, the buffer taken unclosed.
            var ms = new MemoryStream();
            var writer = new C1ZStreamWriter(ms);
            byte[] text = Encoding.UTF8.GetBytes(new string('x', 5000) + "Ende");
            writer.Write(text, 0, text.Length);
            writer.Flush();
            using (var reader = new StreamReader(new C1ZStreamReader(new MemoryStream(ms.GetBuffer()))))
                Assert.Equal(new string('x', 5000) + "Ende", reader.ReadToEnd());
        }
    }
}
