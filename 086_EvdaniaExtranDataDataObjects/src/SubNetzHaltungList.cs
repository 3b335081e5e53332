using System.Collections.Generic;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// this class represent a subnetz and holds infos about it's properties
    /// </summary>
    public class SubNetzHaltungList : HashSet<KanteDO>
    {
        /// <summary>
        /// HatMaschen and MitAuslass are set by the component search. Being a HashSet, an edge
        /// reached twice, as on a mesh, is stored only once.
        /// </summary>
        bool m_bHatMaschen;
        bool m_bHatAuslass;

        /// <summary>
        /// Does subnetz contain any maschen?
        /// </summary>
        public bool HatMaschen
        {
            get { return m_bHatMaschen; }
            set { m_bHatMaschen = value; }
        }

        /// <summary>
        /// Does subnetz contain any Auslass Object?
        /// </summary>
        public bool MitAuslass
        {
            get { return m_bHatAuslass; }
            set { m_bHatAuslass = value; }
        }

        /// <summary>
        /// Does subnetz contain any Versickerungselement?
        /// </summary>
        public bool MitVersickerungselement
        {
            get;
            set;
        }

        /// <summary>
        /// returns all rohr and HRegler (this version is for backwards compatibility)
        /// </summary>
        public System.Collections.IEnumerable Kanten
        {
            get
            {
                // Yields every edge in the set, whatever its concrete type.
                foreach (KanteDO k in this)
                {
                    yield return k;
                }
            }
        }
    }
}
