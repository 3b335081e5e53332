using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Evdania.Email;
using Evdania.Util.Core;
using Evdania.Util.Core.Enums;
using Xunit;

namespace Evdania.Tests.P046
{
    /// <summary>
    /// Mail goes through the MAPI32 stand-in, which writes each message into $MAPI32_OUTBOX.
    /// </summary>
    public class SupportMailTests
    {
        private static string NewOutbox()
        {
            string outbox = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("MAPI32_OUTBOX", outbox);
            return outbox;
        }

        [Fact]
        public void FilledFormSendsTheReportWithItsAttachment()
        {
            string outbox = NewOutbox();
            ProgramInfo.Assembly = typeof(FrmEMailReport).Assembly;
            string log = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".log");
            File.WriteAllLines(log, Enumerable.Range(1, 250).Select(i => "Zeile " + i));

            using (var form = new FrmEMailReport("support@example.org", "HE-Editor", "8.1", E_Produkt.HystemExtran, "K-4711", new[] { log }))
            {
                form.Show();
                form.Controls.Find("txtName", true)[0].Text = "Erika Muster";
                form.Controls.Find("txtFirma", true)[0].Text = "Ingenieurbüro Nord";
                form.Controls.Find("txtTelefonnummer", true)[0].Text = "0431 1234";
                var send = (Button)form.Controls.Find("btnErzeugeProblemberichtEMail", true)[0];
                Assert.False(send.Enabled);
                ((CheckBox)form.Controls.Find("chbAkzeptiere", true)[0]).Checked = true;
                // A failed send shows a modal message box that would wait for a click: close it and fail.
                bool messageBox = false;
                var watch = new Timer { Interval = 100 };
                // Only message boxes: other tests show their forms in this process meanwhile.
                watch.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList().ForEach(f => { messageBox = true; f.Close(); });
                watch.Start();
                send.PerformClick();
                watch.Stop();
                Assert.False(messageBox, "a message box was shown");
            }

            string mail = File.ReadAllText(Path.Combine(outbox, "mail-1.txt"));
            Assert.Contains("To: support@example.org\n", mail);
            Assert.Contains("Subject: Supportanfrage zu HE-Editor\n", mail);
            Assert.Contains("Name: Erika Muster", mail);
            Assert.Contains("Firma: Ingenieurbüro Nord", mail);
            Assert.Contains("Kundennummer: K-4711", mail);
            Assert.Contains("Attachment: Report.zip\n", mail);
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(outbox, "mail-1-Report.zip")))
            {
                Assert.Contains(zip.Entries, e => e.Name == "HE-Editor_8.1_SystemInformationen.txt");
                // Logs are cut to their last 200 lines.
                using (var reader = new StreamReader(zip.Entries.Single(e => e.Name == Path.GetFileName(log)).Open()))
                {
                    string[] lines = reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    Assert.Equal(200, lines.Length);
                    Assert.Equal("Zeile 51", lines[0]);
                }
            }
        }

        [Fact]
        public void CrashReportWithoutOwnAttachmentsCarriesCrashCauseAndSystemInformation()
        {
            string outbox = NewOutbox();
            ProgramInfo.Assembly = typeof(FrmEMailReport).Assembly;

            new FehlerEMailBuilder().ShowSupportMailDialog("support@example.org", "HE-Editor", "8.1", E_Produkt.HystemExtran,
                "Frau", "Erika Muster", "Ingenieurbüro Nord", "0431 1234", exc: new InvalidOperationException("Knoten fehlt"));

            Assert.Contains("Attachment: Report.zip\n", File.ReadAllText(Path.Combine(outbox, "mail-1.txt")));
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(outbox, "mail-1-Report.zip")))
            {
                Assert.Contains(zip.Entries, e => e.Name == "HE-Editor_8.1_SystemInformationen.txt");
                Assert.Contains(zip.Entries, e => e.Name == "HE-Editor_8.1_Absturzursache.txt");
            }
        }

        [Fact]
        public void BadAddressIsRefusedAndMissingAttachmentsAreLeftOut()
        {
            string outbox = NewOutbox();
            var mapi = new EvdaniaMAPI();

            Assert.Throws<EvdaniaMAPIException>(() => mapi.SendMailViaMAPI("support.example.org", "Betreff", "Text", null));
            Assert.False(Directory.Exists(outbox));

            mapi.SendMailViaMAPI("a@example.org", "Betreff", "Text", new[] { "", Path.Combine(outbox, "fehlt.zip") });
            string mail = File.ReadAllText(Path.Combine(outbox, "mail-1.txt"));
            Assert.Equal("To: a@example.org\nSubject: Betreff\n\nText", mail);
        }
    }
}
