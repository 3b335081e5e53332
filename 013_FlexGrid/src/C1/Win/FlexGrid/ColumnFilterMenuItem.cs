using C1.Framework;
using System.Windows.Forms;
using System.Drawing.Design;

namespace C1.Win.FlexGrid
{
    /// <summary>
    /// This class inherits ToolStripMenuItem and adds a <b>Highlighted</b> option.
    /// </summary>
    public class ColumnFilterMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnFilterMenuItem"/> class.
        /// </summary>
        public ColumnFilterMenuItem() 
            : base()
        { }

        /// <summary>
        /// Gets or sets whether the item is highlighted.
        /// </summary>
        public bool Highlighted 
        { 
            // Defaults to false, so a new item starts unhighlighted.
            get;
            // Setting it raises no event and forces no repaint from this class.
            set;
        }
    }
}
