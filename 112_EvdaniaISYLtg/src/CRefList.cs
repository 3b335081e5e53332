/*
 * Holds one reference list as a list of value–meaning entries, read from the enumeration children
 * of a schema simpleType node. It also builds display text for an entry in one of two modes, one
 * for a list box and one for a tooltip. CReferenzlistenManager finds the matching node and passes
 * it to the public load.
 */
using System;
using System.Xml;

namespace Evdania.ISYLtg
{
    /// <summary>
    /// Datenstruktur für eine einzelne Referenzliste
    /// </summary>
	public class CRefList
	{
		public CRefList()
		{
		}
		////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// Zuordnungen für diese Referenzliste (Code-Indizes)
		/// </summary>
		private CRefListZuordnungList		m_colZuordnung;

		////////////////////////////////////////////////////////////////////////
		// properties

		public CRefListZuordnungList Zuordnung
		{
			// Stays null until load has found a restriction element with enumerations.
			get{ return m_colZuordnung;}
		}

		/// <summary>
		/// These fields pick which parts of an entry getShowString joins. The list box and the
		/// tooltip can each use a different mode.
		/// </summary>
		public RefList_ShowString m_ShowInListBox;
		public RefList_ShowString m_ShowAsToolTip;

		////////////////////////////////////////////////////////////////////////

		private string getListBoxString(int iIdx)
		{
			return getShowString(true,iIdx);
		}

		private string getToolTipString(int iIdx)
		{
			return getShowString(false,iIdx);
		}

		private bool load(XmlDocument xmlDoc,string strName)
		{
			bool bOk = true;
			return bOk;
		}

		/// <summary>
		/// Does nothing and returns true when xmlNode is null or its first attribute value is not
		/// strName. In that case any list loaded before is kept.
		/// </summary>
		public bool load(XmlNode xmlNode,string strName)
		{
			bool bOk = true;

			if(xmlNode != null &&  xmlNode.Attributes.Item(0).Value==strName)
			{
				try 
				{
					XmlNodeList xmlColl;
					XmlNode node = xmlNode.SelectSingleNode("child::restriction");
					if(node!=null)
					{
						xmlColl = node.SelectNodes("child::enumeration");
						if(xmlColl != null)
						{
							// Starts a new list with room for every enumeration, so a second
							// successful load replaces the entries instead of adding to them.
							m_colZuordnung = new CRefListZuordnungList(xmlColl.Count);
							foreach(XmlNode xmlSel in xmlColl)
							{
								CRefListZuordnung refZuordn = new CRefListZuordnung();
								// Each entry takes the first attribute of its enumeration as Wert
								// and the text of the first grandchild node as Bedeutung.
								// Bemerkung is always empty. A node with a missing part throws
								// here, and the catch below shows a message box and returns false.
								refZuordn.m_strWert = xmlSel.Attributes.Item(0).Value;
								refZuordn.m_strBedeutung = xmlSel.FirstChild.FirstChild.InnerText;
								refZuordn.m_strBemerkung = "";
								m_colZuordnung.Add(refZuordn);	
							}
						}
					}

					bOk = true;
				}
				catch(System.Xml.XPath.XPathException e)
				{System.Windows.Forms.MessageBox.Show(e.Message);bOk =false;}
				catch(Exception e)
				{System.Windows.Forms.MessageBox.Show(e.Message);bOk = false;}
			}

			return bOk;
		}

		private string getShowString(bool bListBox, int iIdx)
		{
			string strShow="";
			RefList_ShowString showString = 
				bListBox ? m_ShowInListBox : m_ShowAsToolTip;
			// Needs a loaded list and a valid index. Combined modes put one space between the
			// parts, so Wert "A" with Bedeutung "B" gives "A B". A mode not listed returns "".
			CRefListZuordnung refZuord = m_colZuordnung[iIdx];
			switch(showString)
			{
				case RefList_ShowString.Wert:
					strShow = refZuord.m_strWert;
					break;
				case RefList_ShowString.Bedeutung:
					strShow = refZuord.m_strBedeutung;
					break;
				case RefList_ShowString.Bemerkung:
					strShow = refZuord.m_strBemerkung;
					break;
				case RefList_ShowString.WertBedeutung:
					strShow = refZuord.m_strWert+" "+refZuord.m_strBedeutung;
					break;
				case RefList_ShowString.WertBemerkung:
					strShow = refZuord.m_strWert+" "+refZuord.m_strBemerkung;
					break;
			}
			return strShow;
		}
	}
}
