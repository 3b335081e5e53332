/*
 * Starts one configured CAD program version with a generated startup script. Run writes a script
 * that loads each configured library, runs the start commands and optionally opens the file given
 * on the command line, then launches the program with that script and waits for it to end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Gips.Start
{
    internal class StartGips
    {
        private ACVersion m_acversion;

        public StartGips(ACVersion version)
        {
            m_acversion = version;
        }

        public bool Run()
        {
            Program.mainWindow?.Close();
            // The script name is the temp file name with ".tmp" replaced by ".scr".
            var tempFile = Path.GetTempFileName().Replace(".tmp", ".scr");
            using (StreamWriter sw = new StreamWriter(tempFile, false, Encoding.UTF8))
            {
                foreach (var libary in m_acversion.GipsLibarys)
                {
                    // One line per library: the version's load command followed by the quoted full
                    // path.
                    sw.WriteLine(m_acversion.LoadCommand + $" \"{libary}\"");
                }
                foreach (var command in m_acversion.StartCommands)
                {
                    sw.WriteLine(command);
                }
                if (!string.IsNullOrEmpty(Program.file2open))
                {
                    // Backslashes are doubled for the quoted Lisp string, e.g. C:\a\b.dwg becomes
                    // C:\\a\\b.dwg.
                    var f = Program.file2open.Replace("\\", "\\\\");
                    sw.WriteLine($"(c:gips_setdirectfile \"{f}\")");
                    sw.WriteLine("gips_opendirect");
                }
            }

            var ps = new ProcessStartInfo();

            ps.FileName = m_acversion.FullAutoDeskProgramPath;
            ps.WorkingDirectory = m_acversion.WorkingDirectory;
            var param = new StringBuilder();
            foreach (var item in m_acversion.AdditionalParameter)
            {
                param.Append($" {item}");
            }
            // Additional parameters come first, each with a leading space, followed by the script
            // path after /b.
            param.Append(" /b \"" + tempFile + "\"");
            ps.Arguments = param.ToString();

            var p = Process.Start(ps);
            // Waits for the program to become idle and then to exit, so the calling thread stays
            // blocked for the whole session.
            p.WaitForInputIdle();
            p.WaitForExit();

            // Setting GIPSPreserveTempStartFile to 1, surrounding spaces allowed, keeps the script
            // for inspection.
            if (Environment.GetEnvironmentVariable("GIPSPreserveTempStartFile")?.Trim() != "1")
            {
                // created startup script will be transient during program startup
                File.Delete(tempFile);
            }
            return true;
        }
    }
}
