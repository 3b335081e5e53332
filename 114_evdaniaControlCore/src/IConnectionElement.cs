/*
 * Requires implementers to expose a read-only name.
 */
namespace evdania.Control.Core;

public interface IConnectionElement
{
    string Name { get; }
}
