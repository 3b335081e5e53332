/*
 * A diagram node drawn as an icon whose image depends on the wastewater type, with the tooltip
 * "art: name" and a context menu supplied by its DiagramMenuHandler. With a single selection the
 * node returns its own handler's menu. With several nodes selected, it merges each selected node's
 * menu items into one menu under a heading per node. ResetMenueHandler replaces the handler while
 * keeping the stored name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Xml;
using Northwoods.Go;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Viewer
{
    public class DiagramEel: GoIconicNode, IEvdaniaNetzElement
    {
       

        private  ProduktabhaengigeEinstellung prodEinst;
        private String m_Art;
        private String m_Name;
        private Int32 m_Abwasserart;
        private DiagramMenuHandler menu;
        /// <summary>
        /// Keeps the constructor's tooltip so it can still be read after SetNetzElementToolTip
        /// replaces ToolTipText.
        /// </summary>
        private string stdTooltipText;
        public string Art
        {
            get { return m_Art; }
            set { m_Art = value; }
        }
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        internal DiagramMenuHandler MenueHandler
        {
            get { return menu; }
        }

        public string StandardTooltipText => stdTooltipText;

        public DiagramEel(Int32 abwasserart, String art, String name, List<XmlNode> diagramme, Dictionary<Int32, XmlNode> infos, Datenbank db)
        {
            prodEinst = db.CurrentMode.ProduktEinstellung;
            m_Abwasserart = abwasserart;
            int imageIndex = GetImageIndexForAbwasserart(abwasserart);
            Initialize(null, imageIndex, name);
            // KnotenSize acts as a radius: the icon square is twice its value, so 6 gives a 12 by
            // 12 icon.
            float imageDiameter = prodEinst.KnotenSize * 2;
            Icon.Size = new SizeF(imageDiameter, imageDiameter);
            ToolTipText = stdTooltipText = art+": " + name;
            m_Art = art;
            m_Name = name;
            menu = new DiagramMenuHandler(-1, name, diagramme, infos, db);
            // With the label hidden, the name shows only in the tooltip and in menu headings.
            Label.Visible = false;
        }

        public override GoContextMenu GetContextMenu(GoView view)
        {
            if (view.Selection.Count == 1)
            {
                return menu.GetContextMenu(view);
            }
            else
            {
                GoContextMenu goContextMenu = new GoContextMenu(view);
                string ContextMenuText;
                List<MenuItem> items;
                MenuItem it;

                // Backwards walks the selection in reverse order, so the headings appear in that
                // order. Selected objects that are not DiagramEel nodes, or whose handler returns
                // null, add nothing.
                foreach (var selected in view.Selection.Backwards)
                {
                    ContextMenuText = "";
                    items = null;
                    if (selected is DiagramEel)
                    {
                        ContextMenuText = (selected as DiagramEel).Art + ": " + (selected as DiagramEel).Name;
                        items = (selected as DiagramEel).menu.GetContextMenuItems(view);
                    }

                    if (items != null)
                    {
                        it = new MenuItem(ContextMenuText);
                        goContextMenu.MenuItems.Add(it);
                        foreach (var subitem in items)
                        {
                            it.MenuItems.Add(subitem);
                        }
                    }
                }
                return goContextMenu;
            }
        }

        public void ResetMenueHandler(List<XmlNode> diagramme, Dictionary<Int32, XmlNode> infos, Datenbank db)
        {
            menu = new DiagramMenuHandler(-1, m_Name, diagramme, infos, db);
        }

        /// <summary>
        /// Any value outside the four listed types falls back to image 0, the same image as
        /// Mischwasser.
        /// </summary>
        private static int GetImageIndexForAbwasserart(int abwasserart)
        {
            int imageIndex = 0;
            if (abwasserart == (int)AbwasserartEnum.Mischwasser)
                imageIndex = 0;
            else if (abwasserart == (int)AbwasserartEnum.Schmutzwasser)
                imageIndex = 1;
            else if (abwasserart == (int)AbwasserartEnum.RegenMischWasser)
                imageIndex = 2;
            else if (abwasserart == (int)AbwasserartEnum.SonderBauwerk)
                imageIndex = 3;
            return imageIndex;
        }

        public string GetNetzElementToolTip(GoView view)
        {
            return GetToolTip(view);
        }

        /// <summary>
        /// Changes only the displayed tooltip; StandardTooltipText still returns the original text.
        /// </summary>
        public void SetNetzElementToolTip(string tooltipText)
        {
            ToolTipText = tooltipText;
        }
    }


}
