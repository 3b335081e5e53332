/*
 * Shows the result-database startup-load entries held by the DbHistoryManager singleton, split
 * into parameter-set databases and additional ones. Each row's Tag carries the entry Id. Checking
 * or unchecking a row immediately enables or disables startup loading for that Id in the manager.
 * Remove deletes the selected entry and rebuilds the list from the manager, so OK only needs to
 * dispose the form.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace Evdania.Gips;

public partial class FrmErgebnisdatenverwaltung : Form
{
    private const int defaultGroupIndex = 0;
    private const int additionalGroupIndex = 1;


    private static string PathShortener(string path)
    {
        string pattern = @"^(\w+:|\\)(\\[^\\]+\\[^\\]+\\).*(\\[^\\]+\\[^\\]+)$"; // C:\Users\user\Documents\...\Workspace\Feature\Tests\Project_XYZ.dbf
        if(Regex.IsMatch(path, pattern))
        {
            return Regex.Replace(path, pattern, "$1$2...$3");
        }

        return path;
    }

    private GipsProject projekt;
    private List<GipsAdditionalResultDbLoadConfDO> _liste;

    /// <summary>
    /// constructor, setting the default groups and registering events.
    /// </summary>
    /// <param name="projekt"> </param>
    public FrmErgebnisdatenverwaltung(GipsProject projekt)
    {
        this.projekt = projekt;
        // Assigned before Redraw asks the manager for its list.
        DbHistoryManager.projekt = projekt;
        InitializeComponent();
        Redraw();
        // Attached after the first Redraw. AddRow sets Checked before the item joins the list, so
        // filling the list does not call the handler.
        listView1.ItemCheck += listView1_ItemChecked;
    }

    private void listView1_ItemChecked(object sender, ItemCheckEventArgs e)
    {
        // ItemCheck runs before the state changes, so NewValue is the state being applied.
        if(e.NewValue == CheckState.Checked)
        {
            DbHistoryManager.GetInstance().EnableStartupLoadForDb((int)listView1.Items[e.Index].Tag); // shouldLoad == true
        }
        else
        {
            DbHistoryManager.GetInstance().DisableStartupLoadForDb((int)listView1.Items[e.Index].Tag); // shouldLoad == false
        }
    }

    private void Redraw()
    {
        listView1.Items.Clear();
        _liste = DbHistoryManager.GetInstance().GetList();
        foreach(GipsAdditionalResultDbLoadConfDO l in _liste)
        {
            AddRow(l);
        }

        listView1.Refresh();
    }

    void AddRow(GipsAdditionalResultDbLoadConfDO elem)
    {
        // isStandardDb picks group 0 or group 1. The first cell is left empty because that column
        // only shows the checkbox.
        ListViewItem newRow = new(new[] { "", PathShortener(elem.filePath) }, listView1.Groups[elem.isStandardDb ? defaultGroupIndex : additionalGroupIndex]);
        newRow.Checked = elem.shouldLoad;
        newRow.Tag = elem.Id;
        listView1.Items.Add(newRow);
    }

    private void listView1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    private void listView1_SelectedIndexChanged_1(object sender, EventArgs e)
    {
    }

    #region Buttons

    private void btnRemoveIDBF_Click(object sender, EventArgs e)
    {
        if(listView1.SelectedItems.Count > 0 && listView1.Items.Count != 0)
        {
            // MultiSelect is off, so at most one item is selected. Redraw then reloads the list
            // from the manager.
            DbHistoryManager.GetInstance().DeleteStartupLoadEntry((int)listView1.SelectedItems[0].Tag);
            Redraw();
        }
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        Dispose();
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
        EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_Gesamt.GipsErgebnisdatenverwaltung);
    }

    #endregion

}
