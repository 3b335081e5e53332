using System.ComponentModel;
using C1.Win.TreeView.Localization;

namespace C1.Win.TreeView
{
    /// <summary> 
    /// A TreeNodeCellStyles contains the text, font, foreground color, background color and alignment 
    /// properties that describe how a column cells and column header and all their children are displayed. 
    /// </summary> 
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TreeColumnStyles : TreeNodeCellStyles
    {
        /// <summary> 
        /// Creates an instance of a TreeColumnStyles object. 
        /// </summary> 
        public TreeColumnStyles()
          : base()
        {
            // The header style exists from construction and the setter is private, so the
            // content-serialized ColumnHeader is never null.
            ColumnHeader = new HeaderStyle();
        }

        #region Properties

        /// <summary>
        /// Gets the styles of column header.
        /// </summary>
        [C1Description("TreeColumnStyles.ColumnHeader", "Gets the styles of column header.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HeaderStyle ColumnHeader { get; private set; }

        /// <summary> 
        /// Indicates whether the ColumnHeader should be persisted. 
        /// </summary> 
        internal bool ShouldSerializeColumnHeader()
        {
            return ColumnHeader.ShouldSerialize();
        }

        /// <summary> 
        /// Resets the ColumnHeader property to the default value. 
        /// </summary> 
        internal void ResetColumnHeader()
        {
            ColumnHeader.Reset();
        }

        #endregion

        #region Internal Methods

        // Copy properties from corresponding styles from gridStyle
        internal override void CopyStylesFrom(TreeNodeCellStyles source, bool loadAll = false)
        {
            // With loadAll, events are suspended so copying many properties does not raise a
            // notification for each one.
            if (loadAll)
                SuspendEvents();
            base.CopyStylesFrom(source, loadAll);
            var cs = (TreeColumnStyles)source;
            // Throws InvalidCastException if source is not a TreeColumnStyles. The copy makes the
            // source header values this header's defaults, keeping explicitly set values unless
            // loadAll resets untouched ones.
            ColumnHeader.CopyFromWithReset(cs.ColumnHeader, loadAll);
            if (loadAll)
                ResumeEvents();
        }

        #endregion

        #region Overriden Methods

        /// <summary> 
        /// Reset style to default 
        /// </summary> 
        protected internal override void ResetStyles()
        {
            // Events are suspended so that resetting the base styles and the header does not raise
            // a notification for each property.
            SuspendEvents();
            base.ResetStyles();
            ColumnHeader.Reset();
            ResumeEvents();
        }

        internal override void SubscribeChanges()
        {
            base.SubscribeChanges();
            // Header changes are routed to the same handler as the base styles; UnsubscribeChanges
            // must remove exactly this handler.
            ColumnHeader.PropertyChanged += Style_PropertyChanged;
        }

        internal override void UnsubscribeChanges()
        {
            base.UnsubscribeChanges();
            ColumnHeader.PropertyChanged -= Style_PropertyChanged;
        }

        /// <summary>
        /// Indicates whether the object should be persisted.
        /// </summary>
        protected internal override bool ShouldSerialize()
        {
            return ColumnHeader.ShouldSerialize() || base.ShouldSerialize();
        }

        // copies the column header style from tree view styles
        internal override void CopyFromTreeViewStyles(TreeNodeCellStyles parent)
        {
            // Only a TreeViewStyles parent has a ColumnHeader to copy; any other parent leaves the
            // header unchanged.
            if (parent is TreeViewStyles)
            {
                var tvstyle = (TreeViewStyles)parent;
                this.ColumnHeader.CopyFrom(tvstyle.ColumnHeader);
            }
            base.CopyFromTreeViewStyles(parent);
        }

        /// <summary> 
        /// A string representation of the object. 
        /// </summary> 
        /// <returns>Style compiled from appropriate properties.</returns> 
        public override string ToString()
        {
            return "Styles of column.";
        }

        #endregion
    }
}
