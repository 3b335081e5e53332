/*
 * Strips the extended-feature menus from a CUI XML menu file and saves it back to the same path.
 * Entries from Gips7ExtendedFeatureSet that contain no level separator name top-level PopMenu
 * nodes; these are removed along with their WSPop entries in the GIPS workspace. The other entries
 * are paths that are walked from a top-level PopMenu through PopMenuRef links, and the last step
 * of each path is removed. Names are compared with every '&' removed. Any exception is logged and
 * the file is then not saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace Evdania.Gips.Acad
{
	internal static class GipsLightCuiBRX
	{
		/// <summary>
		/// Matching PopMenu nodes are collected first and removed after the loop, so the list being
		/// enumerated is not changed while it is walked. A WSPop is linked to its PopMenu when the
		/// WSPop's pUID equals the PopMenu's UID attribute.
		/// </summary>
		private static void DeleteFirstLevelMenus(IEnumerable<string> menusToDeleteFirstLevel, XmlNode popMenuRoot, XmlNode wsPopRoot)
		{
			var nodesToDelete = new List<XmlNode>();

			var popMenus = popMenuRoot.SelectNodes("PopMenu");
			foreach(XmlNode popMenu in popMenus)
			{
				string popMenuName = popMenu.SelectSingleNode("Name")?.InnerText?.Replace("&", "");

				if(!string.IsNullOrWhiteSpace(popMenuName) && menusToDeleteFirstLevel.Contains(popMenuName))
				{
					nodesToDelete.Add(popMenu);

					var uid = popMenu?.Attributes?.GetNamedItem("UID").Value;
					if(uid != null)
					{
						var wsPop = wsPopRoot.SelectSingleNode("WSPop[@pUID='" + uid + "']");
						if(wsPop != null)
							wsPopRoot.RemoveChild(wsPop);
					}
				}
			}

			foreach(var node in nodesToDelete)
			{
				popMenuRoot.RemoveChild(node);
			}
		}

		/// <summary>
		/// Each entry is a path of names split on the separator. For a path of three names A, B and
		/// C, A must match a top-level PopMenu and B must resolve through GetItem to a sub-PopMenu,
		/// which becomes the current node. At C, a PopMenuItem with that name is removed if one is
		/// found; otherwise the PopMenuRef and the PopMenu it refers to are removed. A path whose
		/// middle step has no sub-PopMenu is dropped.
		/// </summary>
		private static void DeleteDeeperLevelMenusAndItems(IEnumerable<string> itemsToDeleteDeeperLevels, char levelSeperator, XmlNode popMenuRoot)
		{
			foreach(string itemToDeleteDeeperLevel in itemsToDeleteDeeperLevels)
			{
				string[] levels = itemToDeleteDeeperLevel.Split(levelSeperator);

				if(levels.Length < 2)
					return;

				XmlNode currentLevelNode = null;
				XmlNodeList firstLevelPopMenus = popMenuRoot.SelectNodes("PopMenu");
				if(firstLevelPopMenus != null)
				{
					foreach(XmlNode popMenu in firstLevelPopMenus)
					{
						string popMenuName = popMenu.SelectSingleNode("Name")?.InnerText?.Replace("&", "");

						if(popMenuName == levels[0])
						{
							currentLevelNode = popMenu;
							break;
						}
					}
				}

				if(currentLevelNode == null)
					continue;

				for(int i = 1; i < levels.Length; i++)
				{
					XmlNode newPopMenu;
					XmlNode newPopMenuRef;
					XmlNode newPopMenuItem;
					GetItem(currentLevelNode, popMenuRoot, levels[i], out newPopMenu, out newPopMenuRef, out newPopMenuItem);

					// Last level -> remove node
					if(i == levels.Length - 1)
					{
						if(newPopMenuItem != null)
						{
							currentLevelNode.RemoveChild(newPopMenuItem);
							break;
						}

						if(newPopMenuRef != null)
						{
							currentLevelNode.RemoveChild(newPopMenuRef);
						}

						if(newPopMenu != null)
						{
							popMenuRoot.RemoveChild(newPopMenu);
						}

						break;
					}

					if(newPopMenu == null)
						break;

					currentLevelNode = newPopMenu;
				}
			}
		}

		/// <summary>
		/// PopMenuItem children are searched first by NameRef. The name "--" instead picks the
		/// first item whose IsSeparator attribute is "true" and returns at once. PopMenuRef
		/// children are then resolved by pUID to a PopMenu under the root and matched by Name, so
		/// both an item and a reference can be returned.
		/// </summary>
		private static void GetItem(XmlNode popMenu, XmlNode popMenuRoot, string name, 
		out XmlNode popMenuSearch, out XmlNode popMenuRefSearch, out XmlNode popMenuItemSearch)
		{
			popMenuSearch = popMenuItemSearch = popMenuRefSearch = null;

			var popMenuItems = popMenu.SelectNodes("PopMenuItem");
			if(popMenuItems != null)
			{
				foreach(XmlNode popMenuItem in popMenuItems)
				{
					if(name == "--")
					{
						if(popMenuItem.Attributes?.GetNamedItem("IsSeparator")?.Value != "true")
							continue;

						popMenuItemSearch = popMenuItem;
						return;
					}

					if(popMenuItem.SelectSingleNode("NameRef")?.InnerText.Replace("&", "") == name)
					{
						popMenuItemSearch = popMenuItem;
						break;
					}
				}
			}

			var popMenuRefs = popMenu.SelectNodes("PopMenuRef");
			XmlNode popMenuInSearch = null;
			if(popMenuRefs == null)
				return;

			foreach(XmlNode popMenuRef in popMenuRefs)
			{
				var pUID = popMenuRef?.Attributes?.GetNamedItem("pUID").Value;

				popMenuInSearch = popMenuRoot.SelectSingleNode("PopMenu[@UID='" + pUID + "']");

				if(popMenuInSearch?.SelectSingleNode("Name")?.InnerText.Replace("&","")==name)
				{
					popMenuSearch = popMenuInSearch;
					popMenuRefSearch = popMenuRef;
					return;
				}
			}
		}

		public static void ChangeGipsCui2GipsLight(string fullPathMenuFile)
		{
			var menusToDelete = Gips7ExtendedFeatureSet.GetExtendedFeatureSet();
			var menusToDeleteFirstLevel = menusToDelete.Where(str => !str.Contains(Gips7ExtendedFeatureSet.LevelSeperator));
			// Except also drops duplicate entries. First-level deletion runs before the deeper
			// paths are walked.
			var itemstosDeleteDeeperLevels = menusToDelete.Except(menusToDeleteFirstLevel);

			try
			{
				var doc = new XmlDocument();
				doc.Load(fullPathMenuFile);

				var wsPopRoot = doc.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='GIPS']").SelectSingleNode("WSPopRoot");
				if(wsPopRoot == null)
					return;

				var gipsMenuGroup = doc.SelectSingleNode("CustSection/MenuGroup[@Name='GIPS']");
				if(gipsMenuGroup == null)
					return;

				var menuRoot = gipsMenuGroup.SelectSingleNode("MenuRoot");
				var popMenuRoot = gipsMenuGroup.SelectSingleNode("MenuRoot/PopMenuRoot");

				DeleteFirstLevelMenus(menusToDeleteFirstLevel, popMenuRoot, wsPopRoot);
				DeleteDeeperLevelMenusAndItems(itemstosDeleteDeeperLevels, Gips7ExtendedFeatureSet.LevelSeperator, popMenuRoot);

				// The file is written only when both deletion passes finish without throwing.
				doc.Save(fullPathMenuFile);
			}
			catch(Exception ex)
			{
				Evdania.IO.Logger.Log.Message("ChangeGipsCui2GipsLight error");
				Evdania.IO.Logger.Log.Message(ex);
			}
		}
	}
}
