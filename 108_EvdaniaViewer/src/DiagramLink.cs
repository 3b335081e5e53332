/*
 * Represents one network edge in a GoDiagram view. It carries its kind, name and element type
 * number, a color taken from product settings, a tooltip filled from database tables, and a
 * context menu chosen by type. The constructor reads the product settings, applies the type color,
 * builds a DiagramMenuHandler and then fills the tooltip. The tooltip comes from this edge's row
 * in one of two static tables that are loaded by SQL from the Datenbank. ResetColor and SetColor
 * report the old color and then the new one to the main form's current database. Static helpers
 * find links by name in a GoDocument and switch their highlight on or off.
 */
using Evdania.Gui.Controls;
using Evdania.Viewer.Properties;
using Northwoods.Go;
using System;
using System.Data;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer
{
    public class DiagramLink : GoLabeledLink, IEvdaniaNetzElement, IEvdaniaNetzansichtLSLink
    {
        private ProduktabhaengigeEinstellung prodEinst;
        private string m_Art;
        private string m_Name;
        private int m_ElementtypNummer;
        /// <summary>
        /// Builds this link's menu. ResetMenueHandler replaces it as a whole, and other DiagramLink
        /// instances read it directly when several links are selected.
        /// </summary>
        private DiagramMenuHandler menu;
        private string stdTooltipText;
		/// <summary>
		/// Source of the tooltip queries. It is also the key that decides whether the static
		/// tooltip tables must be reloaded.
		/// </summary>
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
		/// Read-only here. Type 0 selects getKanteFarbe0 in ResetColor and makes IstRohr true; any
		/// other value gets the rest color.
		/// </summary>
		public int ElementtypNummer
		{
			get { return m_ElementtypNummer; }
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

		public DiagramLink(int ElementtypNummer, string art, string name, List<XmlNode> diagramme, Dictionary<int, XmlNode> infos, Datenbank db)
        {
            m_Art = art;
            m_Name = name;
            
            // Must be set before ResetColor below, which reads prodEinst to pick the color.
            this.prodEinst = db.CurrentMode.ProduktEinstellung;
            this.PenWidth = db.CurrentMode.ProduktEinstellung.KanteWidth;

            this.m_ElementtypNummer = ElementtypNummer;

            // The color bookkeeping inside goes to Program.MainForm.aktuelleDatenbank, a separate
            // reference from the db parameter.
            this.ResetColor();
            this.menu = new DiagramMenuHandler(ElementtypNummer, name, diagramme, infos, db);
            // SelectList makes this pen visible by setting Highlight.
            this.HighlightPen = new Pen(Brushes.Black, 2);
            this.HighlightPenColor = Color.Black;
            this.ToArrow = true;
            this.ToArrowLength = 2.5f;
            this.ToArrowShaftLength = 2.5f;
            this.ToArrowWidth = 1.5f;
            
			// A per-name color in DictKantenFarbe overrides the type color chosen by ResetColor.
			// It is assigned to PenColor directly.
			if (db.DictKantenFarbe.ContainsKey(name))
			{
				this.PenColor = db.DictKantenFarbe[name];
			}
			// Must be set before UpdateTooltipText, because the tooltip table properties query it.
			datenbank = db;
			UpdateTooltipText();
		}

		/// <summary>
		/// Fügt dem Tooltip Artikel, Name plus Kantendurchfluss oder zwei Profilparameter hinzu.
		/// </summary>
		private void UpdateTooltipText()
		{
			// Starts with "Art: Name". For Art "Haltung" it appends one line from the first row
			// whose NAME equals m_Name; a missing row or an unparsable value leaves only the first
			// line. Example: an EXTRAN row with DURCHFLUSS 0.12345 adds a line showing 0.123
			// cbm/s, with three decimals in the current culture.
			stdTooltipText = m_Art + ": " + m_Name;
			if (m_Art == "Haltung")
			{
				int profilart;
				string tabname;

				// EXTRAN mode reads the flow from MAXWERTHALTUNGEN. Every other program mode reads
				// profile data from ROHR.
				if (datenbank.CurrentMode.Programmname.Equals("EXTRAN"))
				{
					foreach (DataRow dr in TooltipTypeExtran.Rows)
					{
						tabname = dr["NAME"].ToString();
						if (tabname.Equals(m_Name))
						{
							double durchfluss;
							if (double.TryParse(dr["DURCHFLUSS"].ToString(), out durchfluss))
							{
								stdTooltipText = stdTooltipText + "\n  " + durchfluss.ToString("N03") + " cbm/s";
							}
							break;
						}
					}
				}
				else // k, H, K+
				{
					profilart = -1;
					foreach (DataRow dr in TooltipTypeElseFilled.Rows)
					{
						tabname = dr["NAME"].ToString();
						if (tabname.Equals(m_Name))
						{
							// If PROFILTYP does not parse, TryParse leaves profilart at 0, so the
							// row takes the two-value branch.
							int.TryParse(dr["PROFILTYP"].ToString(), out profilart);
							if (profilart == 1) // kreisförmig
							{
								double geometrie1;
								if (double.TryParse(dr["GEOM1"].ToString(), out geometrie1))
								{
									// GEOM1 is GEOMETRIE1 already multiplied by 1000 in the query.
									// For example, 0.3 becomes 300 and is printed as 300 after the
									// diameter label.
									stdTooltipText = stdTooltipText + "\n  " + Resources.Durchmesser_AbkFuerTooltip + "\t" + geometrie1.ToString("N00"); ;
								}
							}
							else // rechteckig
							{
								double geometrie1;
								double geometrie2;
								// Both values must parse or nothing is appended. For example, 1.2
								// and 0.8 become 1200 and 800 and show as "1,200 / 800", with the
								// culture's group separator.
								if (double.TryParse(dr["GEOM1"].ToString(), out geometrie1) && double.TryParse(dr["GEOM2"].ToString(), out geometrie2))
								{
									stdTooltipText = stdTooltipText + "\n  " + geometrie1.ToString("N00") + " / " + geometrie2.ToString("N00");
								}

							}
							break;
						}
					}
				}
			}

			// The built text becomes ToolTipText and replaces any text set through
			// SetNetzElementToolTip.
			this.ToolTipText = stdTooltipText;
		}
		
		/// <summary>
        /// ersetzt den MenuHandler mit den aktuellen Informapionen aus der XML-Datei
        /// </summary>
        /// <param name="diagramme"></param>
        /// <param name="infos"></param>
        public void ResetMenueHandler(List<XmlNode> diagramme, Dictionary<int, XmlNode> infos, Datenbank db)
        {
            // Only the menu is rebuilt. Name and type number stay, and the new handler looks up
            // infos by the stored type number.
            menu = new DiagramMenuHandler(this.m_ElementtypNummer, this.m_Name, diagramme, infos, db);
        }

        /// <summary>
        /// Initialisiert die Kantenfarbe anhand der Elementtypnummer (Rohrhaltung oder übrige Kanten)
        /// </summary>
        public void ResetColor()
        {
            // die aktuelle Farbe der DB mitteilen (ggf. abziehen)
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeAufgegeben(this);

            // The color switches between the two report calls. Reporting the old color before and
            // the new one after keeps the database's color counts in step with what is drawn.
            if (m_ElementtypNummer != 0)
            {
                PenColor = prodEinst.getKanteFarbeRest();
            }
            else
            {
                PenColor = prodEinst.getKanteFarbe0();
            }

            // die neue Farbe in der DB mitteilen (hinzufügen)
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeErhalten(this);
        }

        /// <summary>
        /// Methode ändert die Kantenfarbe
        /// </summary>
        /// <param name="farbe">Startelementfarbe</param>
        public void SetColor(Color farbe)
        {
            // die alte Farbe aus der DB abrechnen (abziehen)
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeAufgegeben(this);

            // Farbe für die Kante setzen
            PenColor = farbe;

            // die neue Farbe der DB hinzufügen
            if (Program.MainForm.aktuelleDatenbank != null)
                Program.MainForm.aktuelleDatenbank.InfoFarbeErhalten(this);
        }

        /// <summary>
        /// With one selected object, the own handler's menu is returned. With several, each
        /// selected DiagramLink, or labeled link whose SelectionObject is one, becomes a submenu
        /// titled "Art: Name", taken in backward selection order. Other selected objects, such as
        /// nodes, are skipped.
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
                    if (selObject is DiagramLink)
                    {
                        art = (selObject as DiagramLink).Art + ": " + (selObject as DiagramLink).Name;
                        // Reads the private menu field of another instance, which C# allows within
                        // the same class.
                        menuItems = (selObject as DiagramLink).menu.GetContextMenuItems(view);
                    }
                    else if (selObject is GoLabeledLink && ((selObject as GoLabeledLink).SelectionObject is DiagramLink))
                    {
                        art = ((selObject as GoLabeledLink).SelectionObject as DiagramLink).Art + ": " + ((selObject as GoLabeledLink).SelectionObject as DiagramLink).Name;
                        menuItems = ((selObject as GoLabeledLink).SelectionObject as DiagramLink).menu.GetContextMenuItems(view);
                    }
                    // An empty list, as an overview view yields, still adds the header item with
                    // no children.
                    if (menuItems != null)
                    {
                        newMenuItem = new MenuItem(art); // betreffenden Weg als Zwischenüberschrift einfügen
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
        /// Scans the document's objects in order and returns the first DiagramLink with an equal
        /// Name, or null if there is none. With duplicate names, the first one found wins.
        /// </summary>
        public static DiagramLink FindLink(string name, GoDocument document)
        {
            foreach (GoObject goObject in document)
            {
                if (goObject is DiagramLink && (goObject as DiagramLink).Name == name)
                {
                    return goObject as DiagramLink;
                }
            }
            return null;
        }

        /// <summary>
        /// Same lookup, typed as GoObject; null when no link matches.
        /// </summary>
        public static GoObject FindGoObject(string name, GoDocument document)
        {
            return FindLink(name, document);
        }

		/// <summary>
		/// Names without a matching link are skipped. Matching links are drawn with the highlight
		/// pen set in the constructor.
		/// </summary>
		public static void SelectList(List<string> liste, GoView view)
		{
			DiagramLink link;
			foreach (string kante in liste)
			{
				link = FindLink(kante, view.Document);
				if (link != null)
				{
					link.Highlight = true;
				}
			}
		}

		/// <summary>
		/// Each name runs its own FindLink scan, so n names cost n passes over the document.
		/// </summary>
		public static void DeSelectList(List<string> liste, GoView view)
		{
			foreach (string kante in liste)
			{
				DeSelect(kante, view);
			}
		}

		public static void DeSelect(string nameElement, GoView view)
		{
			DiagramLink link = FindLink(nameElement, view.Document);
			if (link != null)
			{
				link.Highlight = false;
			}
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
		/// Static caches shared by all DiagramLink instances. Each table remembers only the last
		/// Datenbank it came from, so alternating between two databases reloads on every switch.
		/// </summary>
		private static DataTable _dtTooltipExtran;
		private static DataTable _dtTooltipTypeElse;
		private static Datenbank _dbTooltipExtran;
		private static Datenbank _dbTooltipTypeElse;

		private DataTable TooltipTypeExtran
		{
			get
			{
				if (_dtTooltipExtran == null || _dbTooltipExtran != datenbank)
				{
					// Static field, so the query runs once per Datenbank. Every later
					// DiagramLink built with the same Datenbank reuses that table.
					// ResetTooptip does not reload it.
					_dtTooltipExtran = datenbank.DB.GetTableBySQL("SELECT NAME, DURCHFLUSS FROM MAXWERTHALTUNGEN");
					_dbTooltipExtran = datenbank;
				}
				return _dtTooltipExtran;
			}
		}

		private DataTable TooltipTypeElseFilled
		{
			get
			{
				if (_dtTooltipTypeElse == null || _dbTooltipTypeElse != datenbank)
				{
					// GEOMETRIE1 and GEOMETRIE2 are scaled by 1000 in SQL so the tooltip can print
					// them as whole numbers.
					_dtTooltipTypeElse = datenbank.DB.GetTableBySQL("SELECT NAME, PROFILTYP, GEOMETRIE1 * 1000 AS GEOM1, GEOMETRIE2 * 1000 AS GEOM2 FROM ROHR");
					_dbTooltipTypeElse = datenbank;
				}
				return _dtTooltipTypeElse;
			}
		}
		#endregion
		#region Interface IEvdaniaNetzansichtLSLink

		public IEvdaniaNetzansichtLSNode FromEvdaniaNode
		{
			// The as cast yields null when the end node is missing or is not a DiagramNode.
			get { return this.FromNode as DiagramNode; }
		}

		public IEvdaniaNetzansichtLSNode ToEvdaniaNode
		{
			get { return this.ToNode as DiagramNode; }
		}

		/// <summary>
		/// Same test as ResetColor: only type 0 counts as a pipe.
		/// </summary>
		public bool IstRohr
		{
			get 
			{
				if (this.ElementtypNummer==0)
				{
					return true;
				}
				return false; 
			}
		}
		#endregion
	}
}
