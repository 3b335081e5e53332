using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;

namespace Evdania.Extran.IsybauXML
{
    /// <summary>
    /// Loads the reference lists from the schema directory beside the assembly.
    /// </summary>
    public static class ReferenzlistenHelper
    {
        /// <summary>
        /// Liest die Referenzlisten von IsyBau ein und bereitet diese so auf, dass sie im System verwendet werden können.
        /// </summary>
        /// <returns>Dokument mit den Referenzlisten</returns>
        public static XmlDocument GetReferenzliste()
        {
            string strIsyRefList = Assembly.GetAssembly(typeof(ReferenzlistenHelper)).Location;
            // Cuts at the last separator of the platform, leaving the assembly's folder.
            strIsyRefList = strIsyRefList.Substring(0, strIsyRefList.LastIndexOf(Path.DirectorySeparatorChar));
            strIsyRefList += "\\Schema\\2406-referenzlisten.xsd";
            var fSchema = new FileInfo(strIsyRefList);
            if (!fSchema.Exists)
                throw new Exception(strIsyRefList + " not found.");

            return Open(strIsyRefList);
        }

        private static XmlDocument Open(string strDatei)
        {
            string doc = ReadFile(strDatei);
            XmlDocument myDoc = new XmlDocument();
            myDoc.LoadXml(doc);
            return myDoc;
        }

        private static string ReadFile(string strFile)
        {
            // Reads as ISO-8859-1 and strips the xsd prefix and the default namespace so that
            // queries work without a namespace manager.
            return new StreamReader(strFile, Encoding.GetEncoding(28591))
              .ReadToEnd()
              .Replace("xsd:", "")
              .Replace("xmlns=", "xmlns:n=")
              .Replace("<Schema>", "<n:Schema>")
              .Replace("</Schema>", "</n:Schema>");
        }
    }
}
