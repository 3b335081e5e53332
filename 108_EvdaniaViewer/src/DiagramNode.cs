/*
 * Represents one network node in a GoDiagram view. It carries its kind, name and element type
 * number, a fill color from product settings, a tooltip filled from the database, and a context
 * menu chosen by type. The constructor sizes the node from product settings, colors it by type,
 * builds a DiagramMenuHandler and then fills the tooltip. The tooltip comes from the node's row in
 * one of two static tables cached per Datenbank. ResetColor and SetColor report the old color and
 * then the new one to the main form's current database. Static helpers find nodes by name and list
 * the links at a node.
 */
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Properties;
using Northwoods.Go;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer
{
    public class DiagramNode : GoBasicNode, IEvdaniaNetzElement, IEvdaniaNetzansichtLSNode
    {
        private ProduktabhaengigeEinstellung prodEinst;
        private string m_Art;
        private string m_Name;
        private int m_ElementtypNummer;
        private DiagramMenuHandler menu;
        private string stdTooltipText;
		private Datenbank datenbank;

        #region Properties

        public string Art
        {
            get { return m_Art; }
            set { m_Art = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

		/// <summary>
		/// Settable here, but the fill only follows a new value once ResetColor is called.
		/// </summary>
		public int ElementtypNummer
        {
            get { return m_ElementtypNummer; }
			set { m_ElementtypNummer = value; }
		}

		internal DiagramMenuHandler MenueHandler
		{
			get { return menu; }
		}
		#endregion

		#region Interface IEvdaniaNetzElement
		/// <summary>
		/// Beim Aufruf wird der StandardTooltipText gesetzt
		/// </summary>
		public string StandardTooltipText
		{
			get { return stdTooltipText; }
		}
		#endregion

		/// <summary>
		/// One Pen with an empty color, shared by every node drawn without a border.
		/// </summary>
		private static Pen emptyPen = new Pen(Color.Empty);

        public DiagramNode(int ElementtypNumber, string art, string name, List<XmlNode> diagramme, Dictionary<int, XmlNode> infos, Datenbank db)
        {
            // Must be set first, because the size, the border choice and ResetColor all read it.
            this.prodEinst = db.CurrentMode.ProduktEinstellung;
            this.AutoRescales = true;
            // Gives a square of KnotenSize on each side, resized around the current location.
            this.SetSizeKeepingLocation(new SizeF(prodEinst.KnotenSize, prodEinst.KnotenSize));
            this.Port.Style = GoPortStyle.None;

            this.m_ElementtypNummer = ElementtypNumber;

            this.ResetColor();

            // Copies the type color into BrushForeColor. The per-name color below changes only
            // BrushColor, so the fore color keeps the type color.
            this.Shape.BrushForeColor = this.Shape.BrushColor;

            if (!prodEinst.KnotenMitUmrandung)
            {
                Pen = emptyPen;
            }

            m_Art = art;
            m_Name = name;
            menu = new DiagramMenuHandler(ElementtypNumber, name, diagramme, infos, db);
            if (db.DictKnotenFarbe.ContainsKey(name))
            {
                this.Shape.BrushColor = db.DictKnotenFarbe[name];
            }
			// Must be set before UpdateTooltipText, whose table properties query it.
			datenbank = db;
			UpdateTooltipText();
		}

		/// <summary>
		/// Fügt dem Tooltip Artikel, Name und bei Schächten Deckel- und Sohlhöhe hinzu.
		/// </summary>
		private void UpdateTooltipText()
		{
			// Any exception, such as one from Equals on a null Art, is logged and leaves
			// ToolTipText unchanged.
			try
			{

				stdTooltipText = m_Art + ": " + m_Name;
				// Only Art "Schacht" gets extra lines, taken from the first row whose NAME equals
				// m_Name. Both values must parse, or neither is added.
				if (m_Art.Equals("Schacht"))
				{
					string tabname;
					if (datenbank.CurrentMode.Programmname.Equals("EXTRAN"))
					{
						foreach (DataRow dr in TooltipTypeExtran.Rows)
						{
							tabname = dr["NAME"].ToString();
							if (tabname.Equals(m_Name))
							{
								double wasserstand;
								double wasserstandsohle;
								if (double.TryParse(dr["WASSERSTAND"].ToString(), out wasserstand) && double.TryParse(dr["WASSERSTANDSOHLE"].ToString(), out wasserstandsohle))
								{
									// Example: WASSERSTAND 101.456 and WASSERSTANDSOHLE 1.2 add
									// lines showing 101.46 m NN and 1.20 m, using the current
									// culture's decimal separator.
									stdTooltipText = stdTooltipText + "\n  " + wasserstand.ToString("N02") + " m NN" + "\n  " + wasserstandsohle.ToString("N02") + " m";
								}
								break;
							}
						}
					}
					else
					{
						foreach (DataRow dr in TooltipTypeElseFilled.Rows)
						{
							tabname = dr["NAME"].ToString();
							if (tabname.Equals(m_Name))
							{
								double deckelhoehe;
								double sohlhoehe;
								if (double.TryParse(dr["DECKELHOEHE"].ToString(), out deckelhoehe) && double.TryParse(dr["SOHLHOEHE"].ToString(), out sohlhoehe))
								{
									// Each value goes on its own line after its resource label and
									// a tab, with two decimals.
									stdTooltipText = stdTooltipText + "\n  " + Resources.Deckelhoehe_AbkFuerTooltip + "\t" + deckelhoehe.ToString("N02") + "\n  " + Resources.Sohlhoehe_AbkFuerTooltip + "\t" + sohlhoehe.ToString("N02");
								}
								break;
							}
						}
					}
				}

				this.ToolTipText = stdTooltipText;
			}
			catch (Exception ex)
			{
				Logger.Log.Message(ex);
			}
		}

		/// <summary>
        /// ersetzt den MenuHandler mit den aktuellen Informapionen aus der XML-Datei
        /// </summary>
        /// <param name="diagramme"></param>
        /// <param name="infos"></param>
        public void ResetMenueHandler(List<XmlNode> diagramme, Dictionary<int, XmlNode> infos, Datenbank db)
        {
            // Replaces only the menu. A changed ElementtypNummer is used here for the info lookup.
            menu = new DiagramMenuHandler(this.m_ElementtypNummer, this.m_Name, diagramme, infos, db);
        }

        /// <summary>
        /// With one selected object, this node's own menu is shown. With several, each selected
        /// DiagramNode becomes a submenu titled "Art: Name", taken in backward selection order;
        /// links and other objects are skipped.
        /// </summary>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            if (view.Selection.Count == 1)
            {
                return menu.GetContextMenu(view);
            }
            else
            {
                GoContextMenu cm = new GoContextMenu(view);
                string art;
                List<MenuItem> menuItems;
                MenuItem newMenuItem;
                foreach (GoObject selObject in view.Selection.Backwards)
                {
                    art = "";
                    menuItems = null;
                    if (selObject is DiagramNode)
                    {
                        art = (selObject as DiagramNode).Art + ": " + (selObject as DiagramNode).Name;
                        menuItems = (selObject as DiagramNode).menu.GetContextMenuItems(view);
                    }
                    if (menuItems != null)
                    {
                        newMenuItem = new MenuItem(art); // betreffenden Knoten als Zwischenüberschrift einfügen
                        cm.MenuItems.Add(newMenuItem);
                        foreach (MenuItem item in menuItems)
                        {
                            newMenuItem.MenuItems.Add(item);
                        }
                    }
                }
                return cm;
            }
        }

        /// <summary>
        /// Initialisiert die Knotenfarbe anhand der Elementtypnummer
        /// </summary>
        public void ResetColor()
        {
            // die aktuelle Farbe der DB mitteilen (ggf. abziehen)
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeAufgegeben(this);

            // Type 2 gets getKnotenFarbe2 and every other type the rest color. The report calls
            // around this step keep the database's color counts matching the drawn fill.
            if (m_ElementtypNummer == 2)
            {
                Shape.BrushColor = prodEinst.getKnotenFarbe2();
            }
            else
            {
                Shape.BrushColor = prodEinst.getKnotenFarbeRest();
            }

            // die neue Farbe in der DB mitteilen (hinzufügen)
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeErhalten(this);
        }

        public void SetColor(Color farbe)
        {
            // die alte Farbe aus der DB abrechnen (abziehen)
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeAufgegeben(this);

            // die Farbe des Knotens setzen. 
            Shape.BrushColor = farbe;

            // die neue Farbe der DB hinzufügen 
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeErhalten(this);
        }

        /// <summary>
        /// Scans the document's objects in order; the first DiagramNode with an equal Name wins,
        /// and null is returned when none matches.
        /// </summary>
        public static DiagramNode FindNode(string name, GoDocument document)
        {
            foreach (GoObject goObject in document)
            {
                if (goObject is DiagramNode && (goObject as DiagramNode).Name == name)
                {
                    return goObject as DiagramNode;
                }
            }
            return null;
        }

		/// <summary>
		/// Collects the names of all links at knoten except kanteKnown, in the order of
		/// knoten.Links. A null knoten gives an empty list, and a null kanteKnown keeps every link.
		/// Example: links K1, K2, K3 with kanteKnown K2 give [K1, K3].
		/// </summary>
		internal static List<string> GetAlleAnderenKanten(DiagramNode knoten, DiagramLink kanteKnown)
		{
			List<string> kanten = new List<string>();
			if (knoten != null)
			{
				GoLabeledLink gll;
				foreach (IGoLink link in knoten.Links)
				{
					// A hard cast, so every link at the node must be a GoLabeledLink.
					gll = (GoLabeledLink)link;
                    if (kanteKnown == null || gll != kanteKnown)
                    {
                        kanten.Add((gll as DiagramLink).Name);
                    }
				}
			}
            return kanten;
		}

        #region Interface IEvdaniaNetzElement
        public string GetNetzElementToolTip(GoView view)
        {
            // Der Aufruf per Base ergibt NullAntwort
            return this.GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            this.ToolTipText = tooltipText;
        }

        public void ResetTooptip()
        {
            this.UpdateTooltipText();
        }

		/// <summary>
		/// Static caches shared by all nodes. Each remembers only the last Datenbank it was loaded
		/// from, tracked separately for the EXTRAN table and the other table.
		/// </summary>
		private static DataTable _dtTooltipExtran;
		private static DataTable _dtTooltipTypeElse;
		private static Datenbank tooltipElseDB;
		private static Datenbank tooltipDB;

		private DataTable TooltipTypeExtran
		{
			get
			{
				// A different Datenbank reloads the table; ResetTooptip reuses the cached rows.
				if (_dtTooltipExtran == null || datenbank != tooltipDB)
				{
					// Static field: loaded once per Datenbank, then shared by its DiagramNode instances.
					_dtTooltipExtran = datenbank.DB.GetTableBySQL("SELECT NAME, WASSERSTAND, WASSERSTANDSOHLE FROM MAXWERTSCHACHT");
					tooltipDB = datenbank;
				}
				return _dtTooltipExtran;
			}
		}

		private DataTable TooltipTypeElseFilled
		{
			get
			{
				if (_dtTooltipTypeElse == null || datenbank != tooltipElseDB)
				{
					_dtTooltipTypeElse = datenbank.DB.GetTableBySQL("SELECT NAME, DECKELHOEHE, SOHLHOEHE FROM SCHACHT");
					tooltipElseDB = datenbank;
				}
				return _dtTooltipTypeElse;
			}
		}
		#endregion
		#region Interface IEvdaniaNetzansichtLSNode

		public List<IEvdaniaNetzansichtLSLink> ListIthwLinks
		{
			get 
			{
				// A new list is built on each read, so changes to it do not touch the node's
				// links.
				List<IEvdaniaNetzansichtLSLink> links = new List<IEvdaniaNetzansichtLSLink>();
				GoLabeledLink gll;
				foreach (IGoLink link in this.Links)
				{
					// Only links that implement IEvdaniaNetzansichtLSLink are returned.
					gll = (GoLabeledLink)link;
					if (gll is IEvdaniaNetzansichtLSLink)
					{
						links.Add(gll as IEvdaniaNetzansichtLSLink);
					}
				}
				return links;
			}
		}
		#endregion
	}
}
