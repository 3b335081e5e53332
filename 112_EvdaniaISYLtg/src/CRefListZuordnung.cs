/*
 * Stores one reference-list entry as three public strings: Wert, Bedeutung and Bemerkung. It adds
 * read-only views, including numeric parses of Wert. CRefListZuordnungList is a List of these
 * entries with linear searches that return the first match or null.
 */
using System;
using System.Collections.Generic;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Zuweisung Wert aus Referenzliste - Schlüsseltext (Code-Index)
    /// </summary>
	public class CRefListZuordnung
	{
		public CRefListZuordnung()
		{
		}

		/// <summary>
		/// Wert
		/// </summary>
		public string m_strWert;
		/// <summary>
		/// Bedeutung
		/// </summary>
		public string m_strBedeutung;
		/// <summary>
		/// Bemerkung
		/// </summary>
		public string m_strBemerkung;

        ////////////////////////////////////////////////////////////////////////
        // properties

        /// <summary>
        /// Wert aus Referenzliste
        /// </summary>
        public string Wert
        {
            get{ return m_strWert ;}
        }

        /// <summary>
        /// Bedeutung aus Referenzliste
        /// </summary>
        public string Bedeutung
        {
            get{ return m_strBedeutung;}
        }

        /// <summary>
        /// Bemerkung aus Referenzliste
        /// </summary>
        public string Bemerkung
        {
            get{ return m_strBemerkung;}
        }

        /// <summary>
        /// Wert aus Referenzliste + Bedeutung aus Referenzliste ("Wert + Leerzeichen + Bedeutung")
        /// </summary>
        public string WertBedeutung
        {
            // String concatenation treats null as empty, so an entry with null fields gives a
            // single space.
            get{ return m_strWert+" "+m_strBedeutung;}         
        }

        /// <summary>
        /// Returns null only when Wert is null. Text that does not parse, such as "x" or "300",
        /// gives 0 instead of null.
        /// </summary>
        public byte? ByteWert
        {
            get
            {
                if (m_strWert == null)
                    return null;
                try
                {
                    return byte.Parse(m_strWert);
                }
                catch (Exception) { return 0; }
            }
        }

        /// <summary>
        /// Works like ByteWert but parses a short. A Wert outside −32768..32767 or a non-numeric
        /// Wert also gives 0.
        /// </summary>
        public short? Int16Wert
        {
            get
            {
                if (m_strWert == null)
                    return null;
                try
                {
                    return short.Parse(m_strWert);
                }
                catch (Exception) { return 0; }
            }
        }

    }

    /// <summary>
    /// Collection-Klasse für CRefListZuordnung
    /// </summary>
    public class CRefListZuordnungList 
        : List<CRefListZuordnung>
    {
        public CRefListZuordnungList(int size)
            : base(size) { }

        /// <summary>
        /// Uses lifted nullable equality, so entries with a null Wert never match. Because
        /// non-numeric values parse to 0, FindByteWert(0) can return an entry such as "x".
        /// </summary>
        public CRefListZuordnung FindByteWert(byte byteWert)
        {
            foreach (CRefListZuordnung zu in this)
            {
                if (zu.ByteWert == byteWert)
                    return zu;
            }
            return null;
        }

        /// <summary>
        /// Has the same null and 0 behaviour as FindByteWert, but works on the Int16Wert parse.
        /// </summary>
        public CRefListZuordnung FindInt16Wert(short int16Wert)
        {
            foreach (CRefListZuordnung zu in this)
            {
                if (zu.Int16Wert == int16Wert)
                    return zu;
            }
            return null;
        }

        /// <summary>
        /// An entry added by AddNull has a null Wert, so FindWert(null) returns the first such
        /// entry.
        /// </summary>
        public CRefListZuordnung FindWert(string strWert)
        {
            foreach (CRefListZuordnung zu in this)
            {
                if (zu.Wert == strWert)
                    return zu;
            }
            return null;
        }

        /// <summary>
        /// Appends an entry whose three fields are all null. Its ByteWert and Int16Wert are null.
        /// </summary>
        public void AddNull()
        {
            CRefListZuordnung zu = new CRefListZuordnung();
            this.Add(zu);
        }
    }
}
