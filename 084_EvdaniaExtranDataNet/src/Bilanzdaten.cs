/*
 * Holds run totals as nullable fields, where null means no value was set, beside result tables
 * keyed by int and plain lists of record objects from the same namespace and DataObjects. Every
 * field starts null. Close releases four of the collections by clearing and then nulling them.
 * listeStrassenablauf, listeRegenwasserbehandlung, listeBauwerke and both Abweichung lists stay as
 * they are.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    public class Bilanzdaten
    {
        public Double? anfangsvolumen;
        public Double? trockenwetterzufluss;
        public Double? oberflaechenzufluss;
        public Double? externerzufluss;
        public Double? gesamtabfluss;
        public Double? restvolumen;
        public Double? ueberstauvolumen;
        public Double? volumenfehler;
        public Double? volumenfehlerTrocken;
        public Double? zeitschritt;
        public Int64? trockenZeitschritte;
        public Int32? anzahlEinstau;
        public Int32? anzahlUeberstau;
        public Double? zuflussAus2D;
        public Double? abflussAuslaesse;
        public Double? versickerung;
        public Double? abflussOhneWasserrueckfuehrung;
        public Double? abflussAn2D;
        public Double? flaecheMit2DAbflussbildung;
        public Double? zuflussDurchEffektivenRegen2D;

        public Double? zuflussAusKanalnetz2D;
        public Double? zuflussModelrand2D;

        public Double? abflussAnKanalnetz2D;
        public Double? abflussModelrand2D;
        
        public Double? restvolumen2D;
        public Double? volumenfehler2D;
        
        public Double? abflussGrundwasser;
        public Double? zuflussGrundwasser;

        public Double? volumenOnlineAnpassung;

        #region Listen

        /// <summary>
        /// The int key is chosen by whoever fills the table; nothing here ties it to the entry's
        /// own id field.
        /// </summary>
        public Dictionary<int, MaxDatenKante> listeKanten;
        public Dictionary<int, MaxDatenKnoten> listeKnoten;
        public Dictionary<int, MaxDatenStrassenablauf> listeStrassenablauf;
        public Dictionary<int, MaxDatenRegenwasserbehandlung> listeRegenwasserbehandlung;
        public List<MaxDatenStoffAuslass> listeAuslassStoffe;
        public List<StoffgroesseDO> listeStoffe;
        public List<MaxDatenBauwerk> listeBauwerke;

        public List<AbweichungKante> listeAbweichungKante;
        public List<AbweichungKnoten> listeAbweichungKnoten;

        #endregion

        /// <summary>
        /// Clearing before nulling empties the collection itself, so any other holder of the same
        /// instance also sees it empty. Afterwards the four fields are null and later readers must
        /// check for that. A second call does nothing, because each step is guarded by a null
        /// check.
        /// </summary>
        public void Close()
        {
            #region Listen
            if (listeKanten != null)
            {
                listeKanten.Clear();
                listeKanten = null;
            }
            if (listeKnoten != null)
            {
                listeKnoten.Clear();
                listeKnoten = null;
            }
            if (listeStoffe != null)
            {
                listeStoffe.Clear();
                listeStoffe = null;
            }
            if (listeAuslassStoffe != null)
            {
                listeAuslassStoffe.Clear();
                listeAuslassStoffe = null;
            }
            #endregion
        }
    }
}
