/*
 * Holds one network path as node names and the link names between them in path order; copying the
 * struct shares the same two lists.
 */
using System.Collections.Generic;

namespace Evdania.Gui.Controls
{
    public struct Netzpfad
    {
        public List<string> listeKnoten;
        public List<string> listeKanten;

        public Netzpfad(List<string> listeKnoten, List<string> listeKanten)
        {
            this.listeKnoten = listeKnoten;
            this.listeKanten = listeKanten;
        }
    }
}
