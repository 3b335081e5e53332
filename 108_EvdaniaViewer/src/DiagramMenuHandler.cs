/*
 * Builds the context menu of one diagram element and opens its info table. The constructor picks
 * the info XML node from infos by element type number. When one is found, GetContextMenu adds an
 * entry tagged -1 before the base class's common entries. ShowItem routes tag -1 to
 * ShowInfofenster, which selects the element's row from the view named in the info node and shows
 * it in a table tab. After any click, a pan or zoom tool suspended in a NetzansichtView is
 * switched back on.
 */
using Evdania.IO;
using Evdania.Viewer.Properties;
using Northwoods.Go;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Evdania.Viewer.Viewer;

namespace Evdania.Viewer
{
	internal class DiagramMenuHandler : ContextMenuHandler
	{
		private GoView m_View;
        private XmlNode m_Info;
		public XmlNode MenueInfo
		{
			get { return m_Info; }
			set { m_Info = value; }
		}

		public DiagramMenuHandler(int number, string name, List<XmlNode> diagramme, Dictionary<int, XmlNode> infos, Datenbank db)
		{
			m_Name = name;
			m_DiagrammListe = diagramme;
			m_Datenbank = db;
			m_ElementtypNummer = number;

			// Without infos, or without an entry for this type number, no info entry appears and
			// ShowInfofenster returns at once.
			if (infos != null && infos.ContainsKey(number))
			{
				m_Info = infos[number];
			}
			else
			{
				m_Info = null;
			}
		}

		public GoContextMenu GetContextMenu(GoView view)
		{
			// Overview views get no menu; GetContextMenuItems turns this null into an empty list.
			if (view is GoOverview) return null;
			m_View = view;

			// A fresh menu is built on each call and stored in the inherited cm field. m_View is
			// kept so the click handler can restore that view's tool.
			cm = new GoContextMenu(view);

			int eintragsnummer = 0;

			if (m_Info != null)
			{
				MenuItem info = new MenuItem(m_Info.SelectSingleNode("@DisplayName").Value);
				info.Click += new System.EventHandler(contextMenuItem_Click);
				info.Tag = -1;
				cm.MenuItems.Add(info);
			}

			addCommonMenuItems(eintragsnummer);

			return cm as GoContextMenu;
		}

        /// <summary>
        /// Diese Methode ist zur Verwendung von der DiagramLink-GetContextMenu vorgesehen, um das Kantenmenü zu erhalten, wenn mehrere Kantenobjekte selektiert sind.
        /// </summary>
        /// <returns></returns>
        internal List<MenuItem> GetContextMenuItems(GoView view)
        {
            List<MenuItem> alleMenuItems = new List<MenuItem>();
            GoContextMenu cm;
            cm = this.GetContextMenu(view);
            if (cm != null)
            {
                foreach (MenuItem item in cm.MenuItems)
                {
                    alleMenuItems.Add(item);
                }
            }
            return alleMenuItems;
        }

        protected override void ShowItem(System.Windows.Forms.MenuItem item, int tag)
		{
			if (tag == -1)
			{
				ShowInfofenster();
			}
			else
			{
				base.ShowItem(item, tag);
			}
		}

		internal void ShowInfofenster()
		{
			if (m_Info == null) return;
			string viewName = m_Info.SelectSingleNode("@Name").Value;
			// Single quotes are doubled so the name stays one SQL literal; for example, A'1
			// becomes A''1. A null name becomes empty.
			string nameSql = (m_Name ?? "").Replace("'", "''");

			string abfrage;
			StringBuilder abfragebuilder = new StringBuilder();
            Viewdefinition viewdefinitionen;
            Exception exception;
            // The view definition file is the XML file the info node was read from. If it fails to
            // load, all columns are selected instead.
            if (Viewdefinition.LoadFromFile(m_Info.BaseURI.Replace("file:///", ""), out viewdefinitionen, out exception))
            {
                TypAnsicht ansicht = viewdefinitionen.Ansicht.Where(e => e.Name.Equals(viewName)).First();
                bool firstColumn = true;
                abfragebuilder.Append("SELECT ");
                // Columns hidden in the current mode are left out, and commas go only between kept
                // columns. For example, columns A, B, C with B hidden give "SELECT A, C FROM view
                // WHERE NAME = ...".
                foreach (TypSpalte spalte in ansicht.Spalte)
                {
                    if (!FrmViewerMain.Instance.AktuelleDatenbank.CurrentMode.IsInVisible(spalte.InvisibleKlasse))
                    {
                        if (!firstColumn)
                        {
                            abfragebuilder.Append(", ");
                        }
                        else
                        {
                            firstColumn = false;
                        }
                        abfragebuilder.Append(spalte.Name);
                    }
                }
                abfragebuilder.Append(" FROM " + viewName + " WHERE NAME = '" + nameSql + "'");
                abfrage = abfragebuilder.ToString();
            }
            else
            {
                abfrage = "SELECT * FROM " + viewName + " WHERE NAME = '" + nameSql + "'";
            }

			string text = m_Info.SelectSingleNode("@DisplayName").Value + " - " + m_Name;

			try
			{
				System.Data.Common.DbDataReader dr = m_Datenbank.DB.ReadSelect(abfrage);
				UcShowTable uc = new UcShowTable(dr, viewName, text, m_Datenbank.CurrentMode, "Ansicht", m_Datenbank.Basename);
				uc.PlaceOnTabPage();


			}
			catch (Exception ex)
			{
				// Only errors whose message names a deleted view are shown to the user and logged.
				if (ex.Message.Contains("View") && ex.Message.Contains("deleted"))
				{
					System.Windows.Forms.MessageBox.Show(string.Format(Resources.ViewDeleted, m_Info.SelectSingleNode("@DisplayName").Value), Resources.Information);
					Logger.Log.Message(ex);
				}
			}
		}

        public override void contextMenuItem_Click(object sender, EventArgs e)
		{
			base.contextMenuItem_Click(sender, e);
			// Runs after the base click handling. None means no tool was suspended, so nothing is
			// switched.
			if (m_View is NetzansichtView && (m_View as NetzansichtView).suspendedNetzansichtTool != ESuspendedViewTool.None)
			{
				if ((m_View as NetzansichtView).suspendedNetzansichtTool == ESuspendedViewTool.Pan)
				{
					(m_View as NetzansichtView).SetToolPan();
				}
				else if ((m_View as NetzansichtView).suspendedNetzansichtTool == ESuspendedViewTool.Zoom)
				{
					(m_View as NetzansichtView).SetToolZooming();
				}
			}
		}
	}
}
