/*
 * Builds a WinForms context menu from XML chart definitions and, when an entry is clicked, runs
 * that chart's SQL against the database and opens a graph tab with the results. addCommonMenuItems
 * fills cm from m_DiagrammListe and tags each item with its list index or a negative marker.
 * contextMenuItem_Click reads the tag and routes to ShowItem, which loads and shows the data.
 * Subclasses must set cm, m_Datenbank, m_Name and m_ElementtypNummer before building the menu, and
 * the list must stay unchanged until a click, because tags index into it.
 */
using Evdania.Viewer.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;

namespace Evdania.Viewer
{
    internal abstract class ContextMenuHandler
    {
        #region Membervariablen

        /// <summary>
        /// XML chart definitions. Each may carry AbVersion, ElementtypNummer and DisplayName
        /// attributes and SQL, SQL2 and Variable child nodes, all read below.
        /// </summary>
        public List<XmlNode> m_DiagrammListe = null;
        protected Datenbank m_Datenbank;
        protected string m_Name;
        /// <summary>
        /// Compared with an entry's ElementtypNummer attribute to hide charts that belong to other
        /// element types.
        /// </summary>
        protected int m_ElementtypNummer;
        protected ContextMenu cm = null;

        #endregion Membervariablen

        #region Methoden

        /// <summary>
        /// Tag values used here: 0 or more is a chart index, -2 the "all" entry, -3 the separator
        /// and -4 a parent holding submenu entries. i advances for every list entry, whether
        /// skipped or not, so a tag stays i's start value plus the entry's position. With i=0 and
        /// three entries where the second is hidden, the shown ones get tags 0 and 2, which
        /// ShowItem reads back as list indexes.
        /// </summary>
        protected void addCommonMenuItems(int i)
        {
            if (cm == null)
            {
                return;
            }
            if (m_DiagrammListe != null)
            {
                foreach (XmlNode Diagramm in m_DiagrammListe)
                {
                    XmlNode AbVersion = Diagramm.SelectSingleNode("@AbVersion");
                    if (AbVersion != null)
                    {
                        // Versions compare as strings; an entry whose AbVersion sorts after the
                        // running program version is hidden, e.g. current "5.1" against AbVersion
                        // "5.2".
                        if (m_Datenbank.CurrentMode.Programmversion.CompareTo(AbVersion.Value) < 0)
                        {
                            i++;
                            continue;
                        }
                    }

                    XmlNode elemAttr = Diagramm.SelectSingleNode("@ElementtypNummer");

                    if (elemAttr != null)
                    {
                        int ElementtypNummer = int.Parse(elemAttr.Value);
                        if (ElementtypNummer != m_ElementtypNummer)
                        {
                            i++;
                            continue;
                        }
                    }

                    MenuItem DiagrammeMenuItem = new MenuItem(Diagramm.SelectSingleNode("@DisplayName").Value);
                    // With a Variable Nummer=2 node, its Select query supplies the submenu
                    // entries, one per row, labelled by the first column. All of them share the
                    // chart's index, and the parent's -4 tag later tells ShowItem to put the
                    // clicked label into @2. If the query returns no rows, the parent is still
                    // added, but with no entries and no tag.
                    XmlNode Variable2 = Diagramm.SelectSingleNode("Variable[@Nummer=2]");
                    if (Variable2 != null)
                    {
                        string select = Variable2.SelectSingleNode("Select").InnerText;
                        DbDataReader rdr = m_Datenbank.DB.ReadSelect(select);
                        while (rdr.Read())
                        {
                            MenuItem subitem = new MenuItem(rdr.GetString(0));
                            subitem.Tag = i;
                            DiagrammeMenuItem.Tag = -4;
                            subitem.Click += new EventHandler(contextMenuItem_Click);
                            DiagrammeMenuItem.MenuItems.Add(subitem);
                        }
                        i++;
                        rdr.Close();
                    }
                    else
                    {
                        DiagrammeMenuItem.Click += new EventHandler(contextMenuItem_Click);
                        DiagrammeMenuItem.Tag = i++;
                    }
                    cm.MenuItems.Add(DiagrammeMenuItem);
                }
            }

            // The count includes items already in cm before this call, so the separator and the
            // "all" entry appear once there are at least two entries.
            if (cm.MenuItems.Count > 1)
            {
                MenuItem TrennMenueItem = new MenuItem("-");
                TrennMenueItem.Tag = -3;
                cm.MenuItems.Add(TrennMenueItem);

                MenuItem AnzeigeMenueItem = new MenuItem(Resources.Alles);
                AnzeigeMenueItem.Click += new EventHandler(contextMenuItem_Click);
                AnzeigeMenueItem.Tag = -2;
                cm.MenuItems.Add(AnzeigeMenueItem);
            }
        }

        /// <summary>
        /// Used by the "all" entry: it dispatches only tags -1 and 0 or more, so separators, the
        /// "all" entry itself, submenu parents (-4) and untagged items are passed over.
        /// </summary>
        private void ShowItem(MenuItem item)
        {
            if (item.Tag != null)
            {
                if ((int)item.Tag == -1 || (int)item.Tag >= 0)
                {
                    ShowItem(item, (int)item.Tag);
                }
            }
        }

        /// <summary>
        /// Doubles single quotes so a value like a'b becomes a''b inside a quoted SQL literal; null
        /// stays null.
        /// </summary>
        private static string EscapeSqlWert(string wert)
        {
            return wert == null ? null : wert.Replace("'", "''");
        }

        protected virtual void ShowItem(MenuItem item, int tag)
        {
            if (tag == -1)
            {
                return;
            }
            XmlNode Diagramm = m_DiagrammListe[tag];
            string selectcmd = Diagramm.SelectSingleNode("SQL").InnerText;
            string name2 = "";
            name2 = m_Name;
            selectcmd = selectcmd.Replace("@1", EscapeSqlWert(name2));
            if (item.Parent != null && item.Parent is MenuItem && item.Parent.Tag != null && (int)item.Parent.Tag == -4)
            {
                selectcmd = selectcmd.Replace("@2", EscapeSqlWert(item.Text));
            }
            DataTable dtHaltung = new DataTable();
            Program.MainForm.Cursor = Cursors.WaitCursor;
            dtHaltung.Load(m_Datenbank.DB.ReadSelect(selectcmd));
            List<DataTable> diagrammInhalte = new List<DataTable>();
            diagrammInhalte.Add(dtHaltung);

            try
            {
                if (Diagramm.SelectSingleNode("SQL2") != null)
                {
                    string selectcmd2 = Diagramm.SelectSingleNode("SQL2").InnerText;
                    selectcmd2 = selectcmd2.Replace("@1", EscapeSqlWert(name2));
                    if (item.Parent != null && item.Parent is MenuItem && item.Parent.Tag != null && (int)item.Parent.Tag == -4)
                    {
                        selectcmd2 = selectcmd2.Replace("@2", EscapeSqlWert(item.Text));
                    }
                    DataTable dt = new DataTable();
                    dt.Load(m_Datenbank.DB.ReadSelect(selectcmd2));
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        diagrammInhalte.Add(dt);
                    }
                }
            }
            catch
            {
            }

            Program.MainForm.Cursor = Cursors.Default;

            if (dtHaltung.Rows.Count > 1)
            {
                UcShowGraph ucGra = new UcShowGraph(m_Datenbank, diagrammInhalte, name2, item.Text, m_Datenbank.Basename, Program.MainForm.IsGLmitKonstanten, Diagramm, m_ElementtypNummer);
                ucGra.PlaceOnTabPage();
            }
            else
            {
                MessageBox.Show(Resources.KeineDaten, item.Text);
            }
        }

        /// <summary>
        /// Tag -2 walks cm's top-level items; if cm is empty, it walks the clicked item's sibling
        /// entries instead. Any other tag goes straight to the virtual ShowItem.
        /// </summary>
        public virtual void contextMenuItem_Click(object sender, EventArgs e)
        {
            if ((int)(sender as MenuItem).Tag == -2)
            {
                if (cm.MenuItems.Count > 0)
                {
                    foreach (MenuItem item in cm.MenuItems)
                    {
                        ShowItem(item);
                    }
                }
                else if ((sender as MenuItem).Parent != null && (sender as MenuItem).Parent is MenuItem && (sender as MenuItem).Parent.MenuItems.Count > 0)
                {
                    foreach (MenuItem item in (sender as MenuItem).Parent.MenuItems)
                    {
                        ShowItem(item);
                    }
                }
            }
            else
            {
                ShowItem((sender as MenuItem), (int)(sender as MenuItem).Tag);
            }
        }

        #endregion Methoden
    }
}
