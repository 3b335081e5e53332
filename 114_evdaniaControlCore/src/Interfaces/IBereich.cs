/*
 * Read-only view of a range: its label, element name and values.
 */
using System;

namespace evdania.Control.Core.Interfaces;

public interface IBereich
{
    string Bezeichnung { get; }
    string Element { get; }
    Double[] Werte { get; }
}
