/*
 * Lazily creates a single manager that reads the reference-list schema once through
 * ReferenzlistenHelper and passes named simpleType nodes to IsyRefList objects. If reading fails,
 * the manager stays closed: load returns false and GetTypes returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Evdania.Extran.IsybauXML;

namespace Evdania.Gui.Forms
{
    public class IsyReferenzlistenManager
    {
        private bool m_bOpen;
        private XmlDocument m_doc;
        private static IsyReferenzlistenManager _manager;

        /// <summary>
        /// The first call builds the instance and later calls return the same one; every call also
        /// hands it to EvdaniaListComboBoxIsy.
        /// </summary>
        public static IsyReferenzlistenManager GetInstance()
        {
            if (_manager == null)
            {
                _manager = new IsyReferenzlistenManager();
            }
            EvdaniaListComboBoxIsy.ReferenzlistenManager = _manager;
            return _manager;
        }

        /// <summary>
        /// Reached only through GetInstance; a read error is shown and leaves m_bOpen false instead
        /// of throwing.
        /// </summary>
        private IsyReferenzlistenManager()
        {
            try
            {
                m_doc = ReferenzlistenHelper.GetReferenzliste();
                m_bOpen = true;
            }
            catch (Exception ex) // XmlException, SchemaException, Exception
            {
                m_bOpen = false;
                System.Windows.Forms.MessageBox.Show("Error reading reflist.xsd. " + ex.Message);
            }
        }
        /// <summary>
        /// Returns false only when the manager is closed or the element lookup throws; when no
        /// simpleType has the name, it still returns true and leaves refList unchanged.
        /// </summary>
        public bool load(IsyRefList refList, string strName)
        {
            bool bRetVal = true;

            if(!this.m_bOpen)
                return false;

            XmlNodeList simpleTypeNodes;
            try
            {
                simpleTypeNodes = m_doc.GetElementsByTagName("simpleType");
            }
            catch (System.Xml.XPath.XPathException xex)
            {
                System.Windows.Forms.MessageBox.Show(xex.Message);
                return false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }

            bool bFound = false;
            if (simpleTypeNodes != null)
            {
				foreach (XmlNode simpleTypeNode in simpleTypeNodes)
				{
					foreach (XmlAttribute attrNode in simpleTypeNode.Attributes)
					{
						if (attrNode.Name == "name")
						{
							// Matches the exact InnerXml of the name attribute; the result of
							// refList.load is not passed on.
							if (attrNode.InnerXml == strName)
							{
								refList.load(simpleTypeNode, strName);
								bFound = true;
							}
						}

						// Stops at the first match, so only the first simpleType with that name is
						// loaded.
						if (bFound)
							break;
					}

					if (bFound)
						break;
				}
			}
            return bRetVal;
        }
        #region Methods

        /// <summary>
        /// Returns the name of each simpleType in document order, keeping duplicates.
        /// </summary>
        public List<string> GetTypes()
        {
            XmlNodeList simpleTypeNodes;
            List<string> types = new List<string>();
            if (!m_bOpen)
                return types;

            try
            {
                simpleTypeNodes = m_doc.GetElementsByTagName("simpleType");
            }
            catch (System.Xml.XPath.XPathException xex)
            {
                System.Windows.Forms.MessageBox.Show(xex.Message);
                return types;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return types;
            }
            if (simpleTypeNodes != null)
            {
                foreach (XmlNode simpleTypeNode in simpleTypeNodes)
                {
                    foreach (XmlAttribute attrNode in simpleTypeNode.Attributes)
                    {
                        if (attrNode.Name == "name")
                        {
                            types.Add(attrNode.InnerXml);
                        }
                    }
                }
            }

            return types;
        }

        #endregion
        }
}
