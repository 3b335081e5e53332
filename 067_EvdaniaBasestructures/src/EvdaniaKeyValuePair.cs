using System.Collections.Generic;

namespace Evdania.Basestructures
{
    /// <summary>
    /// EvdaniaKeyValuePair with public getter and setter.
    /// Since System.Collections.Generic.KeyValuePair does not provide setters for Key and Value
    /// the object cannot be used directly with System.Windows.Forms.PropertyGrid.
    /// </summary>
    public class EvdaniaKeyValuePair<TKey, TValue>
    {
        private TKey m_Key;
        private TValue m_Value;

        /// <summary>
        /// Leeres Paar (Key und Value mit ihren Vorgabewerten), wie es abgeleitete Klassen für XmlSerializer brauchen.
        /// </summary>
        public EvdaniaKeyValuePair()
        {
        }

        /// <summary>
        /// Stores both arguments as given, with no null or range check, so a null key is accepted
        /// here even though a Dictionary would reject it.
        /// </summary>
        public EvdaniaKeyValuePair(TKey key, TValue val)
        {
            m_Key = key;
            m_Value = val;
        }

        public TKey Key
        {
            get { return m_Key; }
            set { m_Key = value; }
        }

        public TValue Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        /// <summary>
        /// Copies Key and Value out of the struct, so later edits to this object never reach the
        /// source pair.
        /// </summary>
        public EvdaniaKeyValuePair(KeyValuePair<TKey, TValue> kvp)
        {
            m_Key = kvp.Key;
            m_Value = kvp.Value;
        }

        public static explicit operator EvdaniaKeyValuePair<TKey, TValue>(KeyValuePair<TKey, TValue> kvp)
        {
            return new EvdaniaKeyValuePair<TKey, TValue>(kvp);
        }

        public KeyValuePair<TKey, TValue> ToKeyValuePair()
        {
            // Returns a snapshot; edits made after this call are not reflected in the returned
            // pair.
            return new KeyValuePair<TKey, TValue>(m_Key, m_Value);
        }
    }
}
