namespace C1.Win.Ribbon
{
    using C1.Framework;
    using C1.Win.Ribbon.Localization;
    using System.ComponentModel;
    using System.Xml;

    /// <summary>
    /// Represents a container of ribbon items that is saved as a "configToolBar" element.
    /// </summary>
    public class RibbonConfigToolBar : RibbonItemContainer
    {
        public RibbonConfigToolBar()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating the position this control appears in when tabbing between controls.
        /// </summary>
        /// <remarks>
        /// Because <see cref="RibbonConfigToolBar"/> is not a tabbable control, this property returns -1 and is not visible in the container object.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override int TabIndex
        {
            // The getter always reports -1 and the setter discards its value, so designer or
            // loader writes never change tab order.
            get => 
                -1;
            set
            {
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user can give the focus to this control using the TAB key.
        /// </summary>
        /// <remarks>
        /// Because <see cref="RibbonConfigToolBar"/> is not a tabbable control, this property is always false and is not visible in the container object.
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public override bool TabStop
        {
            // The setter ignores its value, so this item never takes part in keyboard tab order.
            get => 
                false;
            set
            {
            }
        }

        internal override void CreateXRibbonElement()
        {
            this.XRibbonElement = new ConfigToolbarElement(this);
        }

        [C1Category("Behavior"), C1Description("RibbonConfigToolBar.Visible", "Gets or sets whether RibbonConfigToolBar is visible.")]
        public override bool Visible
        {
            get => 
                base.Visible;
            set
            {
                // Setting an unchanged value skips the ribbon update entirely.
                if (this.Visible != value)
                {
                    base.Visible = value;
                    // During initialization the ribbon is not yet ready for a state update, so
                    // only the stored flag changes.
                    if (!this.IsInitializing)
                    {
                        this.Ribbon.UpdateState(true, true);
                    }
                }
            }
        }

        internal override RibbonItemTypeCode GetItemTypeCode() => 
            RibbonItemTypeCode.ConfigToolBar;

        internal override string GetEditorCaption(ItemListType collType) => 
            ((collType == ItemListType.All) ? Strings.MiscStrings.ConfigToolBarItemsCE : null);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Load(XmlNode node, ISupportDeserialization rc)
        {
            // The name comes from the "id" attribute before the base load runs, so the base load
            // sees the item already named.
            this.Name = Framework.XmlUtil.Read(node, "id", string.Empty);
            base.Load(node, rc);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Save(XmlWriter writer)
        {
            // The start element must come before the base save writes attributes and children, and
            // the matching end element must come after them.
            writer.WriteStartElement("configToolBar");
            base.Save(writer);
            writer.WriteEndElement();
        }
    }
}
