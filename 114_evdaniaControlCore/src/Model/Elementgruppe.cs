using System.Collections.Generic;
using System.ComponentModel;

namespace evdania.Control.Core.Model;

/// <summary>
///     Group of elements in the rule interpreter; its comment heads the group in the file.
/// </summary>
public class Elementgruppe : UniqueName
{
    [Browsable(false)]
    public List<Element> ElementListe { get; } = new List<Element>();

    [Browsable(false)]
    public Regelinterpreter Regelinterpreter { get; set; }

    /// <summary>
    ///     The element joins this group and the interpreter's element map under its name.
    /// </summary>
    public void Add(Element element)
    {
        element.Elementgruppe = this;
        ElementListe.Add(element);
        if (Regelinterpreter != null && !string.IsNullOrEmpty(element.Name))
        {
            Regelinterpreter.ElementMap[element.Name] = element;
        }
    }
}
