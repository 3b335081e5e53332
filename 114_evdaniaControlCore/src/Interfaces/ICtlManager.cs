/*
 * Contract for reading parameters from an XML file with an error directory, and for exposing
 * elements, ranges, rules, protocol path and batch mode.
 */
using System.Collections.Generic;

namespace evdania.Control.Core.Interfaces;

public interface ICtlManager
{
    int ReadXMLParameter(string xmlFileName, string fehlerVerzeichnis);

    string Protokollpfad { get; set; }
    bool BatchMode { get; set; }

    IList<IElement> ElementListe { get; }
    IList<IBereich> BereichListe { get; }
    IList<IRegel> RegelListe { get; }
}
