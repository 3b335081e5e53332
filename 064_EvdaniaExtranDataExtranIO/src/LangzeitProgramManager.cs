using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Programmsteuerung des Langzeitlaufs (extran.exe -lzpar: -lzevent: -rule:).
    /// Not written yet: the run of one long-term event stops with a message (README, not in the build).
    /// </summary>
    public class LangzeitProgramManager : HEProgramManagerBase
    {
        public void RechenlaufMitIdbf(string lzpar, string lzEvent, IRegenutilKostra regenutilKostra, string regel)
        {
            throw new NotSupportedException("Der Langzeitlauf ist in diesem Build nicht enthalten.");
        }
    }
}
