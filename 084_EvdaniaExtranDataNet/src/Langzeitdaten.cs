/*
 * Wraps the long-term node results in one list that starts null and must be assigned before use.
 */
using System.Collections.Generic;

namespace Evdania.Extran.Data.Net
{
    public class Langzeitdaten
    {
        public List<LangzeitDatenKnoten> listeKnoten;
    }
}
