/*
 * Collects the product's log files from the company folder under the local application data
 * directory and passes them, with product, version, licensee and language details, to a separate
 * mail executable as quoted command-line arguments. Start builds the attachment list, turns every
 * value into an argument with QuoteArgument, and launches the process without waiting for it. The
 * constructor can hand ProgramInfo an assembly before Start reads ProductName and FileVersion from
 * ProgramInfo.
 */
namespace Evdania.HE_Editor.Core
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;

    using Gui.Controls;

    using Util.Core;
    using Util.Enums;

    /// <summary>
    /// Supportmailfunktion zum Senden der Log-Files über ein externes Mailprogramm
    /// </summary>
    public class SupportMail
    {
        /// <summary>
        /// A null assembly leaves ProgramInfo.Assembly as it was.
        /// </summary>
        public SupportMail(Assembly assembly = null)
        {
            if (assembly != null)
            {
                ProgramInfo.Assembly = assembly;
            }
        }

        /// <summary>
        /// If the company folder is missing, nothing is sent and no process starts. Missing log
        /// files are skipped silently, so the mail may have no attachments.
        /// </summary>
        public void Start(string mailAdresse = "support@vendor.example", E_Produkt EvdaniaProdukt = E_Produkt.EditorIncl3DViewer)
        {
            // E-Mail Logfiles versenden
            string productname = ProgramInfo.ProductName;
            string productversion = ProgramInfo.FileVersion.ProductVersion;
            string pathCompany = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), HelperClassGeneral.CompanyName);
            if (!string.IsNullOrWhiteSpace(pathCompany) && Directory.Exists(pathCompany))
            {
                List<string> lLogfiles = new[]
                                         {
                                             "HE-Editor.log",
                                             "HE-Simulation.log",
                                             "HE-Viewer.log",
                                             "extran.log",
                                             "littlequery.log",
                                             "he-update.log",
                                             "he-import.log",
                                             "he-export.log",
                                             "he-viewerfree.log"
                                         }.ToList();
                // The GIPS8 log leads the list when IsAcad is set and comes last otherwise, and
                // list order becomes attachment argument order.
                if (EditorManager.Manager.IsAcad)
                {
                    lLogfiles.Insert(0, "GIPS8.log");
                }
                else
                {
                    lLogfiles.Add("GIPS8.log");
                }

                List<string> lAttachmentPaths = new List<string>();
                foreach (string logfile in lLogfiles)
                {
                    if (!string.IsNullOrWhiteSpace(logfile))
                    {
                        // Trimming a trailing backslash before adding one keeps a single separator
                        // between folder and file name.
                        string completeFilename = pathCompany.TrimEnd('\\') + @"\" + logfile;
                        if (File.Exists(completeFilename))
                        {
                            lAttachmentPaths.Add(completeFilename);
                        }
                    }
                }

                string[] attachmentPaths = lAttachmentPaths.ToArray();
                var sb = new StringBuilder();
                // Argument order is positional for Evdania.Email.exe: address, product name,
                // version, product number, licensee, an empty slot, language, then one argument
                // per attachment.
                sb.Append(QuoteArgument(mailAdresse));
                sb.Append(QuoteArgument(productname));
                sb.Append(QuoteArgument(productversion));
                // The product enum goes out as its integer value, which needs no escaping, so it
                // is quoted directly.
                sb.Append("\"" + (int)EvdaniaProdukt + "\" ");
                sb.Append(QuoteArgument(LizenzManager.Instance.Kunde));
                sb.Append("\"" + "" + "\" ");
                sb.Append(QuoteArgument(HelperClassGeneral.CurrentLanguage));

                foreach (string attachmentPath in attachmentPaths)
                {
                    sb.Append(QuoteArgument(attachmentPath));
                }

                // The executable is expected beside the startup path. If it cannot be started,
                // Process.Start throws and the exception leaves Start.
                System.Diagnostics.Process.Start(
                    new System.Diagnostics.ProcessStartInfo
                    {
                        FileName = Path.Combine(Business.Framework.ConfigurationLoadInfo.StartupPath, "Evdania.Email.exe"),
                        Arguments = sb.ToString()
                    });
            }
        }

        /// <summary>
        /// Wraps a value in double quotes and escapes it so the Windows command-line parser gives
        /// the receiver the original text, then appends a space as separator. Null becomes an empty
        /// quoted argument.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var quoted = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char ch in value ?? string.Empty)
            {
                // Backslashes are only counted here, since how many to write depends on the next
                // character.
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (ch == '"')
                {
                    // Before a quote, each pending backslash is doubled and one more escapes the
                    // quote itself, so a\"b becomes a\\\"b.
                    quoted.Append('\\', backslashes * 2 + 1);
                }
                else
                {
                    quoted.Append('\\', backslashes);
                }

                backslashes = 0;
                quoted.Append(ch);
            }

            // Trailing backslashes are doubled so the closing quote stays unescaped, so C:\logs\
            // is written as "C:\logs\\".
            quoted.Append('\\', backslashes * 2);
            quoted.Append("\" ");
            return quoted.ToString();
        }
    }
}
