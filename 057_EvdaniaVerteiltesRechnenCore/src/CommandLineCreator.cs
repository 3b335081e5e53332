/*
 * Turns a job into the executable path and argument string used to run it, choosing by the job's
 * parameter type between extran.exe or lz-result.exe under HEPath and CtlExtran.exe under
 * controlPath. Direct calls use quoted "-key:value" pairs ending in -fromservice, while CtlExtran
 * calls use -key "value" pairs ending in -batch.
 */
using System.IO;
using Evdania.Basestructures;

namespace Evdania.VerteiltesRechnen.Core
{
    public class CommandLineCreator
    {
        /// <summary>
        /// Stays null, like Args, when the parameter type matches none of the cases in the
        /// constructor.
        /// </summary>
        public string Programm { get; set; }
        public string Args { get; set; }

        /// <summary>
        /// doLangzeitAuswertung only matters for the Langzeit, ControlLangzeit, OtterKoeniger and
        /// ControlOtterKoeniger types, where it switches to lz-result.exe with the job's output
        /// file as -result.
        /// </summary>
        public CommandLineCreator(JobInfo job, string HEPath, string controlPath, bool doLangzeitAuswertung = false)
        {
            // The parameter set is passed through CmdLineHelper before it is embedded in every
            // argument string.
            string parsatz = CmdLineHelper.PrepareStringForBatch(job.Parametersatz);

            switch (job.ParameterTyp)
            {
                case EParameterTyp.Extran:
                    Programm = Path.Combine(HEPath, @"extran.exe");
                    // Example: LocalIdbf C:\s\m.idbf and parameter set P1 yield
                    // "-idbf:C:\s\m.idbf" "-extpar:P1" -fromservice.
                    Args = string.Format("\"-idbf:{0}\" \"-extpar:{1}\" -fromservice", job.LocalIdbf, parsatz);
                    break;
                case EParameterTyp.Hystem:
                    Args = string.Format("\"-idbf:{0}\" \"-hyspar:{1}\" -fromservice", job.LocalIdbf, parsatz);
                    Programm = Path.Combine(HEPath, @"extran.exe");
                    break;
                case EParameterTyp.Langzeit:
                    if (doLangzeitAuswertung)
                    {
                        Programm = Path.Combine(HEPath, @"lz-result.exe");
                        // lz-result.exe takes the local file as -idbm rather than -idbf and writes
                        // to LangzeitAuswertungAusgabeIdbf.
                        Args = string.Format("\"-idbm:{0}\" \"-result:{1}\" \"-lzpar:{2}\" -fromservice", job.LocalIdbf, job.LangzeitAuswertungAusgabeIdbf, parsatz);
                    }
                    else
                    {
                        Programm = Path.Combine(HEPath, @"extran.exe");
                        // The -lzevent value, taken from ParametersatzZusatz, is not quoted,
                        // unlike the other values.
                        Args = string.Format("\"-idbf:{0}\" \"-lzpar:{1}\" -lzevent:{2} -fromservice", job.LocalIdbf, parsatz, job.ParametersatzZusatz);
                    }
                    break;
                case EParameterTyp.Zebev:
                    Args = string.Format("\"-idbf:{0}\" \"-zebpar:{1}\" -fromservice", job.LocalIdbf, parsatz);
                    Programm = Path.Combine(HEPath, @"extran.exe");
                    break;
                case EParameterTyp.ControlExtran:
                    Args = string.Format("-par \"{0}\" -idbm \"{1}\" -extpar \"{2}\" -prog \"{3}\" -batch",
                                         job.ControlPar, job.LocalIdbf, parsatz, HEPath);
                    Programm = Path.Combine(controlPath, @"CtlExtran.exe");
                    break;
                case EParameterTyp.ControlLangzeit:
                    if (doLangzeitAuswertung)
                    {
                        Programm = Path.Combine(HEPath, @"lz-result.exe");
                        Args = string.Format("\"-idbm:{0}\" \"-result:{1}\" \"-lzpar:{2}\" -fromservice", job.LocalIdbf, job.LangzeitAuswertungAusgabeIdbf, parsatz);
                    }
                    else
                    {
                        // Placeholder {4} appears before {3}, so -lzevent gets ParametersatzZusatz
                        // and -prog gets HEPath despite the argument order.
                        Args = string.Format("-par \"{0}\" -idbm \"{1}\" -lzpar \"{2}\" -lzevent {4} -prog \"{3}\" -batch",
                                             job.ControlPar, job.LocalIdbf, parsatz, HEPath, job.ParametersatzZusatz);
                        Programm = Path.Combine(controlPath, @"CtlExtran.exe");
                    }
                    break;
                case EParameterTyp.OtterKoeniger:
                    if (doLangzeitAuswertung)
                    {
                        Programm = Path.Combine(HEPath, @"lz-result.exe");
                        // Same as the Langzeit evaluation except that the parameter set goes to
                        // -okpar instead of -lzpar.
                        Args = string.Format("\"-idbm:{0}\" \"-result:{1}\" \"-okpar:{2}\" -fromservice", job.LocalIdbf, job.LangzeitAuswertungAusgabeIdbf, parsatz);
                    }
                    else
                    {
                        Programm = Path.Combine(HEPath, @"extran.exe");
                        // Without evaluation this builds exactly the same command as the plain
                        // Langzeit case.
                        Args = string.Format("\"-idbf:{0}\" \"-lzpar:{1}\" -lzevent:{2} -fromservice", job.LocalIdbf, parsatz, job.ParametersatzZusatz);
                    }
                    break;
                case EParameterTyp.ControlOtterKoeniger:
                    if (doLangzeitAuswertung)
                    {
                        Programm = Path.Combine(HEPath, @"lz-result.exe");
                        Args = string.Format("\"-idbm:{0}\" \"-result:{1}\" \"-okpar:{2}\" -fromservice", job.LocalIdbf, job.LangzeitAuswertungAusgabeIdbf, parsatz);
                    }
                    else
                    {
                        // Identical to the ControlLangzeit command, including the {4} before {3}
                        // placeholder order.
                        Args = string.Format("-par \"{0}\" -idbm \"{1}\" -lzpar \"{2}\" -lzevent {4} -prog \"{3}\" -batch",
                                             job.ControlPar, job.LocalIdbf, parsatz, HEPath, job.ParametersatzZusatz);
                        Programm = Path.Combine(controlPath, @"CtlExtran.exe");
                    }
                    break;
            }
        }
    }
}
