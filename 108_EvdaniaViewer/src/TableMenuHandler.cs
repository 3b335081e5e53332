/*
 * Builds a fresh context menu on each call holding the common entries added by ContextMenuHandler,
 * keeping the database and element name in base class fields.
 */
using System.Windows.Forms;
using Evdania.Shared;

namespace Evdania.Viewer
{
    internal class TableMenuHandler : ContextMenuHandler
    {
        public TableMenuHandler(Datenbank db ) 
        {
            m_Datenbank = db;
        }

        public ContextMenu GetContextMenu()
        {
            cm = new ContextMenu();

            addCommonMenuItems(0); 

            return cm;
        }
       
        public string ElementName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
    }
}
