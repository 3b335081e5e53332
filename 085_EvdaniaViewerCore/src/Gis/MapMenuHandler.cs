/*
 * Builds a WinForms context menu for a map element and runs whichever entry is clicked. CreateMenu
 * stores diagram XML nodes and info nodes on the element, and CreateContextMenu reads them each
 * time a menu is built. Every entry carries a private tag object, and the shared click handler
 * passes the entry to ShowItem, which acts according to the tag's type. Diagram entries fill SQL
 * text from their XML node with the element's name, query the current database and open a graph
 * control. The "all" entry rebuilds the menu and runs each of its other entries in turn.
 */
using System;
using System.Data.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Viewer.Core.Gis;
using Evdania.Viewer.Core.Properties;
using HE_Viewer.MapElements;

namespace Evdania.Viewer.Core.Gis
{
	public class MapMenuHandler
	{
		/// <summary>
		/// Create context menu for given map element
		/// </summary>
		/// <param name="element">map element</param>
		/// <returns>context menu</returns>
		public static ContextMenuStrip CreateContextMenu(MapElement element)
		{
			ContextMenuStrip menu = new ContextMenuStrip();
			// An info node with type number -1 applies to every element type; any other number
			// must equal the element's type. If MenuInfoNodes is null, infos is null and no info
			// entries are added.
			List<MenuInfoNode> infos = element.MenuInfoNodes?.FindAll(delegate(MenuInfoNode ent)
			{
				return ent.ElementtypNummer == -1 || ent.ElementtypNummer == element.ElementTypNummer;
			});
			if (infos != null)
			{
				foreach (MenuInfoNode node in infos)
				{
					ToolStripMenuItem item = new ToolStripMenuItem(node.GetDisplayName());
					item.Tag = new MenuInfoTag{ Element = element, MenuInfoNode = node };
					item.Click += Item_Click;
					menu.Items.Add(item);
				}
			}
			if (element.Diagramme != null)
			{
				// Diagramme eintragen
				if (element.Diagramme != null)
				{
					foreach (XmlNode node in element.Diagramme)
					{
						// Only diagrams accepted for this element type and the current database
						// mode become entries.
						if (HelperClass.CheckDiagramPassend(node, element.ElementTypNummer, ViewerManager.Manager.AktuelleDatenbank.CurrentMode))
						{
							ToolStripMenuItem item = new ToolStripMenuItem(node.SelectSingleNode("@DisplayName").Value);
							// A diagram with a Variable node numbered 2 gets a submenu. Its Select
							// query is run, and the first column of each row becomes a sub-item
							// whose text is later put in place of @2. Without that node, the entry
							// itself is clickable and has no inner name.
							XmlNode subNode = node.SelectSingleNode("Variable[@Nummer=2]");
							if (subNode != null)
							{
								string command = subNode.SelectSingleNode("Select").InnerText;
								DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(command);
								while (reader.Read())
								{
									ToolStripMenuItem subItem = new ToolStripMenuItem(reader.GetString(0));
									subItem.Tag = new MenuDiagramTag{ Diagram = node, Element = element, InnerName = subItem.Text };
									subItem.Click += Item_Click;
									item.DropDownItems.Add(subItem);
								}
								reader.Close();
							}
							else
							{
								item.Click += Item_Click;
								item.Tag = new MenuDiagramTag{ Diagram = node, Element = element, InnerName = null };
							}
							menu.Items.Add(item);
						}
					}
				}
			}
			// The separator and "all" entry appear only when there are at least two entries, for
			// example one info entry and one diagram entry.
			if (menu.Items.Count > 1)
			{
				ToolStripMenuItem trennMenuItem = new ToolStripMenuItem("-");
				menu.Items.Add(trennMenuItem);
				ToolStripMenuItem alleMenuItem = new ToolStripMenuItem(Resources.Alles);
				alleMenuItem.Click += Item_Click;
				alleMenuItem.Tag = new MenuAllTag {Element = element};
				menu.Items.Add(alleMenuItem);
			}
			return menu;
		}

		/// <summary>
		/// Create menu for given map element
		/// </summary>
		/// <param name="element">given map element</param>
		/// <param name="diagramme">diagrams</param>
		/// <param name="infos">menu infos</param>
		public static void CreateMenu(MapElement element, List<XmlNode> diagramme, List<MenuInfoNode> infos)
		{
			// This only stores the lists. Menus built later by CreateContextMenu read them and are
			// not changed by this call.
			element.Diagramme = diagramme;
			element.MenuInfoNodes = infos;
		}

		#region -------- private methods -----------------------------------------------

		private class MenuInfoTag
		{
			public MapElement Element;
			public MenuInfoNode MenuInfoNode;
		}

		private class MenuDiagramTag
		{
			public MapElement Element;
			public XmlNode Diagram;
			public string InnerName;
		}

		private class MenuAllTag
		{
			public MapElement Element;
		}

		/// <summary>
		/// Perform click action for given toolstrip menu item
		/// <br>if all items are clicked, reshow menu
		/// <br>if info menu item is clicked, show info node
		/// <br>if diagram menu tiem is clicked, show indiagram
		/// </summary>
		/// <param name="item">given menu item</param>
		private static void ShowItem(ToolStripMenuItem item)
		{
			var tag = item.Tag;
			// A fresh menu is built, so its filters and submenu queries run again. An entry with a
			// submenu contributes its sub-items instead of itself, and the "all" entry is skipped
			// so it does not call itself again. The "-" entry has no tag, so ShowItem does nothing
			// for it.
			if (tag is MenuAllTag)
			{
				ContextMenuStrip menu = CreateContextMenu((tag as MenuAllTag).Element);
				if (menu != null)
				{
					foreach (ToolStripMenuItem it in menu.Items)
					{
						if (it.DropDownItems.Count > 0)
						{
							foreach (ToolStripMenuItem it2 in it.DropDownItems)
							{
								if (!(it2.Tag is MenuAllTag))
								{
									ShowItem(it2);
								}
							}
						}
						else if (!(it.Tag is MenuAllTag))
						{
							ShowItem(it);
						}
					}
				}
			}
			if (tag is MenuInfoTag)
			{
				MenuInfoTag it = tag as MenuInfoTag;
				ViewerManager.Manager.AktuelleDatenbank.ShowInfoDialog(it.Element.Name, it.MenuInfoNode.Node);
			}
			if (tag is MenuDiagramTag)
			{
				MenuDiagramTag it = tag as MenuDiagramTag;
				XmlNode node = it.Diagram;
				// Abfrage bestimmen
				string command = node.SelectSingleNode("SQL").InnerText;
				string name = "";
				// Single quotes are doubled so the name stays inside a quoted SQL literal; a'b
				// becomes a''b. @2 is replaced only when a sub-item supplied an inner name.
				name = it.Element.Name.Replace("'", "''");
				command = command.Replace("@1", name);
				if (!string.IsNullOrEmpty(it.InnerName))
				{
					command = command.Replace("@2", it.InnerName.Replace("'", "''"));
				}
				// The wait cursor stays on for both queries and is reset only after the optional
				// second load.
				ViewerManager.Manager.Cursor = Cursors.WaitCursor;
				// Daten abfragen
				System.Data.DataTable table = ViewerManager.Manager.AktuelleDatenbank.DB.GetDataTableWithDateTime(command);
				List<System.Data.DataTable> tables = new List<System.Data.DataTable>();
				tables.Add(table);
				// Gegebenenfalls zweite Tabelle laden
				try
				{
					// Any exception while loading SQL2 is swallowed, so the graph still opens with
					// the first table alone. The second table is added only when it has rows.
					if (node.SelectSingleNode("SQL2") != null)
					{
						string command2 = node.SelectSingleNode("SQL2").InnerText;
						command2 = command2.Replace("@1", name);
						if (!string.IsNullOrEmpty(it.InnerName))
						{
							command2 = command2.Replace("@2", it.InnerName.Replace("'", "''"));
						}
						System.Data.DataTable table2 = new System.Data.DataTable();
						table2.Load((ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(command2)));
						if (table2 != null && table2.Rows.Count > 0)
						{
							tables.Add(table2);
						}
					}
				}
				catch
				{
				}
				ViewerManager.Manager.Cursor = Cursors.Default;
				// Only the first table decides whether anything is shown: with no rows, a message
				// appears instead of the graph.
				if (table.Rows.Count > 0)
				{
					try
					{
						UcShowGraph sGraph = new UcShowGraph(tables, it.Element.Name, item.Text, ViewerManager.Manager.AktuelleDatenbank.Basename,
						                                     ViewerManager.Manager.IsGLmitKonstanten, node, it.Element.ElementTypNummer, ViewerManager.Manager.AktuelleDatenbank);
						sGraph.PlaceUserControl();
						sGraph.SetCaption();
					}
					catch (InvalidOperationException ex)
					{
						// An InvalidOperationException from creating or placing the graph is shown
						// with the entry's text as the caption.
						MessageBox.Show(ex.Message, item.Text);
					}
				}
				else
				{
					MessageBox.Show(Resources.KeineDaten, item.Text);
				}
			}
		}

		/// <summary>
		/// Show context menus on click on a menu item
		/// </summary>
		/// <param name="sender">sender object of the click event</param>
		/// <param name="e">argumnets of the click event</param>
		private static void Item_Click(Object sender, EventArgs e)
		{
			// Every entry wired to this handler is a ToolStripMenuItem, so the cast gives the
			// clicked entry.
			ShowItem(sender as ToolStripMenuItem);
		}
		#endregion
	}
}
