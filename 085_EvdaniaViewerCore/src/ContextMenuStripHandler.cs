/*
 * Builds context-menu entries from diagram definitions held as XML nodes, and opens a graph window
 * for the entry that is clicked. addCommonMenuItems adds one entry per suitable diagram and tags
 * it with a running number. A diagram with a "Variable 2" gets a submenu filled from a database
 * query instead, and a "show all" entry is added when the menu holds more than one item. The click
 * handler reads each entry's Tag: -2 shows every top-level entry, and any other value goes to
 * ShowItem. ShowItem uses the tag as an index into m_DiagrammListe, fills the @1/@2 placeholders
 * of the diagram's SQL, queries the database and opens UcShowGraph.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Evdania.ProgramManagement;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Basisklasse für die Aufbereitung der Kontextmenüs
    /// </summary>
    /// <remarks>Seit GltbViewer Version 2.0.0 vorhanden</remarks>
    internal abstract class ContextMenuStripHandler
    {
        #region Fields

        /// <summary>
        /// Liste mit Diagrammen, die im Kotextmenü erscheinen können
        /// </summary>
        public List<XmlNode> m_DiagrammListe;

        /// <summary>
        /// Datenbankmanager
        /// </summary>
        protected DatenbankManager m_Datenbank;

        /// <summary>
        /// Elementname
        /// </summary>
        protected string m_Name;

        /// <summary>
        /// Nummer der Elementart
        /// </summary>
        protected int m_ElementtypNummer;

        /// <summary>
        /// ContextMenüStrip
        /// </summary>
        protected ContextMenuStrip cm;

        #endregion Fields

        #region Methods

        /// <summary>
        /// Fügt den Kontextmenüeinträgen <see cref="ToolStripMenuItem"/>s hinzu.
        /// </summary>
        /// <param name="i">Itemnummer für Tag
        /// </param>
        protected void addCommonMenuItems(int i)
        {
            // Voraussetzungen klären
            if (cm == null || (!ViewerManager.Manager.IsHeViewerStarted && LizenzManager.ITWHPROGRAMM == EvdaniaProgram.HystemExtran))
            {
                // Nothing is added when there is no menu, or when the program is HystemExtran and
                // the HE viewer is not running.
                return;
            }

            // Iteration über die Diagramme und Anlegung der Menüeinträge
            if (m_DiagrammListe != null)
            {
                // Iteration über die Diagramme der Geometrie
                foreach (XmlNode XMLDiagramm in m_DiagrammListe)
                {
                    // i still advances for a skipped diagram, so with i starting at 0 each tag
                    // equals its diagram's index in m_DiagrammListe, which ShowItem uses for the
                    // lookup.
                    if (!HelperClass.CheckDiagramPassend(XMLDiagramm, m_ElementtypNummer, m_Datenbank.CurrentMode))
                    {
                        i++;
                        continue;
                    }

                    ToolStripMenuItem m = new ToolStripMenuItem(XMLDiagramm.SelectSingleNode("@DisplayName").Value);

                    // Variable 2 gefüllt
                    XmlNode mySel2 = XMLDiagramm.SelectSingleNode("Variable[@Nummer=2]");
                    if (mySel2 != null)
                    {
                        // The Select text of Variable 2 is run as a query, and the first column of
                        // each row becomes one submenu entry.
                        string sel = mySel2.SelectSingleNode("Select").InnerText;
                        System.Data.Common.DbDataReader r;
                        r = m_Datenbank.DB.ReadSelect(sel);
                        while (r.Read())
                        {
                            ToolStripMenuItem m2 = new ToolStripMenuItem(r.GetString(0));
                            // All rows of one diagram share the same tag i. The parent gets
                            // VariableNummer2 (-4) instead of a number, which ShowItem checks to
                            // recognise submenu entries.
                            m2.Tag = i;
                            m.Tag = EMenuItemTagFlag.VariableNummer2;
                            m2.Click += contextMenuItem_Click;

                            m.DropDown.Items.Add(m2);
                        }

                        // i advances once per diagram, not once per row, so the next diagram keeps
                        // its index-based tag.
                        i++;
                        r.Close();
                    }
                    else
                    {
                        m.Click += contextMenuItem_Click;
                        // Post-increment: the entry gets the current value and the next diagram
                        // the following one, e.g. i = 0 gives tag 0 and leaves i = 1.
                        m.Tag = i++;
                    }

                    cm.Items.Add(m);
                }
            }

            // The count covers every item in cm, including any added before this call.
            if (cm.Items.Count > 1)
            {
                // The separator is a plain menu item with the text "-" and no click handler. Its
                // negative tag makes the show-all loop skip it.
                ToolStripMenuItem s = new ToolStripMenuItem("-");
                s.Tag = EMenuItemTagFlag.SeparatorMenuItem;
                cm.Items.Add(s);
                ToolStripMenuItem m = new ToolStripMenuItem(Resources.Alles);
                m.Click += contextMenuItem_Click;
                m.Tag = EMenuItemTagFlag.ZeigeAlles;

                cm.Items.Add(m);
            }
        }

        private void ShowItem(ToolStripMenuItem item)
        {
            // Negative tags (separator, show all, submenu parents) are skipped, so show-all opens
            // only entries that carry a diagram index. Enum tags unbox to int because int is the
            // enum's underlying type.
            if (item.Tag != null)
            {
                if ((int)item.Tag >= 0)
                {
                    ShowItem(item, (int)item.Tag);
                }
            }
        }

        protected virtual void ShowItem(ToolStripMenuItem item, int tag)
        {
            // Tags of 1000 and above, the ElementInfo range, do nothing here.
            if (tag < 1000)
            {
                XmlNode XMLDiagramm = m_DiagrammListe[tag];
                string SELECT = XMLDiagramm.SelectSingleNode("SQL").InnerText;
                string q = "";

                // Single quotes are doubled so the name can stand inside an SQL string literal,
                // e.g. A'1 becomes A''1 before it replaces @1.
                q = m_Name.Replace("'", "''");

                SELECT = SELECT.Replace("@1", q);

                // @2 is replaced only for submenu entries, whose text is a value read by the
                // Variable 2 query.
                if ((item.OwnerItem as ToolStripMenuItem) != null && (item.OwnerItem as ToolStripMenuItem).Tag != null
                    && Enum.TryParse((item.OwnerItem as ToolStripMenuItem).Tag.ToString(), out EMenuItemTagFlag flags) && flags == EMenuItemTagFlag.VariableNummer2)
                {
                    SELECT = SELECT.Replace("@2", item.Text.Replace("'", "''"));
                }
                // The wait cursor spans both queries and is reset once they are done.
                ViewerManager.Manager.Cursor = Cursors.WaitCursor;

                // Daten aus der Datenbank für das XmlDiagramm holen
                System.Data.DataTable tabDaten = m_Datenbank.DB.GetDataTableWithDateTime(SELECT);
                List<System.Data.DataTable> daten = new List<System.Data.DataTable>();
                daten.Add(tabDaten);
                // Any failure of the optional second query is swallowed, so the graph can still
                // open with the first table alone.
                try
                {
                    if (XMLDiagramm.SelectSingleNode("SQL2") != null)
                    {
                        string SELECT2 = XMLDiagramm.SelectSingleNode("SQL2").InnerText;
                        SELECT2 = SELECT2.Replace("@1", q);

                        if ((item.OwnerItem as ToolStripMenuItem) != null && (item.OwnerItem as ToolStripMenuItem).Tag != null
                            && Enum.TryParse((item.OwnerItem as ToolStripMenuItem).Tag.ToString(), out EMenuItemTagFlag flags2) && flags2 == EMenuItemTagFlag.VariableNummer2)
                        {
                            SELECT2 = SELECT2.Replace("@2", item.Text.Replace("'", "''"));
                        }

                        System.Data.DataTable tabDaten2 = new System.Data.DataTable();

                        tabDaten2.Load(m_Datenbank.DB.ReadSelect(SELECT2));

                        // The second table joins the list only when it has rows.
                        if (tabDaten2 != null && tabDaten2.Rows.Count > 0)
                        {
                            daten.Add(tabDaten2);
                        }
                    }
                }
                catch
                {
                }

                ViewerManager.Manager.Cursor = Cursors.Default;
                // Only the first query decides whether a graph opens. Without rows, a no-data
                // message titled with the entry text is shown.
                if (tabDaten.Rows.Count > 0)
                {
                    try
                    {
                        // Fenster mit dem Diagramm aufrufen
                        UcShowGraph gw = new UcShowGraph(daten, m_Name, item.Text,
                            m_Datenbank.Basename, ViewerManager.Manager.IsGLmitKonstanten, XMLDiagramm, m_ElementtypNummer, m_Datenbank);

                        gw.PlaceUserControl();
                        gw.SetCaption();
                    }
                    catch (InvalidOperationException ioe)
                    {
                        // An InvalidOperationException from building or placing the graph window
                        // is shown to the user, and nothing else happens.
                        MessageBox.Show(ioe.Message, item.Text);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show(Resources.KeineDaten, item.Text);
                }
            }
        }

        /// <summary>
        /// Behandelt das Anklicken der Diagramm-Optionsmenüs.
        /// </summary>
        /// <param name="sender">Von wem kommt der Aufruf?</param>
        /// <param name="e">Ereignisparameter</param>
        /// <remarks>Seit GltbViewer Version 1.5.0 vorhanden.</remarks>
        public virtual void contextMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = sender as ToolStripMenuItem;

            if (item != null)
            {
                // -2 is the ZeigeAlles tag of the "show all" entry.
                if ((int)item.Tag == -2)  //Zeige alles
                {
                    if (cm.Items.Count > 0)
                    {
                        // Each top-level entry passes through ShowItem(item), which drops negative
                        // tags, so one graph opens per plain diagram entry.
                        foreach (ToolStripMenuItem cmItem in cm.Items)
                        {
                            ShowItem(cmItem);
                        }
                    }
                    else
                    {
                        // With an empty menu, the sibling entries in the clicked item's parent
                        // dropdown are shown instead.
                        var test = (sender as ToolStripMenuItem)?.OwnerItem as ToolStripMenuItem;
                        if (test != null && test.DropDown.Items.Count > 0)
                        {
                            foreach (ToolStripMenuItem cmItem in test.DropDown.Items)
                            {
                                ShowItem(cmItem);
                            }
                        }
                    }
                }
                else
                {
                    // Any other tag is taken as a diagram index, or a value of 1000 or more.
                    ShowItem(item, (int)item.Tag);
                }
            }
        }
        #endregion Methods
        /// <summary>
        /// The flags are negative so they never clash with diagram indices, which start at 0.
        /// ElementInfo = 1000 sits at the bound that ShowItem excludes.
        /// </summary>
        protected enum EMenuItemTagFlag
        {
            ElementInfo = 1000,
            ZeigeAlles = -2,
            SeparatorMenuItem = -3,
            VariableNummer2 = -4,
            ZoomToInNetzansicht = -5
        }
    }
}
