/*
 * Builds a support mail for a crash or problem report and hands it to the default mail client
 * through EvdaniaMAPI. ShowSupportMailDialog puts a consent block and a filled-in contact template
 * into the mail body. System, product and exception details go into temporary text files instead.
 * Those files, plus any existing user-chosen files, are packed by ZipLogFiles into one zip, which
 * cuts each file to its last lines first; that zip is the only attachment. The
 * EmailInhalt_/EMailInhalt_ helpers each return one block of text, most of them opened by a
 * CreateSimpleHeader line.
 */
using System;
using Evdania.Util;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Evdania.Util.HelperClasses;
using Evdania.Email.Properties;
using System.Collections.Generic;
using System.Linq;
using Evdania.Util.SystemInformation.SoftwareInformation.Windows;
using Evdania.Util.SystemInformation.HardwareInformation;
using Evdania.Util.Core.Enums;

namespace Evdania.Email
{
    /// <summary>
    /// Stellt die Funktionalität zur Verfügung in einer E-Mail Infos zu einem Absturz zu generieren und diese zu versenden.
    /// </summary>
    public class FehlerEMailBuilder
    {
        /// <summary>
        /// Erstelle und zeige den Fehler EMail Reportdialog
        /// </summary>
        /// <param name="eMailReceiver"></param>
        /// <param name="reportProgramNameString"></param>
        /// <param name="produktKategorie"></param>
        /// <param name="kundennummer"></param>
        /// <param name="exc"></param>
        /// <param name="lastNlogLines"></param>
        [STAThread]
        public void ShowSupportMailDialog(string eMailReceiver, string reportProgramNameString, string reportProgramVersion, E_Produkt produktKategorie, string anrede,
            string name, string firma, string telefonnr, string kundennummer = "", string lizenzNummer = "",
            string reproduktionsschritte = "", string[] anhaengeBenutzerspezifiziert = null, Exception exc = null, int lastNlogLines = 200)
        {
            // The current cursor is saved so the finally block can restore it however the try
            // block ends.
            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            string tmpPath = String.Empty;
            string zipPath = String.Empty;
            string msg = string.Empty;
            string[] attachments = null;
            List<String> attachmentsAngehaengteTmpPfade = new List<string>();
            try
            {
                //Einverstädniserklärung & User-Eingabefeld vorbereiten
                var sbUserGenerateedMessage = new StringBuilder();
                sbUserGenerateedMessage.AppendLine(EmailInhalt_DatenschutzEinverstaendnisErklaerung());
                sbUserGenerateedMessage.AppendLine(EmailInhalt_FormularProblembeschreibungsvorlage(anrede, name, firma, telefonnr, kundennummer, lizenzNummer, reproduktionsschritte));

                // Shared file name prefix, e.g. program "Prog" and version "1.2" give
                // "Prog_1.2_SystemInformationen.txt" and "Prog_1.2_Absturzursache.txt".
                string tmpTextFilePrefix = reportProgramNameString + "_" + reportProgramVersion + "_";

                //Metadaten
                StringBuilder report = new StringBuilder();
                report.AppendLine(EMailInhalt_ReportMetadaten(reportProgramNameString, reportProgramVersion));
                report.AppendLine(EMailInhalt_SystemInformationen());
                report.AppendLine(EMailInhalt_EvdaniaProduktInformationen(reportProgramNameString, reportProgramVersion, produktKategorie));


                // Paths gathered in this list reach the mail only inside the zip built below, and
                // that zip is built only when there is at least one file to attach.
                if (HelperClassIO.CreateTemporaryFile(out tmpPath, tmpTextFilePrefix + "SystemInformationen.txt", report.ToString()))
                {
                    attachmentsAngehaengteTmpPfade.Add(tmpPath);
                }


                if (exc != null)
                {
                    string tmpExceptionPath = "";
                    if (HelperClassIO.CreateTemporaryFile(out tmpExceptionPath, tmpTextFilePrefix + "Absturzursache.txt", HelperClassGeneral.FormatException(exc)))
                    {
                        attachmentsAngehaengteTmpPfade.Add(tmpExceptionPath);
                    }
                    else
                    {
                        // The report goes on without the exception file, so the mail can still be
                        // sent with the remaining attachments.
                        MessageBox.Show("Fehlerursache (Exception) konnte nicht angehaengt werden", "Fehler");
                    }

                   
                }

               
                // This is also true when only user files were given, so a zip can hold user files
                // alone.
                if (attachmentsAngehaengteTmpPfade.Count > 0 || (anhaengeBenutzerspezifiziert != null && anhaengeBenutzerspezifiziert.Length > 0))
                {
                    // The null fallback is needed because this branch is also entered when the
                    // temp files exist but no user array was passed.
                    foreach (var anhang in anhaengeBenutzerspezifiziert ?? new string[0])
                    {
                        // Missing or null user paths are dropped here without a message.
                        if (anhang != null && File.Exists(anhang))
                        {
                            attachmentsAngehaengteTmpPfade.Add(anhang);
                        }
                    }
                    // With lastNlogLines 200, a 500-line log is reduced to its last 200 lines
                    // inside the zip; the same cut applies to the system information and exception
                    // files.
                    if (ZipLogFiles(out zipPath, attachmentsAngehaengteTmpPfade.ToArray(), lastNlogLines))
                    {
                        attachments = AddToArray(zipPath, attachments);
                    }
                    else
                    {
                        // On failure attachments stays null, and the mail is still opened, just
                        // without an attachment.
                        MessageBox.Show("Log-Dateien konnten nicht angehaengt werden", "Fehler");
                    }

                }

                // msg is set only here, so if any earlier step throws, the swallowed exception
                // leaves the body empty but the mail is still sent.
                msg = sbUserGenerateedMessage.ToString();
            }
            catch (Exception)
            {
                //Silent 
            }
            finally
            {
                Cursor.Current = cursor;
            }


            var evdaniaMAPI = new EvdaniaMAPI();
            // This call is outside the try block, so an invalid receiver address raises
            // EvdaniaMAPIException to the caller instead of being swallowed.
            evdaniaMAPI.SendMailViaMAPI(eMailReceiver, String.Format(Resources.MailSubject, reportProgramNameString), msg, attachments);

        }

        /// <summary>
        /// Example: "Info" becomes 22 '#' characters, two spaces, "Info", two spaces, and 22 more
        /// '#'.
        /// </summary>
        private string CreateSimpleHeader(string header)
        {
            return new string('#', 22) + "  " + header + "  " + new string('#', 22);
        }
        /// <summary>
        /// A null array counts as empty. Example: ["a"] plus "b" gives ["a","b"], or ["b","a"] with
        /// reverse set. Here it is called with null, so the result is just the zip path.
        /// </summary>
        private string[] AddToArray(string attachmentPathToAdd, string[] attachmentPathArray, bool reverse = false)
        {
            if (attachmentPathArray == null)
                attachmentPathArray = new string[0];
            var a = new List<string>(attachmentPathArray);
            a.Add(attachmentPathToAdd);

            if (reverse)
                a.Reverse();

            return a.ToArray();
        }

        /// <summary>
        /// Consent text from the resources under its own header; it opens the mail body.
        /// </summary>
        private string EmailInhalt_DatenschutzEinverstaendnisErklaerung()
        {
            var sb = new StringBuilder();

            sb.AppendLine(CreateSimpleHeader(Resources.Header_DatenschutzEinverstaendnis));
            sb.AppendLine(Resources.DatenschutzEinverstaendnisErklaerung);

            return sb.ToString();
        }
        /// <summary>
        /// The seven values are passed in this order as format arguments 0 to 6 of
        /// Resources.SupportAnfrage, so the resource text decides where each one appears.
        /// </summary>
        private string EmailInhalt_FormularProblembeschreibungsvorlage(string anrede = "", string name = "", string firma = "", string telefonnr = "", string kundennummer = "",
            string lizenzNummer = "", string reproduktionsschritte = "")
        {
            var sb = new StringBuilder();

            sb.AppendLine(CreateSimpleHeader(Resources.Header_Ansprechpartner));
            sb.AppendLine(String.Format(Resources.SupportAnfrage, anrede, name, firma, telefonnr, kundennummer, lizenzNummer, reproduktionsschritte));

            return sb.ToString();
        }

        /// <summary>
        /// Program name, version and creation time in the current culture's long formats; there is
        /// no header, and the trailing empty line separates this block from the next.
        /// </summary>
        private string EMailInhalt_ReportMetadaten(string ReportProgramNameString, string ReportProgramVersion)
        {
            var sb = new StringBuilder();

            string erzeugungszeit = "Erzeugt am \"" + System.DateTime.Now.ToLongDateString() + "\", um \"" + DateTime.Now.ToLongTimeString() + " Uhr\"";

            string programmInformation = "Dieser Report wurde erstellt mit: " + ReportProgramNameString + " " + ReportProgramVersion;

            sb.AppendLine(programmInformation);
            sb.AppendLine(erzeugungszeit);

            sb.AppendLine();

            return sb.ToString();
        }
        /// <summary>
        /// Operating system name with " 64 Bit" or " 32 Bit" appended, then RAM, under a header.
        /// </summary>
        private string EMailInhalt_SystemInformationen()
        {
            var sb = new StringBuilder();
            sb.AppendLine(CreateSimpleHeader(Resources.Header_SystemInformationen));
            {
                sb.AppendLine("Betriebssystem: " + WindowsInformation.Betriebssystem() + (WindowsInformation.Is64BitWindows() ?  " 64 Bit" : " 32 Bit"));
                sb.AppendLine("RAM: " + GeneralInformation.GetRam());
            }
            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// The product-specific content comes entirely from ReportBuilder.GetReport for the given
        /// program, version and category.
        /// </summary>
        private string EMailInhalt_EvdaniaProduktInformationen(string ReportProgramNameString, string ReportProgramVersion, E_Produkt ProduktKategorie)
        {
            var sb = new StringBuilder();
            sb.AppendLine(CreateSimpleHeader(Resources.Header_EvdaniaProduktInformationen));
            {
                sb.AppendLine(ReportBuilder.GetReport(ReportProgramNameString, ReportProgramVersion, ProduktKategorie));
            }
            sb.AppendLine();

            return sb.ToString();
        }


        /// <summary>
        /// Returns true only if HelperClassIO.ZipFiles succeeds. zipFilePath starts as the bare
        /// name "Report.zip" and is changed by GetTempPath; on early failure the caller receives
        /// that bare name along with false.
        /// </summary>
        private bool ZipLogFiles(out string zipFilePath, string[] logFilePaths, int n)
        {
            zipFilePath = "Report.zip";
            // Null or empty input returns false before any temp path is touched.
            if (logFilePaths == null || logFilePaths.Length < 1)
                return false;
            string tempFolder;
            HelperClassIO.CreateSafeTempDirPath(out tempFolder);
            if (HelperClassIO.GetTempPath(ref zipFilePath))
            {
                List<string> filesToZip = new List<string>();
                List<string> tmpFiles = new List<string>();
                foreach (var logPath in logFilePaths)
                {
                    if (!String.IsNullOrWhiteSpace(logPath) && File.Exists(logPath))
                    {
                        // With n > 0, each file is copied to a temp file holding only its last n
                        // lines, keeping the original file name (the part after the last '\').
                        // With n of zero or less, the original file goes into the zip unchanged.
                        if (n > 0)
                        {
                            var lines = HelperClassIO.GetLastNLinesOfFile(logPath, n);
                            var sb = new StringBuilder();
                            foreach (var line in lines)
                            {
                                sb.AppendLine(line);
                            }
                            var outText = sb.ToString();
                            string pathWithLogLines;
                            // If this temp copy cannot be created, that file is left out of the
                            // zip without notice.
                            if (HelperClassIO.CreateTemporaryFile(out pathWithLogLines, logPath.Split('\\').Last(), outText))
                            {
                                filesToZip.Add(pathWithLogLines);
                                tmpFiles.Add(pathWithLogLines);
                            }
                        }
                        else
                        {
                            filesToZip.Add(logPath);
                        }
                    }
                }
                var isZipped = HelperClassIO.ZipFiles(zipFilePath, filesToZip.ToArray(), true);
                // Only the trimmed copies are deleted, whether or not zipping succeeded; the
                // original files are never touched.
                tmpFiles.ForEach(tmpPfad =>
                {
                    HelperClassIO.DeleteSafe(tmpPfad, "", "");
                });
                return isZipped;
            }
            return false;
        }
    }
}
