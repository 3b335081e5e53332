using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.HE_Viewer.Controls.Properties;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Baut unter dem Knoten einer Datenbank die Knoten ihrer Tabellen und Ansichten auf, wie die Ansichtsdefinition
    /// des Viewmodus sie beschreibt (Anzeigename, Gruppierung, Sichtbarkeit, ab Version, unsichtbare Klasse).
    /// </summary>
    internal class TreeNodeGenerator
    {
        private readonly UcTreeView ucTreeView;

        internal TreeNodeGenerator(UcTreeView ucTreeView)
        {
            this.ucTreeView = ucTreeView;
        }

        /// <summary>
        /// Füllt den Knoten der Datenbank neu und liefert die Übersicht der angezeigten Tabellen (Name, Anzahl).
        /// </summary>
        internal void DisplayTables(ref TreeNode nodeRoot, IDatenbankManager dbManager, IViewModus currentMode, out Dictionary<string, TableInfo> uebersicht)
        {
            uebersicht = new Dictionary<string, TableInfo>();

            // Der Knoten der übergebenen Datenbank wird zum aktuellen Knoten.
            foreach (TreeNode tn in ucTreeView.TreeViewControl.Nodes)
            {
                if (NodeTag.GetTag(tn)?.DbManager == dbManager)
                {
                    nodeRoot = tn;
                    break;
                }
            }

            DataTable schema = dbManager.DB.GetTablesAndViews();

            ucTreeView.TreeViewControl.BeginUpdate();
            nodeRoot.Nodes.Clear();

            TreeNode tabellenNode = nodeRoot.Nodes.Add(Resources.NodeTables);
            NodeTag.Create(tabellenNode, NodeTag.ENodeArt.Group, dbManager, null);
            TreeNode viewsNode = nodeRoot.Nodes.Add(Resources.NodeViews);
            NodeTag.Create(viewsNode, NodeTag.ENodeArt.Group, dbManager, null);

            foreach (DataRow row in schema.Rows)
            {
                TreeNode elementNode;
                NodeTag.ENodeArt art;
                string typ = row["TABLE_TYPE"].ToString();
                if (typ.Equals("TABLE", StringComparison.OrdinalIgnoreCase))
                {
                    elementNode = tabellenNode;
                    art = NodeTag.ENodeArt.Table;
                }
                else if (typ.Equals("VIEW", StringComparison.OrdinalIgnoreCase))
                {
                    elementNode = viewsNode;
                    art = NodeTag.ENodeArt.View;
                }
                else
                {
                    continue;
                }

                string name = row["TABLE_NAME"].ToString();
                string displayName = name;
                string gruppe = null;

                // Tabellen mit $ im Namen sind interne Tabellen.
                if (name.Contains("$"))
                {
                    continue;
                }

                if (currentMode != null && currentMode.Config != null)
                {
                    XmlNode element = currentMode.Config.SelectSingleNode(string.Format(
                        art == NodeTag.ENodeArt.Table ? "/Viewdefinition/Tabelle[@Name=\"{0}\"]" : "/Viewdefinition/Ansicht[@Name=\"{0}\"]", name));
                    if (element != null)
                    {
                        XmlAttribute visible = element.Attributes["Visible"];
                        if (visible != null && !bool.Parse(visible.Value))
                        {
                            continue;
                        }
                        gruppe = element.Attributes["Gruppierung"]?.Value;
                        displayName = element.Attributes["DisplayName"]?.Value ?? name;
                        XmlAttribute abVersion = element.Attributes["AbVersion"];
                        if (abVersion != null && currentMode.Programmversion.CompareTo(abVersion.Value) < 0)
                        {
                            continue;
                        }
                        XmlAttribute invisible = element.Attributes["InvisibleKlasse"];
                        if (invisible != null && !string.IsNullOrEmpty(invisible.Value) && currentMode.IsInVisible(invisible.Value))
                        {
                            continue;
                        }
                    }
                    else if (!ucTreeView.interneDarstellung)
                    {
                        // Nicht beschriebene Tabellen nur bei interner Darstellung
                        continue;
                    }
                }

                // Leere Tabellen werden nicht angezeigt.
                int anzahl = dbManager.DB.RowCountTable(name);
                if (anzahl <= 0)
                {
                    continue;
                }

                TreeNode parent = elementNode;
                if (gruppe != null)
                {
                    parent = nodeRoot.Nodes[gruppe];
                    if (parent == null)
                    {
                        parent = nodeRoot.Nodes.Add(gruppe, gruppe);
                        NodeTag.Create(parent, NodeTag.ENodeArt.Group, dbManager, null);
                    }
                }
                TreeNode knoten = parent.Nodes.Add(name, displayName);
                NodeTag.Create(knoten, art, dbManager, name);

                if (!uebersicht.ContainsKey(name))
                {
                    uebersicht.Add(name, new TableInfo { Name = name, Anzahl = anzahl });
                }
            }

            ucTreeView.TreeViewControl.EndUpdate();
            nodeRoot.Expand();
        }
    }
}
