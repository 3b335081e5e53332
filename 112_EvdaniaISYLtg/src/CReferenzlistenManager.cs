/*
 * Loads a reference-list XSD once when the object is built, then fills CRefList objects from its
 * simpleType definitions by name. The constructor finds and opens the file. open reads it through
 * readFile, which changes the namespace text so plain tag names can be searched, and parses it
 * into m_doc. load works only after a successful open, because it checks m_bOpen.
 */
using System;
using System.IO;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.ISYLtg
{
	/// <summary>
	/// Exemplarische Klasse für den Zugriff auf das Xml-Dokument mit den Referenzlisten
	/// </summary>
	public class CReferenzlistenManager
	{
		/// <summary>
		/// Konstruktor ohne Parameter wird der Dateiname aus der Schemadatei
		/// und dem Standardunterverzeichnis abgeleitet
		/// </summary>

		public CReferenzlistenManager()
		{
			// Builds the path from the assembly's folder, cut at the last backslash, plus
			// Schema\2406-referenzlisten.xsd. If the file is missing, m_bOpen stays false and
			// every later load returns false.
			string strFilename = System.Reflection.Assembly.GetAssembly(GetType()).Location;
			strFilename = strFilename.Substring(0,strFilename.LastIndexOf("\\"));
			strFilename+="\\Schema\\2406-referenzlisten.xsd";

			FileInfo fInfo = new FileInfo(strFilename);
			if(!fInfo.Exists)
			{
				m_strDatei = "";
				System.Windows.Forms.MessageBox.Show(strFilename+" not found.");
				return;
			}
			else
				m_strDatei = strFilename;

			bool bOk = open(m_strDatei);
			if(bOk)
				m_bOpen = true;
			else
				System.Windows.Forms.MessageBox.Show("Error reading reflist.xsd.");

		}

		////////////////////////////////////////////////////////////////////////

		#region Deklarationen
		/// <summary>
		/// Dateiname der Definitionsdatei mit den Referenzlisten
		/// </summary>
		string m_strDatei;
		bool m_bOpen;
		XmlDocument	m_doc;
		#endregion

		#region private Member

		private bool open(string strDatei)
		{
			bool bOk=true;

			// An empty argument falls back to the file name stored by the constructor.
			if(strDatei.Length==0)
				if(m_strDatei.Length>0)
					strDatei=m_strDatei;


			FileInfo fInfo = new FileInfo(strDatei);
			if(!fInfo.Exists)
			{
				System.Windows.Forms.MessageBox.Show(strDatei + " not found.");
				return false;
			}


			try
			{
				// If reading fails, readFile returns "", and LoadXml then throws an XmlException,
				// which is caught below and returns false.
				string strFile = readFile(strDatei);
				m_doc = new XmlDocument();
				m_doc.LoadXml(strFile);
			}
			catch(System.Xml.XmlException e)
			{
				System.Windows.Forms.MessageBox.Show(e.Message);
				return false;
			}

			return bOk;
		}

		#endregion

		public bool load(CRefList refList,string strName)
		{
			bool bOk = true;

			if(!m_bOpen)
				return false;

			XmlNodeList xmlColl;
			try
			{
                // This bare name matches only because readFile removed the "xsd:" prefixes.
                xmlColl = m_doc.GetElementsByTagName("simpleType");
			}
			catch(System.Xml.XPath.XPathException e)
			{System.Windows.Forms.MessageBox.Show(e.Message);return false;}
			catch(Exception e)
			{ System.Windows.Forms.MessageBox.Show(e.Message);return false;}
				
			bool bFound = false;
			if(xmlColl!=null)
			{
				foreach(XmlNode xmlNode in xmlColl)
				{
					foreach(XmlAttribute xmlAttr in xmlNode.Attributes)
					{
						// Only the first simpleType whose name attribute equals strName is loaded.
						// Both breaks stop the search there. The result of refList.load is not
						// passed on, and the method returns true even when no match is found.
						if(xmlAttr.Name=="name" && xmlAttr.InnerXml==strName)
						{
							refList.load(xmlNode,strName);
							bFound = true;
						}
                        if(bFound)
                            break;
					}
                    if(bFound)
                        break;
				}
			}

			return bOk;

		}

		private string readFile(string strFile)
		{
			string strFileContent;
			StreamReader sr;
		
			try
			{
				// Reads the file as code page 28591 (ISO-8859-1).
				sr = new StreamReader(strFile,Encoding.GetEncoding(28591));
				strFileContent  = sr.ReadToEnd();
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message);
				return "";
			}
			// Removes every "xsd:" prefix and binds the default namespace to prefix n. Unprefixed
			// elements then belong to no namespace, so GetElementsByTagName can match them by
			// local name.
			strFileContent = strFileContent.Replace("xsd:","");
			strFileContent = strFileContent.Replace("xmlns=","xmlns:n=");
			strFileContent = strFileContent.Replace("<Schema>","<n:Schema>");
			strFileContent = strFileContent.Replace("</Schema>","</n:Schema>");
			return strFileContent;
		}
	}
}
