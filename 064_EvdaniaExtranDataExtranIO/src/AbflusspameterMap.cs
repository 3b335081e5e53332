/*
 * Records, per parent AbflussParameterDO id, the ids of its clones and returns one clone id on
 * request. Add must register a parent before AddClone can attach clones to it. GetAnyCloneId then
 * reads that group, yielding -1 when nothing is found.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    public class AbflusspameterMap
    {

        private Dictionary<int, AbflusspameterGruppe> m_listGruppen;

        public AbflusspameterMap()
        {
            m_listGruppen = new Dictionary<int, AbflusspameterGruppe>();
        }

        public void Clear()
        {
            m_listGruppen.Clear();
        }

        /// <summary>
        /// A second parameter whose Id is already present is ignored, so the first one registered
        /// keeps the group and its clones.
        /// </summary>
        public void Add(AbflussParameterDO ap)
        {
            if (!m_listGruppen.ContainsKey(ap.Id))
            {
                m_listGruppen.Add(ap.Id, new AbflusspameterGruppe(ap));
            }
        }

        /// <summary>
        /// Clone ids for a parent that has not been added yet are dropped without notice.
        /// </summary>
        public void AddClone(int idApParent, int idApClone)
        {
            if (m_listGruppen.ContainsKey(idApParent))
            {
                m_listGruppen[idApParent].Add(idApClone);
            }
        }

        public int GetAnyCloneId(int idApParent)
        {
            int nReturn = -1;
            if (m_listGruppen.ContainsKey(idApParent))
            {
                nReturn = m_listGruppen[idApParent].GetAnyId();
            }
            return nReturn;
        }

        #region private-Class AbflusspameterGruppe

        private class AbflusspameterGruppe
        {

            private AbflussParameterDO m_idParent;

            private List<int> m_listIDs = new List<int>();

            public AbflusspameterGruppe(AbflussParameterDO apParent)
            {
                m_idParent = apParent;
            }

            public void Add(int id)
            {
                m_listIDs.Add(id);
            }

            /// <summary>
            /// Returns the earliest added clone: after Add(7) then Add(9) it gives 7, and -1 when
            /// there are none.
            /// </summary>
            public int GetAnyId()
            {
                if (m_listIDs.Count > 0)
                {
                    return m_listIDs[0];
                }
                return -1;
            }

        }

        #endregion

    }

}
