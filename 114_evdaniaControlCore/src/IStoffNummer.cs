/*
 * Requires implementers to expose a readable and writable integer number.
 */
namespace evdania.Control.Core;

public interface IStoffNummer
{
    int Nummer { get; set; }
}
