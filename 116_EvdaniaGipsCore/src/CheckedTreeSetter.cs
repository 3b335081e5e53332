using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gips.Core
{
  /// <summary>
  /// Auf einem Treeview ist Multiselect meist nicht möglich, die Baumstruktur aber besser geeignet als eine Liste.
  /// CheckBoxen für Multiselect sind zwar implementiert, werden aber angezeigt als Hintergrundbild, 
  /// so dass Bild und Textausgabe sich gegenseitig überschreiben.
  /// </summary>
  public class CheckedTreeSetter
  {
    TreeView Tree { get; set; }

    public CheckedTreeSetter(TreeView tree)
    {
      Tree = tree;
      Tree.ShowNodeToolTips = true;
    }

    /// <summary>
    /// Jeder ausgewählte Part wird fett dargestellt.
    /// </summary>
    private void SetNodeCheckedSpecialDisplay(TreeNode node)
    {
      Font font1 = Tree.Font;
      if (node.Checked)//selected
      {
        // A null NodeFont falls back to the tree font, which SetTree makes bold, so checked nodes
        // show bold and unchecked ones regular.
        node.NodeFont = null;
      }
      else
        node.NodeFont = new Font(font1, FontStyle.Regular);
    }

    /// <summary>
    /// Ein fetter Knoten wird (beim ersten Auswählen) an alle Parts weiter gereicht, 
    /// Im Other Knoten können Parts einzeln ein-und ausgeschaltet werden.
    /// </summary>
    private void Tree_AfterCheck(object sender, TreeViewEventArgs e)
    {
      // Nodes without a tag, such as group headers created without data, are ignored, so checking
      // them changes nothing.
      if (e.Node.Tag == null)
        return;

      // fett für angeschaltete Elemente im Knoten setzen:
      if (e.Node.Tag is ICheckedGrouping)
      {
        SetNodeCheckedSpecialDisplay(e.Node);
        // Checking a group pushes its state to every child, and each child's AfterCheck then
        // writes the value into its part and restyles it.
        foreach (TreeNode child in e.Node.Nodes)
          child.Checked = e.Node.Checked;
      }
      else
      {
        ICheckedPart checkedPart = e.Node.Tag as ICheckedPart;
        if (checkedPart != null)
        {
          checkedPart.Checked = e.Node.Checked;
          SetNodeCheckedSpecialDisplay(e.Node);
        }
      }
    }

    private void Tree_AfterSelect(object sender, TreeViewEventArgs e)
    {
      // Selecting a node toggles its check box, so a click on the text acts like a click on the
      // box.
      e.Node.Checked = !e.Node.Checked;
    }
    public void SetTree(List<ICheckedGrouping> groupings)
    {
      // decouple click-events , damit nicht beim fett setzen Tree_AfterCheck entsteht und andere unangenehmen Dinge geschehen
      Tree.AfterSelect -= Tree_AfterSelect;
      Tree.AfterCheck -= Tree_AfterCheck;

      Tree.CheckBoxes = true;
      Font boldFont = new Font(Tree.Font, FontStyle.Bold);
      Tree.Font = boldFont; //parent fett

      foreach (ICheckedGrouping grouping in groupings)
      {
        // create parent:
        TreeNode parentNode = Tree.Nodes.Add(grouping.DisplayName);
        parentNode.Tag = grouping;

        // Stays null until the first part is seen; a group with no parts keeps its parent
        // unchecked.
        bool? allChecked = null; //darum geht es beim Gruppenstatus View
        if (grouping.Parts != null && grouping.Parts.Count > 0)
        {
          foreach (ICheckedPart part in grouping.Parts)
          {
            TreeNode child = parentNode.Nodes.Add(part.DisplayName);
            child.Tag = part;
            child.ToolTipText = part.TooltipText;
            child.Checked = part.Checked;
            child.NodeFont = boldFont;
            // Logical AND over all parts, e.g. parts true, false, true give false, so the parent
            // is checked only when every part is.
            allChecked = allChecked == null ? part.Checked : (part.Checked && (bool)(allChecked));
          }

          // Runs with handlers detached, so this does not cascade down and overwrite the part
          // states just loaded.
          parentNode.Checked = (bool)allChecked;

        }
      }
      // and restore      
      Tree.AfterCheck += Tree_AfterCheck;
      Tree.AfterSelect += Tree_AfterSelect;
      Tree.ExpandAll();
    }

    /// <summary>
    /// Applies the checked display to groups and their direct children only; deeper levels are not
    /// visited.
    /// </summary>
    public void SetNodeCheckedStyle()
    {
      foreach (TreeNode node in Tree.Nodes)
      {
        SetNodeCheckedSpecialDisplay(node);
        //then its kids:
        foreach (TreeNode child in node.Nodes)
          SetNodeCheckedSpecialDisplay(child);
      }
    }

  }
}
