/*
 * Opens a control-parameter XML file for the NL10 simulation program and checks its validation
 * result. If any error-severity messages are found, it throws them all as one exception. Otherwise
 * it walks the rule interpreter's element map and returns the paths of external data files named
 * by measuring elements, each tagged "ControlParameter".
 */
using evdania.Control.Core.Model;
using evdania.Control.Core.XML;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Evdania.VerteiltesRechnen.Control
{
    public class ControlParameter
    {
        /// <summary>
        /// Wenn in einer Steuerungsparameterdatei eine externe CSV-Datei angegeben ist, dann muss diese extra zu Server gesendet werden.
        /// </summary>
        public static List<(string, string)> GetMoreFiles(string filename)
        {

            List<(string,string)> moreFiles = new List<(string, string)>();
            OpenXmlFile open = new OpenXmlFile();
            open.Open(filename, true, "", evdania.Control.Core.Model.ControlParameter.ESimulationsprogramm.NL10);
            _ = open.ControlParameter.Regelinterpreter.ControlParameter.Parameterdatei;
            var all = open.ControlParameter.Regelinterpreter.ElementMap.Values;


            var exception = new StringBuilder();
            var error = false;
            // Only Error severity entries count; warnings and other levels are ignored and cannot
            // stop the method.
            foreach (var m in open.ValidationResult.Errors.Where(m => m.Severity == FluentValidation.Severity.Error))
            {
                exception.AppendLine(m.ErrorMessage);
                error = true;
            }

            if (error)
            {
                // Validation fails before any element is scanned, so callers never get a partial
                // file list.
                throw new ErroneousControlParameterException(exception.ToString());
            }

              foreach(var e in all)
            {
                // Elements that are not a Messelement add nothing.
                if (e is Messelement)
                {
                    Messelement m = e as Messelement;
                    // A measuring element without an external file is skipped whatever its data
                    // source.
                    if (m.ExterneDateiVorhanden()==true)
                    {
                        // A DataFile source points to the shared history data file rather than the
                        // element's own external name, so that path may be added once per such
                        // element.
                        if (m.SimulationDatenquelle==Messelement.ESimulationDatenquelle.Extern_CSV)
                        { moreFiles.Add(("ControlParameter", m.ExternerName)); }
                        else if(m.SimulationDatenquelle == Messelement.ESimulationDatenquelle.DataFile)
                        {
                            moreFiles.Add(("ControlParameter", open.ControlParameter.Regelinterpreter.ControlParameter.DataFile));
                        }
                        else
                        { moreFiles.Add(("ControlParameter", m.ExternerName)); }
                    }
                }
            }
            // The list is empty when no element has an external file, and the same path can appear
            // more than once.
            return moreFiles;

        }


    }


    /// <summary>
    /// The message is the validation error texts, one per line.
    /// </summary>
    public class ErroneousControlParameterException : System.Exception
    {
        public ErroneousControlParameterException(string s)
            : base(s)
        {
        }
    }
}
