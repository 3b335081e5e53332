/*
 * Indexes result polygon data by PolygonId. Add throws on a repeated id and the indexer throws for
 * an unknown one, so ContainsOidKey guards lookups. Enumeration yields the stored values.
 */
using System.Collections;
using System.Collections.Generic;

namespace Thiessen.Construction.Components
{
    public class ThiessenResultPolygonRawDataCollection : IThiessenResultPolygonRawDataCollection
    {
        readonly Dictionary<int, IThiessenResultPolygonRawData> m_dataByOid = new Dictionary<int, IThiessenResultPolygonRawData>();


        public void Add(IThiessenResultPolygonRawData rawData)
        {
            // The id is read once, at insertion; changing PolygonId afterwards leaves the old key
            // in place.
            m_dataByOid.Add(rawData.PolygonId, rawData);
        }


        public IThiessenResultPolygonRawData this[int polygonId]
        {
            get { return m_dataByOid[polygonId]; }
        }


        public bool ContainsOidKey(int polygonId)
        {
            return m_dataByOid.ContainsKey(polygonId);
        }


        public IEnumerator<IThiessenResultPolygonRawData> GetEnumerator()
        {
            return m_dataByOid.Values.GetEnumerator();
        }


        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
