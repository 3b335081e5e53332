/*
 * Requires implementers to expose a readable and writable unit string.
 */
namespace evdania.Control.Core;

public interface IEinheitElement
{
    string Einheit { get; set; }
}
