/*
 * Holds a reference list read from an XML schema simpleType. Each enumeration becomes an
 * IsyRefListZuordnung with a value text and a meaning text. IsyRefListZuordnungList searches these
 * entries by string, byte or Int16 value. IsyRefList.load fills the list from a node whose first
 * attribute equals the requested name, and getShowString chooses which texts to display using the
 * list-box and tooltip settings. Zuordnung stays null until a load finds enumerations.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;

namespace Evdania.Gui.Forms
{
    public class IsyRefListZuordnung
    {
        /// <summary>
        /// Written directly by IsyRefList.load; the properties below only read them.
        /// </summary>
        public string m_strWert;
        public string m_strBedeutung;
        public string m_strBemerkung;

        public string Wert
        {
            get
            {
                return this.m_strWert;
            }
        }

        public string Bedeutung
        {
            get
            {
                return this.m_strBedeutung;
            }
        }
        public string Bemerkung
        {
            get
            {
                return this.m_strBemerkung;
            }
        }
        public string WertBedeutung
        {
            get
            {
                // Example: Wert "A" and Bedeutung "Text" give "A Text"; an entry from AddNull
                // gives " ".
                return this.m_strWert + " " + this.m_strBedeutung;
            }
        }
        public byte? ByteWert
        {
            get
            {
                // Null value text, as in an AddNull entry, gives null; text that byte.Parse
                // rejects, such as "abc" or "300", gives 0 and then compares equal to a real 0.
                if (this.m_strWert == null)
                    return null;
                try
                {
                    byte value = byte.Parse(this.m_strWert);
                    return value;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
        public Int16? Int16Wert
        {
            get
            {
                // Same rule for Int16: null stays null, and unparsable or out-of-range text such
                // as "40000" becomes 0.
                if (this.m_strWert == null)
                    return null;
                try
                {
                    Int16 value = Int16.Parse(this.m_strWert);
                    return value;
                }
                catch (Exception)
                {
                    return 0;
                }
            }
        }
    }

    public class IsyRefListZuordnungList : List<IsyRefListZuordnung>
    {
        public IsyRefListZuordnungList(int size)
            : base(size)
        {
        }
        /// <summary>
        /// Linear search in list order: the first match wins, so a later duplicate is never
        /// returned, and no match gives null.
        /// </summary>
        public IsyRefListZuordnung FindByteWert(byte byteWert)
        {
            foreach (IsyRefListZuordnung zuordnung in this)
            {
                if (zuordnung.ByteWert == byteWert)
                    return zuordnung;
            }
            return null;
        }
        public IsyRefListZuordnung FindInt16Wert(Int16 int16Wert)
        {
            foreach (IsyRefListZuordnung zuordnung in this)
            {
                if (zuordnung.Int16Wert == int16Wert)
                    return zuordnung;
            }
            return null;
        }
        /// <summary>
        /// Exact ordinal comparison; FindWert(null) finds an entry added by AddNull.
        /// </summary>
        public IsyRefListZuordnung FindWert(string strWert)
        {
            foreach (IsyRefListZuordnung zuordnung in this)
            {
                if (zuordnung.Wert == strWert)
                    return zuordnung;
            }
            return null;
        }
        public void AddNull()
        {
            // An entry with every field null, standing for no value; its ByteWert and Int16Wert
            // are null and never match a number.
            IsyRefListZuordnung Null_zu = new IsyRefListZuordnung();
            this.Add(Null_zu);
        }
    }
    public class IsyRefList
    {
        /// <summary>
        /// Replaced as a whole on each successful load, so entries are never appended across loads.
        /// </summary>
        private IsyRefListZuordnungList m_colZuordnung;
        public RefList_ShowString m_ShowInListBox;
        public RefList_ShowString m_ShowAsToolTip;
        // Properties
        public IsyRefListZuordnungList Zuordnung { get { return m_colZuordnung; } }

        #region Methods

        private string getListBoxString(int iIdx)
        {
            return getShowString(true, iIdx);
        }

        private string getToolTipString(int iIdx)
        {
            return getShowString(false, iIdx);
        }

        private bool load(XmlDocument xmlDoc, string strName)
        {
            return true;
        }

        /// <summary>
        /// Returns false only after an exception has been shown in a message box. A node whose
        /// first attribute differs from strName, or a node that is null, changes nothing and
        /// returns true.
        /// </summary>
        public bool load(XmlNode xmlNode, string strName)
        {
            bool bRetVal = true;

            if (xmlNode != null)
            {
                // Compares the first attribute, whatever its name, against the requested list
                // name.
                if (xmlNode.Attributes.Item(0).Value == strName)
                {
                    try
                    {
                        XmlNodeList enumarationNodes;
                        // Searches only the direct children of the node; without a restriction
                        // child, the earlier list, or null, stays in place.
                        XmlNode restrictionNodes = xmlNode.SelectSingleNode("child::restriction");
                        if (restrictionNodes != null)
                        {
                             enumarationNodes = restrictionNodes.SelectNodes("child::enumeration");
                            if (enumarationNodes != null)
                            {
                                this.m_colZuordnung = new IsyRefListZuordnungList(enumarationNodes.Count);
                                foreach (XmlNode enumNode in enumarationNodes)
                                {
                                    IsyRefListZuordnung zuordnung = new IsyRefListZuordnung();
                                    // The value comes from the first attribute and the meaning
                                    // from the text of the first grandchild; for example
                                    // <enumeration
                                    // value="A"><annotation><documentation>Text</documentation></annotation></enumeration>
                                    // gives "A" and "Text". Bemerkung is always empty.
                                    zuordnung.m_strWert = enumNode.Attributes.Item(0).Value;
                                    zuordnung.m_strBedeutung = enumNode.FirstChild.FirstChild.InnerText;
                                    zuordnung.m_strBemerkung = "";
                                    this.m_colZuordnung.Add(zuordnung);
                                }
                            }
                        }

                        bRetVal = true;
                    }
                    catch (System.Xml.XPath.XPathException xex)
                    {
                        System.Windows.Forms.MessageBox.Show(xex.Message);
                        bRetVal = false;
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message);
                        bRetVal = false;
                    }
                }
            }

            return bRetVal;

        }

        /// <summary>
        /// An index outside the list throws from the indexer; a display mode not listed in the
        /// switch returns an empty string.
        /// </summary>
        private string getShowString(bool bListBox, int iIdx)
        {
            string strRetVal = "";
            RefList_ShowString enumWelcheAnzeigeart;
            if (bListBox)
            {
                enumWelcheAnzeigeart = this.m_ShowInListBox;
            }
            else
            {
                enumWelcheAnzeigeart = this.m_ShowAsToolTip;
            }
            IsyRefListZuordnung zuordnung = this.m_colZuordnung[iIdx];
            switch (enumWelcheAnzeigeart)
            {
                case RefList_ShowString.Wert:
                    strRetVal = zuordnung.m_strWert;
                    break;
                case RefList_ShowString.Bedeutung:
                    strRetVal = zuordnung.m_strBedeutung;
                    break;
                case RefList_ShowString.Bemerkung:
                    strRetVal = zuordnung.m_strBemerkung;
                    break;
                case RefList_ShowString.WertBedeutung:
                    strRetVal = zuordnung.m_strWert + " " + zuordnung.m_strBedeutung;
                    break;
                case RefList_ShowString.WertBemerkung:
                    strRetVal = zuordnung.m_strWert + " " + zuordnung.m_strBemerkung;
                    break;
            };
            return strRetVal;
        }

        #endregion
    }
}
