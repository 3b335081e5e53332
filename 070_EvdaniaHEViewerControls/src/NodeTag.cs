using System.Windows.Forms;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Kennung eines Knotens im Datenbankbaum (im Tag des Knotens): Art, Datenbank und Tooltip.
    /// </summary>
    public class NodeTag
    {
        public enum ENodeArt
        {
            Database,
            Group,
            Table,
            View,
            External,
            Ganglinie
        }

        public ENodeArt Art { get; private set; }

        public IDatenbankManager DbManager { get; private set; }

        public string Tooltip { get; set; }

        /// <summary>
        /// Tabellen, Ansichten, externe Tabellen und Ganglinien lassen sich anzeigen, Datenbank- und Gruppenknoten nicht.
        /// </summary>
        public bool CanShowTable()
        {
            return Art != ENodeArt.Database && Art != ENodeArt.Group;
        }

        public static NodeTag GetTag(TreeNode node)
        {
            return node?.Tag as NodeTag;
        }

        public static NodeTag CreateDatabase(TreeNode node, IDatenbankManager dbManager)
        {
            return Create(node, ENodeArt.Database, dbManager, dbManager.Dateiname);
        }

        internal static NodeTag Create(TreeNode node, ENodeArt art, IDatenbankManager dbManager, string tooltip)
        {
            NodeTag tag = new NodeTag { Art = art, DbManager = dbManager, Tooltip = tooltip };
            node.Tag = tag;
            return tag;
        }
    }
}
