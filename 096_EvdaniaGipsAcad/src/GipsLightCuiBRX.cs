/*
 * Strips a listed set of features from a GIPS menu customization file by editing its XML directly
 * and saving it back in place. ChangeGipsCui2GipsLight splits the feature list into top-level menu
 * names and separator-joined paths. It runs DeleteFirstLevelMenus and then
 * DeleteDeeperLevelMenusAndItems on the same loaded document. Top-level removal also drops the
 * GIPS workspace's WSPop entry, found by matching the PopMenu's UID to the WSPop's pUID. Deeper
 * removal walks each path level by level, with GetItem resolving one name inside one menu, and all
 * menu names are compared with every '&' removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.IO.Logger;

namespace Evdania.Gips.Acad
{
    internal static class GipsLightCuiBRX
    {
        /// <summary>
        /// Matching PopMenu nodes are collected first and removed only after the loop, so the node
        /// list is not changed while it is being walked. The WSPop removal inside the loop touches
        /// a different parent.
        /// </summary>
        private static void DeleteFirstLevelMenus(IEnumerable<string> menusToDeleteFirstLevel, XmlNode popMenuRoot, XmlNode wsPopRoot)
        {
            List<XmlNode> popMenusToDelete = new List<XmlNode>();
            foreach (XmlNode popMenu in popMenuRoot.SelectNodes("PopMenu"))
            {
                string name = popMenu.SelectSingleNode("Name")?.InnerText?.Replace("&", "");
                if (!string.IsNullOrWhiteSpace(name) && menusToDeleteFirstLevel.Contains(name))
                {
                    popMenusToDelete.Add(popMenu);
                    // The PopMenu's UID is the value that a workspace's WSPop stores in pUID,
                    // which is how the workspace entry for this menu is found.
                    var popMenuID = popMenu?.Attributes?.GetNamedItem("UID").Value;
                    if (popMenuID != null)
                    {
                        XmlNode wsPop = wsPopRoot.SelectSingleNode($"WSPop[@pUID='{popMenuID}']");
                        if (wsPop != null)
                        {
                            wsPopRoot.RemoveChild(wsPop);
                        }
                    }
                }
            }
            foreach (var popMenuToDelete in popMenusToDelete)
            {
                popMenuRoot.RemoveChild(popMenuToDelete);
            }
        }

        /// <summary>
        /// For each path, finds the top-level PopMenu named by the first level and then descends
        /// with GetItem. A PopMenuRef leads to the referenced PopMenu under popMenuRoot, which
        /// becomes the menu searched at the next level. At the last level the named node is
        /// removed. Example with levels A, B, C: A is a top-level PopMenu, B is resolved through
        /// A's PopMenuRef to its submenu, and C is removed from that submenu.
        /// </summary>
        private static void DeleteDeeperLevelMenusAndItems(IEnumerable<string> itemsToDeleteDeeperLevels, char levelSeperator, XmlNode popMenuRoot)
        {
            foreach (string itemsToDeleteDeeperLevel in itemsToDeleteDeeperLevels)
            {
                // Besteht die menu Struktur aus mehr als einem Level, dann muss ein Parent Menu gefunden werden
                string[] levels = itemsToDeleteDeeperLevel.Split(levelSeperator);
                // Paths passed in by ChangeGipsCui2GipsLight always contain the separator, so
                // Split yields at least two levels here. An entry without it would end the whole
                // method rather than skip just that entry.
                if (levels.Length < 2) return;

                XmlNode popMenu = null;

                // erstes PopMenu (Level) suchen
                var popMenus = popMenuRoot.SelectNodes("PopMenu");
                if (popMenus != null)
                {
                    foreach (XmlNode popMenuSearch in popMenus)
                    {
                        if (popMenuSearch.SelectSingleNode("Name")?.InnerText?.Replace("&", "") == levels[0])
                        {
                            popMenu = popMenuSearch;
                            break;
                        }
                    }
                }

                if (popMenu == null)
                {
                    // An unknown top-level menu skips only this entry; the outer loop goes on.
                    continue;
                }

                // ab dem zweiten Level wird geprüft ob es aus eingefügten Items besteht
                for (int level = 1; level < levels.Length; level++)
                {
                    GetItem(popMenu, popMenuRoot, levels[level], 
                        out XmlNode popMenuSearch,
                        out XmlNode popMenuRefSearch, out XmlNode popMenuItemSearch);

                    // Ist es das letzte Level, dann muss das Element gelöscht werden
                    if (level == levels.Length - 1)
                    {
                        // A plain item takes precedence over a submenu of the same name, and
                        // removing it ends this path.
                        if (popMenuItemSearch != null)
                        {
                            popMenu.RemoveChild(popMenuItemSearch);
                            break;
                        }
                        else if (popMenuRefSearch != null)
                        {
                            popMenu.RemoveChild(popMenuRefSearch);
                        }
                        // The referenced PopMenu definition is removed from the root as well as
                        // the reference from the parent menu. GetItem sets popMenuSearch only
                        // together with popMenuRefSearch.
                        if (popMenuSearch != null)
                        {
                            popMenuRoot.RemoveChild(popMenuSearch);
                        }

                        break;
                    }

                    // Ist es ein Zwischenlevel
                    // Wenn das SubMenu nicht gefunden wird, dann abbrechen
                    if (popMenuSearch == null)
                    {
                        // A missing intermediate submenu abandons this path, and the outer loop
                        // continues with the next entry.
                        break;
                    }

                    // Wurde etwas gefunden zuweisen und nächste Ebene absuchen
                    popMenu = popMenuSearch;
                }
            }
        }

        /// <summary>
        /// Looks up one name inside one menu and reports what it found through three outputs, all
        /// reset to null first so that a miss reads as null. PopMenuItem children are matched by
        /// their NameRef text. PopMenuRef children are followed by pUID to the PopMenu under
        /// popMenuRoot with that UID and matched by its Name. An item and a submenu can both be
        /// reported for the same name.
        /// </summary>
        private static void GetItem(XmlNode popMenu, XmlNode popMenuRoot, string name,
            out XmlNode popMenuSearch,
            out XmlNode popMenuRefSearch, out XmlNode popMenuItemSearch)
        {
            popMenuSearch = popMenuRefSearch = popMenuItemSearch = null;

            // PopMenuItem
            var popMenuItems = popMenu.SelectNodes("PopMenuItem");
            if (popMenuItems != null)
            {
                foreach (XmlNode popMenuVisible in popMenuItems)
                {
                    // The name "--" selects the first separator item and returns at once, so no
                    // submenu search is done for it.
                    if (name == "--")
                    {
                        // A PopMenuItem without an IsSeparator attribute makes GetNamedItem return
                        // null, and such an item is not treated as a separator.
                        if (popMenuVisible.Attributes?.GetNamedItem("IsSeparator")?.Value == "true")
                        {
                            popMenuItemSearch = popMenuVisible;
                            return;
                        }
                        continue;
                    }

                    if (popMenuVisible.SelectSingleNode("NameRef")?.InnerText.Replace("&", "") == name)
                    {
                        popMenuItemSearch = popMenuVisible;
                        break;
                    }
                }
            }

            // PopMenuRef
            var popMenuRefs = popMenu.SelectNodes("PopMenuRef");
            XmlNode popMenuSearchTmp = null;
            if (popMenuRefs == null)
            {
                return;
            }
            // Each reference's pUID points at a PopMenu's UID under the root. A reference whose
            // target is not found yields null and simply does not match.
            foreach (XmlNode popMenuLevel2 in popMenuRefs)
            {
                var popMenuID = popMenuLevel2?.Attributes?.GetNamedItem("pUID").Value;
                popMenuSearchTmp = popMenuRoot.SelectSingleNode($"PopMenu[@UID='{popMenuID}']");
                if (popMenuSearchTmp?.SelectSingleNode("Name")?.InnerText.Replace("&", "") == name)
                {
                    popMenuSearch = popMenuSearchTmp;
                    popMenuRefSearch = popMenuLevel2;
                    break;
                }
            }
        }

        /// <summary>
        /// Loads the file at fullPathMenuFile, removes the configured features and writes the
        /// result back to the same path. The feature list is read before the try, so a failure
        /// there is not handled by the catch below.
        /// </summary>
        public static void ChangeGipsCui2GipsLight(string fullPathMenuFile)
        {
            var gips7ExtendedFeatureSet = Gips7ExtendedFeatureSet.GetExtendedFeatureSet();
            var menusFirstLevel = gips7ExtendedFeatureSet.Where(str => !str.Contains(Gips7ExtendedFeatureSet.LevelSeperator));
            // Except yields distinct entries, so each deeper path is processed once even if the
            // list repeats it.
            var menusDeeperLevels = gips7ExtendedFeatureSet.Except(menusFirstLevel);

            try
            {
                var docPop = new XmlDocument();
                docPop.Load(fullPathMenuFile);

                // If the GIPS workspace node is missing, the chained SelectSingleNode call throws
                // and the catch below logs it, leaving the file unsaved.
                var wsPopRoot = docPop.SelectSingleNode("CustSection/Header/WorkspaceRoot/Workspace[Name='GIPS']").SelectSingleNode("WSPopRoot");
                if (wsPopRoot == null)
                {
                    return;
                }
                XmlNode menuGroup = docPop.SelectSingleNode("CustSection/MenuGroup[@Name='GIPS']");
                if (menuGroup == null)
                {
                    return;
                }
                var popMenuRoot = menuGroup.SelectSingleNode("MenuRoot/PopMenuRoot");

                // Top-level menus are removed first, so a path whose first level was one of them
                // no longer finds its root and is skipped.
                DeleteFirstLevelMenus(menusFirstLevel, popMenuRoot, wsPopRoot);
                DeleteDeeperLevelMenusAndItems(menusDeeperLevels, Gips7ExtendedFeatureSet.LevelSeperator, popMenuRoot);
                // Saving happens only after both removal passes complete, so any exception before
                // this point leaves the file on disk as it was.
                docPop.Save(fullPathMenuFile);
            }
            catch (Exception ex)
            {
                // Errors are only logged; the caller gets no indication that the file was left
                // unchanged.
                Log.Message("ChangeGipsCui2GipsLight error");
                Log.Message(ex);
            }
        }
    }
}
