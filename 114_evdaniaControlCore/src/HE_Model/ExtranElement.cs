/*
 * Base record for the Extran classes, holding name, comment, unit, a status integer and the
 * KannZeitversatz flag; Einheit starts empty, while Name and Kommentar start null.
 */
using System;

namespace evdania.Control.Core.HE_Model;

public class ExtranElement : INamedElement, IConnectionElement, IEinheitElement
{
    public string Name { get; set; }
    public string Kommentar { get; set; }
    public bool KannZeitversatz { get; set; }
    public string Einheit { get; set; } = String.Empty;
    public int Planungsstatus { get; set; }
}
