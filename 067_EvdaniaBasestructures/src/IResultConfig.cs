/*
 * Declares a result configuration's type, a settable InvisibleKlassen string list and an XML
 * document.
 */
using System.Collections.Generic;
using System.Xml;

namespace Evdania.Basestructures
{
    public interface IResultConfig
    {
        string ResultType { get; }
        List<string> InvisibleKlassen { get; set; }
        XmlDocument Config { get; }
    }
}
