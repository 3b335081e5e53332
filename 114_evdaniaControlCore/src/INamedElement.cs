/*
 * Requires a readable and writable name, comment and KannZeitversatz flag.
 */
namespace evdania.Control.Core;

public interface INamedElement
{
    string Name { get; set; }
    string Kommentar { get; set; }
    bool KannZeitversatz { get; set; }
}
