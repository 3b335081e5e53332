/*
 * Holds the list of colorings in a settable property that starts as an empty list, so reading it
 * before any assignment yields an empty list, not null.
 */
using System.Collections.Generic;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    public class Einfaerbungen : IEinfaerbungen
    {
        /// <summary>
        /// alle Einfärbungen
        /// </summary> 
        public List<IEinfaerbung> ListEinfaerbungen
        {
            get { return _listEinfaerbung; }
            set { _listEinfaerbung = value; }
        }

        private List<IEinfaerbung> _listEinfaerbung = new List<IEinfaerbung>();
    }
}
