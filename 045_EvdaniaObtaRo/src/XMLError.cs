using System;
using System.Xml.Schema;
using Evdania.ObtaRo.Properties;

namespace Evdania.ObtaRo
{
    /// <summary>
    /// Container class for keeping records of entries of the XMLError List.
    /// </summary>
    public class XMLError
    {
        /// <summary>
        /// XPath of the error found in the XML file.
        /// </summary>
        private string m_strXPath;
        /// <summary>
        /// Text of the error encountered.
        /// </summary>
        private string m_strError;
        /// <summary>
        /// Line number the error was found in.
        /// </summary>
        private long m_lRow;
        /// <summary>
        /// Type of the error found (Error or Warning).
        /// </summary>
        private XmlSeverityType m_severity;

        /// <summary>
        /// Gets and sets the XPath of the error found.
        /// </summary>
        public string XPath
        {
            get { return m_strXPath; }
            set { m_strXPath = value; }
        }

        /// <summary>
        /// Gets and sets the error text.
        /// </summary>
        public string ErrorMsg
        {
            get { return m_strError; }
            set { m_strError = value; }
        }

        /// <summary>
        /// Gets and sets the row the error was found in.
        /// </summary>
        public long Row
        {
            get { return m_lRow; }
            set { m_lRow = value; }
        }

        /// <summary>
        /// Gets and sets the severity of the error.
        /// </summary>
        public XmlSeverityType Severity
        {
            get { return m_severity; }
            set { m_severity = value; }
        }

        /// <summary>
        /// Gets the description of the severity. In case of a validation error the text for "Error" is returned,
        /// otherwise the text for "Warning".
        /// </summary>
        public String SeverityDescription
        {
            get
            {
                // Every severity other than Error, that is Warning, gets the warning text.
                if (m_severity == XmlSeverityType.Error)
                    return Resource.Fehler;
                else
                    return Resource.Warnung;
            }
        }

        /// <summary>
        /// Constructor for the XMLError Class.
        /// </summary>
        /// <param name="lRow">Line the error was found in.</param>
        /// <param name="strError">The error message.</param>
        /// <param name="severity">The type of the error (Error or Warning).</param>
        /// <param name="strXPath">The XPath of the error.</param>
        public XMLError(long lRow, string strError, XmlSeverityType severity, string strXPath)
        {
            // Values are stored exactly as given, without any checks.
            m_strXPath = strXPath;
            m_lRow = lRow;
            m_strError = strError;
            m_severity = severity;
        }
    }
}
