using System;
using Evdania.Basestructures;
using System.Collections.Generic;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Stellt ein KeyValue-Paar dar, welches in HEC vorkommen kann.
    /// Es unterscheidet sich grundsätzlich nicht von System.Collections.Generic.KeyValuePair;
    /// durch das Implementieren von EvdaniaKeyValuePair kann es jedoch wie ein EvdaniaObjektDO mit den EvdaniaModel-Modulen
    /// behandelt werden.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    [Serializable]
    public class KeyValuePairHec<TKey, TValue> : EvdaniaKeyValuePair<TKey, TValue>
    {
        #region Felder
        /// <summary>
        /// A mutable class with settable Key and Value, which XmlSerializer needs. XmlSerializer
        /// does not write the read-only properties of KeyValuePair.
        /// </summary>
        private TKey m_Key;
        private TValue m_Value;
        #endregion

        #region Konstruktoren
        /// <summary>
        /// Required by XmlSerializer. It leaves Key and Value at default(TKey) and default(TValue).
        /// </summary>
        public KeyValuePairHec()
        { }

        /// <summary>
        /// Initialisiert eine neue Instanze vom Typ KeyValuePairHec mit dem angegebenen Schlüssel und Wert.
        /// </summary>
        /// <param name="key">KeyValuePairHec-Schlüssel.</param>
        /// <param name="val">KeyValuePairHec-Wert.</param>
        public KeyValuePairHec(TKey key, TValue val)
        {
            m_Key = key;
            m_Value = val;
        }
        #endregion
        
        #region Eigenschaften
        /// <summary>
        /// Ruft den Schlüssel für dieses KeyValuePairHec ab oder legt diesen fest.
        /// </summary>
        public TKey Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        /// <summary>
        /// Ruft den Wert für dieses KeyValuePairHec ab oder legt diesen fest.
        /// </summary>
        public TValue Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }
        #endregion

        #region Methoden
        /// <summary>
        /// Initialisiert eine neue Instanze vom Typ KeyValuePairHec mit der angegebenen KeyValuePair.
        /// </summary>
        /// <param name="kvp">KeyValuePair zum Initialisieren.</param>
        public KeyValuePairHec(KeyValuePair<TKey, TValue> kvp)
        {
            // Copies the pair, so later changes on either side do not reach the other.
            m_Key = kvp.Key;
            m_Value = kvp.Value;
        }

        /// <summary>
        /// Erzeugt aus der KeyValuePairHec ein KeyValuePair.
        /// </summary>
        /// <returns>Das erzeugte KeyValuePair.</returns>
        public KeyValuePair<TKey, TValue> ToKeyValuePair()
        {
            // Returns a new struct on each call, so setting Key or Value afterwards does not
            // change earlier results.
            return new KeyValuePair<TKey, TValue>(m_Key, m_Value);
        }
        #endregion
    }
}
