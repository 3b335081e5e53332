/*
 * Holds the running values of one structure, with its event balances kept per EBauwerkEreignis
 * category. These sit in a private dictionary reached only through the nested indexer.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.Net
{
    public class LaufendeDatenBauwerke
    {
        public bool nurBilanz;
        public string bezeichnung;
        public int id;

        public EreignisBilanzenBauwerk ereignisbilanz = new EreignisBilanzenBauwerk();

        public class EreignisBilanzenBauwerk
        {
            private Dictionary<EBauwerkEreignis, EreignisBilanzBauwerk> ereignisbilanzen =
              new Dictionary<EBauwerkEreignis, EreignisBilanzBauwerk>();

            /// <summary>
            /// Reading and writing go through this indexer, so the dictionary can hold at most one
            /// entry per category.
            /// </summary>
            public EreignisBilanzBauwerk this[EBauwerkEreignis kategorie]
            {
                get
                {
                    // A category never set returns null instead of throwing KeyNotFoundException.
                    // A category explicitly set to null also returns null.
                    if (!ereignisbilanzen.ContainsKey(kategorie)) return null;
                    return ereignisbilanzen[kategorie];
                }
                set
                {
                    // The placeholder added here is replaced on the next line, so the stored entry
                    // is always value itself, null included. Its Kategorie is not copied into
                    // value.
                    if (!ereignisbilanzen.ContainsKey(kategorie))
                        ereignisbilanzen.Add(kategorie, new EreignisBilanzBauwerk()
                                                        {
                                                          Kategorie = kategorie
                                                        });
                    ereignisbilanzen[kategorie] = value;
                }
            }
        }
    }
}
