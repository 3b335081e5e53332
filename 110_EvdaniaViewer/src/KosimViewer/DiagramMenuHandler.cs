/*
 * Builds each element's right-click menu: first one item for each info node of the element's type,
 * then the common items from the base class. Info items carry tag 1000 plus their index, and
 * ShowItem sends such tags to an info dialog. After any click, a view that was panning on
 * right-click gets its pan tool back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Evdania.Viewer.ManagerInterface;
using Northwoods.Go;
using Evdania.Basestructures;

namespace Evdania.Viewer.KosimViewer
{
  public class DiagramMenuHandler : ContextMenuHandler
  {
    private GoView m_View;
    private List<MenuInfoNode> m_InfoNodes;
    public DiagramMenuHandler(int number, string name, List<XmlNode> diagramme, List<MenuInfoNode> infos)
    {
      m_Name = name;
      m_DiagrammListe = diagramme;
      m_ElementtypNummer = number;
      m_Datenbank = Core.ViewerManager.Manager.AktuelleDatenbank;
      if (infos != null)
      {
        // Only info nodes of this element type are kept; when infos is null, the list stays null
        // and no info items are shown.
        m_InfoNodes = infos.FindAll((ent) => ent.ElementtypNummer == number);
      }
    }

    public GoContextMenu GetContextMenu(GoView view)
    {
      // Overview views get no context menu.
      if (view is GoOverview) return null;
      m_View = view;
      // Each call builds a new menu and replaces cm, so the items always match the current info
      // list.
      cm = new GoContextMenu(view);
      int iIndex = 0;
      addInfoMenuItems();
      addCommonMenuItems(iIndex);
      return (GoContextMenu)cm;
    }

    protected void addInfoMenuItems()
    {
      if (cm == null) return;
      int iIndex = 0;
      if (m_InfoNodes != null)
      {
        foreach (var node in m_InfoNodes)
        {
          ToolStripMenuItem tsmiClickItem = new ToolStripMenuItem(node.GetDisplayName());
          // For example, the third info node gets tag 1002, and ShowItem maps it back to index 2.
          tsmiClickItem.Tag = 1000 + (iIndex++);
          tsmiClickItem.Click += new System.EventHandler(contextMenuItem_Click);
          cm.Items.Add(tsmiClickItem);
        }
      }
    }

    /// <summary>
    /// Builds a new menu just to copy its items; an overview view yields an empty list.
    /// </summary>
    internal List<ToolStripMenuItem> GetContextMenuItems(GoView view)
    {
      List<ToolStripMenuItem> result = new List<ToolStripMenuItem>();
      GoContextMenu menu = GetContextMenu(view);
      if (menu != null)
      {
        foreach (ToolStripMenuItem item in menu.Items)
        {
          result.Add(item);
        }
      }
      return result;
    }

    protected override void ShowItem(ToolStripMenuItem item, int tag)
    {
      if (tag >= 1000)
      {
        ShowInfofenster(tag - 1000);
        return;
      }
      base.ShowItem(item, tag);
    }
    internal void ShowInfofenster(int idx)
    {
      if (m_InfoNodes == null) return;
      // Indexes beyond the list are ignored and no dialog opens.
      if (m_InfoNodes.Count > idx)
      {
        Core.ViewerManager.Manager.AktuelleDatenbank.ShowInfoDialog(this.m_Name, m_InfoNodes[idx].Node);
      }
    }
    internal void ShowInfofenster()
    {
      // Opens the first info node of this element type, if there is one.
      ShowInfofenster(0);
    }
    public override void contextMenuItem_Click(object sender, System.EventArgs e)
    {
      base.contextMenuItem_Click(sender, e);
      NetzansichtView netzansichtView = m_View as NetzansichtView;
      if (netzansichtView != null && netzansichtView.MouseRightClickWhilePanning)
        netzansichtView.SetToolPan();
    }
  }
}
