/*
 * Splits the network of the given system into subnets and lists them, so the user can colour,
 * select or delete the checked ones. StartAnalyse has SubNetzValidator recompute the subnets and
 * refills the list; each row keeps its SubNetzHaltungList in Tag, and the colour, select and
 * delete handlers read those Tags back from the checked rows. Colouring and selecting go through
 * the INetzansichtSubnetz assigned via Netzansicht, so it must be set before those buttons are
 * used. Deleting removes edges and their manholes from the system and then reruns the analysis. A
 * separate IComparer sorts rows by check state, edge count or outlet flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EvdaniaGui = Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.HE_Editor.Properties;
using Evdania.Business.Framework;
using System.Collections;
using Evdania.Extran.Database;
using System.Drawing;

namespace Evdania.HE_Editor
{
    public partial class FrmSubnetzAssistent : Form
    {
        #region Klassenvariablen

        /// <summary>
        /// Created on the first analysis and reused by every later one, including the one after a
        /// delete.
        /// </summary>
        SubNetzValidator m_subnetzvalidator;
        EvdaniaSystem extranSystem;
        /// <summary>
        /// Target for colouring and selecting; it is set only through Netzansicht and stays null
        /// until then.
        /// </summary>
        INetzansichtSubnetz netzansicht;
        
        #endregion

        #region Property

        public INetzansichtSubnetz Netzansicht
        {
            set 
            {
                netzansicht = value;
            }
        }
        #endregion


        #region Konstruktor/Destruktor & allgemeine Methoden
        
        public FrmSubnetzAssistent(EvdaniaSystem evdaniaSystem)
        {
            InitializeComponent();
            extranSystem = evdaniaSystem;
            // The colour group starts disabled; lvSubnetze_ItemChecked enables it once at least
            // one row is checked.
            ctrlColorPicker1.Initialize(Color.Red);
            groupBox1.Enabled = false;
            ConigureListeView();
        }


        private void ConigureListeView()
        {
            // Clear removes the columns from InitializeComponent as well as the items, so the
            // three columns added below replace colSubnetz and colHatAuslass, and View is switched
            // from List to Details.
            lvSubnetze.Clear();
            lvSubnetze.FullRowSelect = true;
            lvSubnetze.View = View.Details;
            lvSubnetze.LabelEdit = false;
            lvSubnetze.AllowColumnReorder = true;
            lvSubnetze.CheckBoxes = true;
            lvSubnetze.FullRowSelect = true;
            lvSubnetze.GridLines = true;
            // With Ascending set, the ListView orders rows by their first-column text as they are
            // added; the column-click handler switches this off before sorting on its own.
            lvSubnetze.Sorting = SortOrder.Ascending;

            // Add the columns
            lvSubnetze.Columns.Add("", 90, HorizontalAlignment.Left);
            // The unnamed first column carries the checkbox and the subnet label; this column
            // holds the edge count, which the sorter parses back as an integer.
            lvSubnetze.Columns.Add(Resources.SubnetzAssistKante, 70, HorizontalAlignment.Left);
            lvSubnetze.Columns.Add(Resources.SubnetzAssistHatAuslass, 100, HorizontalAlignment.Left);
        }

        #endregion

        #region Events

        void cmdAnalysieren_Click(object sender, EventArgs e)
        {
            StartAnalyse();
        }

        public void StartAnalyse()
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                if (m_subnetzvalidator == null)
                {
                    m_subnetzvalidator = new SubNetzValidator(extranSystem);
                }
                
                // The split runs before the list is cleared, so if it throws, the previous rows
                // stay visible and the catch shows the message.
                m_subnetzvalidator.SplitInSubnetze();

                lvSubnetze.Items.Clear();

                for (int i = 0; i < m_subnetzvalidator.AnzahlSubnetze; i++)
                {
                    SubNetzHaltungList hList = m_subnetzvalidator[i];

                    // Subnet numbers are zero-based: the third subnet is formatted with index 2.
                    ListViewItem itemNew = new ListViewItem(String.Format(Resources.SubnetzAssistSubnetz, i));
                    // Tag keeps the subnet's edge list for the colour, select and delete handlers,
                    // which cast it back.
                    itemNew.Tag = hList;

                    itemNew.SubItems.Add(hList.Count.ToString());

                    // The third column shows whether the subnet has an outlet, as the yes or no
                    // resource text.
                    itemNew.SubItems.Add(hList.MitAuslass ? Resources.Ja : Resources.Nein);

                    lvSubnetze.Items.Add(itemNew);
                }
            }
            catch (Exception theException)
            {
                // Any failure during the analysis is only shown as a message; the finally block
                // restores the cursor in either case.
                MessageBox.Show(theException.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        
        }

        void btnSchliessen_Click(object sender, EventArgs e)
        {
            Close();
        }

        void btnHilfe_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(EvdaniaGui.EvdaniaHelp.SecretHelpParentWindow, Resources.HelpFile, HelpNavigator.TopicId, EvdaniaGui.EvdaniaHelpTopicId_HystemExtran.SubnetzePruefenAssistent);
        }


        #endregion

        #region ColorPicker Events

        void cmdEinfaerben_Click(object sender, EventArgs e)
        {
            SetColorToSelected(this.ctrlColorPicker1.Color);
        }

        void cmdUndoEinfaerben_Click(object sender, EventArgs e)
        {
            // Undo paints the checked subnets with the default edge colour from settings; it does
            // not restore each edge's earlier colour.
            SetColorToSelected(Settings.Default.DefaultKanteFarbe0);
        }

        /// <summary>
        /// Applies one colour to the edges of every checked subnet, one SetKantenColor call per
        /// subnet; if no network view was assigned, the resulting exception is shown as a message.
        /// </summary>
        private void SetColorToSelected(Color color)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                foreach (ListViewItem item in lvSubnetze.Items)
                {
                    if (item.Checked)
                    {
                        SubNetzHaltungList hList = (SubNetzHaltungList)item.Tag;

                        netzansicht.SetKantenColor(hList, color);
                    }
                }
            }
            catch (Exception theException)
            {
                MessageBox.Show(theException.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Collects the edges of all checked subnets into one list and selects them in a single
        /// call; no call is made when no row is checked.
        /// </summary>
        void cmdSelect_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                List<ElementDO> elemente = new List<ElementDO>();

                foreach (ListViewItem item in lvSubnetze.Items)
                {
                    if (item.Checked)
                    {
                        SubNetzHaltungList hList = (SubNetzHaltungList)item.Tag;

                        foreach (KanteDO kante in hList)
                        {
                            elemente.Add(kante);
                        }
                    }
                }

                if (elemente.Count > 0)
                {
                    netzansicht.SelectElements(elemente);
                }
            }
            catch (Exception theException)
            {
                MessageBox.Show(theException.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        void lvSubnetze_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Counts the checked rows across the whole list instead of using e.Item, so unchecking
            // one row of several keeps the group enabled.
            int Anzahl = (from ListViewItem n in lvSubnetze.Items
                          where n.Checked == true
                          select n).Count();

            groupBox1.Enabled = Anzahl > 0;        
        }

        void cmdDelete_Click(object sender, EventArgs e)
        {

            if (MessageBox.Show(Resources.SubnetzeLoeschen, this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
            {

                Cursor = Cursors.WaitCursor;

                // Edges and their upper and lower manholes go into one list; Contains stops a
                // shared manhole from being added twice, e.g. edges A–B and B–C give edge1, A, B,
                // edge2, C.
                List<BusinessEntity> deleteEntityList = new List<BusinessEntity>();

                foreach (ListViewItem item in lvSubnetze.Items)
                {
                    if (item.Checked)
                    {
                        SubNetzHaltungList hList = (SubNetzHaltungList)item.Tag;

                        foreach (KanteDO kante in hList)
                        {
                            deleteEntityList.Add(kante);

                            if ((kante.SchachtObenRef != null) &&
                                !deleteEntityList.Contains(kante.SchachtObenRef))
                            {
                                deleteEntityList.Add(kante.SchachtObenRef);
                            }

                            if ((kante.SchachtUntenRef != null) &&
                                !deleteEntityList.Contains(kante.SchachtUntenRef))
                            {
                                deleteEntityList.Add(kante.SchachtUntenRef);
                            }
                        }
                    }
                }

                if (deleteEntityList.Count > 0)
                {
                    // All collected entities are deleted from the system in one DeleteRange call.
                    extranSystem.DeleteRange(deleteEntityList);
                }

                // Reanalysis rebuilds the list, because the old rows still hold Tags that
                // reference the deleted edges.
                StartAnalyse();

                Cursor = Cursors.Default;
            }
        }
        #endregion

        #region ColumnClick SortierAlgorithmen

        private void lvSubnetze_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Built-in sorting is switched off so that Items.AddRange below keeps the order
            // produced by Array.Sort.
            lvSubnetze.Sorting = SortOrder.None;

            // build array of listviewItems
            ListViewItem[] itemarray = new ListViewItem[lvSubnetze.Items.Count];
            lvSubnetze.Items.CopyTo(itemarray, 0);

            // Each column header's Tag remembers its last order; with no Tag, the default
            // Ascending is toggled, so the first click on a column sorts Descending.
            SortOrder lastsort = SortOrder.Ascending;
            if (this.lvSubnetze.Columns[e.Column].Tag is SortOrder)
                lastsort = (SortOrder)this.lvSubnetze.Columns[e.Column].Tag;

            // toggle ASC/DESC
            if (lastsort == SortOrder.Ascending)
                lastsort = SortOrder.Descending;
            else
                lastsort = SortOrder.Ascending;

            this.lvSubnetze.Columns[e.Column].Tag = lastsort;

            System.Array.Sort(itemarray, new FrmSubnetzAssistent_ListViewSorter(e.Column, lastsort));

            lvSubnetze.Items.Clear();
            // The check handler is detached while rows are re-added, so that adding rows does not
            // run the check-count logic; it is reattached right after.
            this.lvSubnetze.ItemChecked -= new ItemCheckedEventHandler(lvSubnetze_ItemChecked);
            lvSubnetze.Items.AddRange(itemarray);
            this.lvSubnetze.ItemChecked += new ItemCheckedEventHandler(lvSubnetze_ItemChecked);

            // Sorting by the check column with no row checked makes all rows compare equal, so
            // built-in sorting by label text is restored in the clicked direction instead.
            if (e.Column == 0)
            {
                int Anzahl = (from ListViewItem n in lvSubnetze.Items
                              where n.Checked == true
                              select n).Count();

                if (Anzahl == 0)
                {
                    this.lvSubnetze.Sorting = lastsort;
                }
            }
        }

     

        #endregion
    }


    /// <summary>
    /// Compares two ListViewItems by one column; the result is worked out for ascending order and
    /// negated for any other order.
    /// </summary>
    class FrmSubnetzAssistent_ListViewSorter : IComparer
    {
        private SortOrder order;
        private int column;

        public FrmSubnetzAssistent_ListViewSorter(int iColumn, SortOrder theOrder)
        {
            order = theOrder;
            column = iColumn;
        }

        public int Compare(Object x, Object y)
        {
            int theResult = 0;

            ListViewItem item1 = x as ListViewItem;
            ListViewItem item2 = y as ListViewItem;

            switch (column)
            {
                case 0:

                    // In ascending order, checked rows come before unchecked ones; rows with the
                    // same check state compare equal.
                    if (item1.Checked == item2.Checked)
                    {
                        theResult = 0;
                    }
                    else
                    {
                        if (item1.Checked)
                        {
                            theResult = -1;
                        }
                        else
                        {
                            theResult = 1;
                        }
                    }
                    break;

                case 1:

                    // Parsing makes the counts compare as numbers: 12 against 9 gives 1, whereas
                    // as text "12" would sort before "9".
                    int kanteOne = int.Parse(item1.SubItems[1].Text);
                    int kanteTwo = int.Parse(item2.SubItems[1].Text);

                    if (kanteOne > kanteTwo)
                    {
                        theResult = 1;
                    }
                    else if (kanteOne < kanteTwo)
                    {
                        theResult = -1;
                    }
                    else
                    {
                        theResult = 0;
                    }
                    break;

                case 2:

                    // The result is negated, so in ascending order the outlet text that
                    // String.Compare ranks higher comes first.
                    theResult = -String.Compare(item1.SubItems[2].Text, item2.SubItems[2].Text);
                    break;
            }

            // Any order other than Ascending, including None, reverses the result.
            if (order == SortOrder.Ascending)
            {
                return theResult;
            }
            else
            {
                return -theResult;
            }
        }
    }
}
