/*
 * Pairs two string lists in one value; the constructor stores both list references as passed,
 * without copying them.
 */
using System;
using System.Collections.Generic;

namespace Evdania.Viewer
{
    public struct Netzpfad
    {
        public List<String> listeKnoten;
        public List<String> listeKanten;

        public Netzpfad(List<String> listeKnoten, List<String> listeKanten)
        {
            this.listeKanten = listeKanten;
            this.listeKnoten = listeKnoten;
        }
    }
}
