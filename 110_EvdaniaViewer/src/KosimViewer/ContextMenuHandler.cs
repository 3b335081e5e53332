/*
 * Builds context menu entries from XML diagram descriptions and opens a diagram when an entry is
 * clicked. addCommonMenuItems adds one item per diagram that fits the element type and database
 * mode, tagged with its position in m_DiagrammListe or with a negative flag. contextMenuItem_Click
 * routes a click to ShowItem, which puts the element name into the diagram SQL, loads the data and
 * opens a UcShowGraph. cm, m_Name and m_Datenbank are expected to be filled before either method
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using System.Data.Common;
using Evdania.ProgramManagement;
using Evdania.Gis.Interfaces;

namespace Evdania.Viewer.KosimViewer
{
    /// <summary>
    /// Std-Kontextmenü:
    /// Haltungsdiagramme:
    ///     Ganglinie
    ///     Überstauhöhe
    ///     Überstauvolumen
    /// Knotendiagramm:
    ///     Ganglinie
    ///     Überstauvolumen
    ///     Zufluss (Knoten)
    ///     Abfluss (Knoten)
    /// </summary>
    public abstract class ContextMenuHandler
    {
        #region Members


        /// <summary>
        /// Tags of zero or more are diagram indexes, and negative tags mark special items. Tags
        /// from ElementInfo upward are ignored by ShowItem.
        /// </summary>
        protected enum EMenuItemTagFlag { ElementInfo = 1000, ZeigeAlles = -2, SeparatorMenuItem = -3, VariableNummer2 = -4, ZoomToInNetzansicht = -5 };

        public List<XmlNode> m_DiagrammListe;

        protected string m_Name; // Haltungs- oder Knotenname
        protected int m_ElementtypNummer; // Haltung = 1, Knoten = 2, Hydrant = 5

        /// <summary>
        /// Objekt des Kontextmenüs
        /// </summary>
        protected ContextMenuStrip cm;

        protected DatenbankManager m_Datenbank;

        #endregion


        /// <summary>
        /// i is raised for every diagram, whether it fits or not, so a tag equals the start value
        /// plus the diagram's position. Example: with i = 0 and a list [A (does not fit), B], B
        /// gets tag 1, which is B's index in m_DiagrammListe.
        /// </summary>
        protected void addCommonMenuItems(int i)
        {
            // For the Viewer program nothing is added, not even the "all" entry.
            if (cm == null || LizenzManager.ITWHPROGRAMM == EvdaniaProgram.Viewer)
                return;

            if (m_DiagrammListe != null)
            {
                foreach (XmlNode item in m_DiagrammListe)
                {
                    if (!HelperClass.CheckDiagramPassend(item, m_ElementtypNummer, m_Datenbank.CurrentMode))
                    {
                        i++;
                        continue;
                    }
                    ToolStripMenuItem tsMenu = new ToolStripMenuItem(item.SelectSingleNode("@DisplayName").Value);
                    // If there is a second variable, its Select query fills a submenu with the
                    // first column of each row. Each child carries the diagram index, and the
                    // parent is flagged so that ShowItem replaces @2 with the child text.
                    var table2SelectNode = item.SelectSingleNode("Variable[@Nummer=2]");
                    if (table2SelectNode != null)
                    {
                        string sqlStr = table2SelectNode.SelectSingleNode("Select").InnerText;
                        var rd = m_Datenbank.DB.ReadSelect(sqlStr);
                        while (rd.Read())
                        {
                            ToolStripMenuItem tsItem = new ToolStripMenuItem(rd.GetString(0));
                            tsItem.Tag = i;
                            tsMenu.Tag = (int)EMenuItemTagFlag.VariableNummer2;
                            tsItem.Click += new EventHandler(contextMenuItem_Click);
                            tsMenu.DropDownItems.Add(tsItem);
                        }
                        i++;
                        rd.Close();
                    }
                    else
                    {
                        tsMenu.Click += new EventHandler(contextMenuItem_Click);
                        tsMenu.Tag = i++;
                    }
                    cm.Items.Add(tsMenu);
                }

            }
            // The count includes items already in cm before this call. The separator is a menu
            // item with a negative tag, so ShowItem skips it during "show all".
            if (cm.Items.Count > 1)
            {
                var topSeparator = new ToolStripMenuItem("-");
                topSeparator.Tag = (int)EMenuItemTagFlag.SeparatorMenuItem;
                cm.Items.Add(topSeparator);

                ToolStripMenuItem tsAlles = new ToolStripMenuItem(Core.Properties.Resources.Alles);
                tsAlles.Click += new EventHandler(contextMenuItem_Click);
                tsAlles.Tag = (int) EMenuItemTagFlag.ZeigeAlles;
                cm.Items.Add(tsAlles);
            }
        }

        /// <summary>
        /// Skips null and negative tags: the separator, the "all" entry and submenu parents.
        /// Because only top-level items reach this method, diagrams inside a submenu are not
        /// included in "show all".
        /// </summary>
        private void ShowItem(ToolStripMenuItem item)
        {
            if (item.Tag == null || (int)item.Tag < 0)
            {
                return;
            }
            ShowItem(item, (int)item.Tag);
        }

        protected virtual void ShowItem(ToolStripMenuItem item, int tag)
        {
            // Einer der speziellen Menüpunkte?
            if (tag >= (int)EMenuItemTagFlag.ElementInfo) 
                return;

            // The tag is used directly as an index into m_DiagrammListe.
            XmlNode node = m_DiagrammListe[tag];

            // Haupt-SQL holen (notwendig)
            string sqlStr = node.SelectSingleNode("SQL").InnerText;

            // gewählten Elementnamen einsetzen
            string name = m_Name;
            // Doubles single quotes so the name stays inside an SQL string literal, for example
            // K'1 becomes K''1.
            name = name.Replace("'", "''");
            sqlStr = sqlStr.Replace("@1", name);

            // Enum.TryParse accepts the numeric text "-4", so only children of a flagged submenu
            // replace @2.
            if (item.OwnerItem != null && item.OwnerItem is ToolStripMenuItem && item.OwnerItem.Tag != null && Enum.TryParse(item.OwnerItem.Tag.ToString(), out EMenuItemTagFlag flag) && flag == EMenuItemTagFlag.VariableNummer2)
            {
                sqlStr = sqlStr.Replace("@2", item.Text.Replace("'", "''"));
            }

            // Haupt-Daten holen 
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
            var mainData = m_Datenbank.DB.GetDataTableWithDateTime(sqlStr);

            var adiListe = new List<System.Data.DataTable>();
            adiListe.Add(mainData);

            // zusätzliche Daten (optional) holen und Bilder anzeigen
            try
            {
                // The second query is optional. Any exception in this block is swallowed, and its
                // result is added only when it has rows.
                if (node.SelectSingleNode("SQL2") != null)
                {
                    string sqlStr2 = node.SelectSingleNode("SQL2").InnerText;

                    // gewählten Elementnamen einsetzen
                    sqlStr2 = sqlStr2.Replace("@1", name);


                    if (item.OwnerItem != null && item.OwnerItem is ToolStripMenuItem && item.OwnerItem.Tag != null && Enum.TryParse(item.OwnerItem.Tag.ToString(), out EMenuItemTagFlag flag2) && flag2 == EMenuItemTagFlag.VariableNummer2)
                    {
                        sqlStr2 = sqlStr2.Replace("@2", item.Text.Replace("'", "''"));
                    }

                    var addData = new System.Data.DataTable();
                    addData.Load(m_Datenbank.DB.ReadSelect(sqlStr2));
                    if (addData != null && addData.Rows.Count > 0)
                    {
                        adiListe.Add(addData);
                    }
                }
            }
            catch { }
            ViewerManager.Manager.Cursor = Cursors.Default;

            // Without rows in the main data no graph opens and a message is shown instead. An
            // InvalidOperationException from UcShowGraph is shown with the item text as the title.
            if (mainData.Rows.Count > 0)
            {
                try
                {
                    var showGraph = new UcShowGraph(adiListe, m_Name, item.Text, m_Datenbank.Basename, ViewerManager.Manager.IsGLmitKonstanten, node, m_ElementtypNummer, m_Datenbank);
                    showGraph.PlaceUserControl();
                    showGraph.SetCaption();
                }
                catch (InvalidOperationException ex)
                {
                    MessageBox.Show(ex.Message, item.Text);
                }
            }
            else
                MessageBox.Show(Core.Properties.Resources.KeineDaten, item.Text);
        }

        /// <summary>
        /// "All" goes through the top-level items. The drop-down branch runs only when cm has no
        /// items. Any other click passes the tag unchecked to the virtual ShowItem, so overrides
        /// can handle special tags.
        /// </summary>
        public virtual void contextMenuItem_Click(object sender, EventArgs e)
        {
            if ((int)(sender as ToolStripMenuItem).Tag == (int)EMenuItemTagFlag.ZeigeAlles)
            {
                if (cm.Items.Count > 0)
                {
                    foreach (ToolStripMenuItem item in cm.Items)
                    {
                        ShowItem(item);
                    }
                }
                else if ((sender as ToolStripMenuItem).OwnerItem is ToolStripMenuItem && ((sender as ToolStripMenuItem).OwnerItem as ToolStripMenuItem).HasDropDownItems)
                {
                    foreach (ToolStripMenuItem item in ((sender as ToolStripMenuItem).OwnerItem as ToolStripMenuItem).DropDownItems)
                    {
                        ShowItem(item);
                    }
                }
            }
            else
            {
                ShowItem(sender as ToolStripMenuItem, (int)(sender as ToolStripMenuItem).Tag);
            }
        }

    }
}
