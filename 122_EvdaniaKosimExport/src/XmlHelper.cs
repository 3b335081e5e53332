/*
 * Switches the KOSIM version recorded in a kdtx XML file between 7.7 and 7.8. ChangeVersion reads
 * the version attribute of the kosim element under invent, and rewrites and saves the file only
 * when the value must change.
 */
using System;
using System.Xml;

namespace Evdania.Kosim.Export
{    
    /// <summary>
    /// Helper class for accessing Xml Documents.
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        ///  Constructor.
        /// </summary>
        public XmlHelper()
        {
        }
        /// <summary>
        /// Changes the Kosim Version for the export
        /// </summary>
        /// <param name="eKosimVersion">eKosimVersion</param>
        public void ChangeVersion(EKosimVersion eKosimVersion, string strFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(strFile);
            bool bChanged = false;
            XmlNode kosim = xmlDoc.SelectSingleNode("//invent/kosim");
            if (kosim != null)
            {
                string strKosim = kosim.Attributes?["version"]?.Value;
                // A kosim element without a version attribute is an error, while a missing kosim
                // element leaves the file untouched.
                if (string.IsNullOrEmpty(strKosim))
                {
                    throw new Exception("'version' in kdtx Datei nicht gefunden."); 
                }
                //7.8.2
                if (strKosim.Contains("7.8"))
                {
                    // A value containing 7.8 becomes 7.7.1 for a 7.7 target, and one containing
                    // 7.7 becomes 7.8.2 for a 7.8 target. A version that already matches the
                    // target, or any other value, stays as it is.
                    if (eKosimVersion == EKosimVersion.KOSIM77)
                    {
                        kosim.Attributes["version"].Value = "7.7.1";
                        bChanged = true;
                    }
                }
                else if (strKosim.Contains("7.7") && eKosimVersion == EKosimVersion.KOSIM78)
                {
                    kosim.Attributes["version"].Value = "7.8.2";
                    bChanged = true;
                }
            }
            // Saving only on change leaves the file as it was otherwise.
            if (bChanged)
            {
                xmlDoc.Save(strFile);
            }
        }

        /// <summary>
        /// Returns a node's text, throwing when the node is missing or its text is empty.
        /// </summary>
        private string GetNodeValue(XmlNode node)
        {
            if (node != null)
            {
                if (string.IsNullOrEmpty(node.InnerText))
                    throw new System.Exception(string.Format("Error : Node {0} has no value", node.OuterXml));
                else
                    return node.InnerText;
            }
            throw new System.Exception(string.Format("Error : A required node in the xml document doesn't exist"));
        }
    }
}
