/*
 * Shows one tree node's value for one tree column as a one-row grid of three columns: a strip of
 * node images, a display element and a hidden editor host. The constructor builds the columns and
 * row, and InitializeCells fills the row's slots. ApplyValue and ApplyCellStyles push node data
 * and styles into the display element. HandleClick leads to StartInternalEdit, which hides the
 * display column and shows the editor column. InternalEndEdit writes the edited value back to the
 * node and restores both columns. Whether an edit is in progress is read from the editor column's
 * visibility, and the enclosing root element's IsEditing flag is set while an edit is open.
 */
using System;
using System.Collections.Generic;
using C1.Framework;
using C1.Win.TreeView;
using System.Windows.Forms;
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using IEmbeddedEditor = C1.Win.IEmbeddedEditor;

#region EditCellRow
/// <summary>
/// The parent is expected to be a NodeRow, and a TreeRootElement must be an ancestor, because
/// editing, style and tooltip code cast to these without checks.
/// </summary>
class EditCellRow : GridPanel, IToolTipElement
{
    #region Fields
    private C1TreeNode _node;
    private C1TreeColumn _column;
    /// <summary>
    /// Display element built by CreateContentElement; it is replaced when RebuildCell runs, so its
    /// concrete type follows the current editor type.
    /// </summary>
    private Element _content;
    /// <summary>
    /// Hosts the editing control only while an edit is open; its column stays hidden otherwise.
    /// </summary>
    private EditorHost _editor;
    /// <summary>
    /// Holds one ImageElement per image index of the node, sized in UpdateImages.
    /// </summary>
    private RowPanel _imageLPanel;
    GridColumn _imageColumn;
    #endregion

    #region Constructor
    public EditCellRow(C1TreeNode node, C1TreeColumn column)
        : base()
    {
        HitTestable = true;
        Style = new Style();
        _node = node;
        _column = column;

        // image column.
        Columns.Add(new GridColumn());
        // The image column starts collapsed and is sized later by UpdateImages once the node's
        // images and image list are known.
        Columns[0].Width = 0;
        Columns[0].Visible = false; 

        // value column.
        Columns.Add(new GridColumn());

        // value2 column (editor)
        Columns.Add(new GridColumn());
        // The single row receives exactly three children in InitializeCells, matching the three
        // columns in order.
        Rows.Add(new GridRow());
        Rows[0].Style = new Style(Rows[0]);
        InitializeCells();
    }
    #endregion

    #region Overriden Properties
    /// <summary>
    /// Gets the index of the C1TreeColumn in the C1TreeColumnCollection that this element is in.
    /// </summary>
    public int ColumnIndex
    {
        get
        {
            // The position is looked up on every call, so it stays correct if columns are
            // reordered, but it is -1 once the column has been removed from the collection.
            return _node.TreeModel.Columns.IndexOf(_column);
        }
    }
    /// <summary>
    /// Gets Node.
    /// </summary>
    protected C1TreeNode Node
    {
        get
        {
            return _node;
        }
    }
    /// <summary>
    /// Gets GridRow.
    /// </summary>
    protected GridRow Row
    {
        get
        {
            return Rows[0];
        }
    }
    /// <summary>
    /// Gets parent Node element.
    /// </summary>
    public NodeRow ParentNodeRow
    {
        get
        {
            return (NodeRow)Parent;
        }
    }
    /// <summary>
    /// Gets the content element of this cell.
    /// </summary>
    public CellEditor Editor
    {
        get
        {
            return (CellEditor)_content;
        }
    }
    #endregion

    #region ToolTip Implementation

    public string ToolTipText
    {
        get
        {
            // The editor's text is only a proposal; the tree's tooltip event may replace it or
            // cancel it.
            string value = this.Editor.ToolTipText;

            C1TreeViewToolTipTextEventArgs args = new C1TreeViewToolTipTextEventArgs()
            {
                Node = this.Node,
                ColumnIndex = this.ColumnIndex,
                ToolTipText = value
            };

            this.Node.TreeModel.OnApplyCellToolTipText(args);

            // A cancelled event yields an empty string rather than the editor's text, which
            // suppresses the tooltip for this cell.
            if (args.Cancel)
                value = string.Empty;
            else
                value = args.ToolTipText;

            return value;

        }
   }
    #endregion

    #region Public Properties
    /// <summary>
    /// Gets a value indicating whether the cell has a custom content presenter.
    /// </summary>
    public bool HasCustomContent
    {
        get
        {
            return _column.CustomContentPresenter != null;
        }
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Updates the content element based on the cell type.
    /// </summary>
    public void RebuildCell()
    {
        // Rebuilding is needed when the editor type changes, for example after the value type
        // changes to bool, so the display element matches the new type.
        _content = CreateContentElement();
        // With the three row children (images, value, editor), Count - 2 is index 1, the value
        // slot.
        Row[Row.Children.Count - 2].Element = _content;
        // Value and styles are reapplied because the new element starts without them.
        ApplyValue(_node.GetValue(ColumnIndex));
        ApplyCellStyles(_node.GetCellStyles(ColumnIndex));
    }
    /// <summary>
    /// Updates the format of ContentElement.
    /// </summary>
    public void ApplyEditFormat()
    {
        // Does nothing when no edit is open or the column has no edit format, so the editor keeps
        // its own default format.
        if (_editor.EditingControl != null && !string.IsNullOrEmpty(_column.EditFormat))
        {
            _editor.EditingControl.SetFormat(_column.EditFormat);
        }
    }
    /// <summary>
    /// Updates the value text.
    /// </summary>
    /// <param name="value">The value of the column.</param>
    public void ApplyValue(object value)
    {
        // Display format is set before the value so the value is rendered with it.
        this.Editor.SetFormat(_column.DisplayFormat);
        IDictionary map = _node.TreeModel.Columns[ColumnIndex].DataMap;

        // translate data
        if (map != null && map.Contains(value))
        {
            // Raw values found in the column's DataMap are shown translated; for example a map {1:
            // "Open"} shows "Open" for 1, while 2 is not a key and is shown as 2.
            this.Editor.SetValue(map[value]);
        }
        else
        {
            this.Editor.SetValue(value);
        }
    }
    /// <summary>
    /// Starts editing.
    /// </summary>
    public void HandleClick()
    {
        // if editor exists, enter editing mode.
        TreeViewAdapter treeModel = ((TreeRootElement)GetParentOfType(typeof(TreeRootElement))).Adapter;
        // Editing needs either a column-level external editor or a built-in editor for the current
        // editor type.
        if (_column.Editor != null || _column.GetEditor(GetEditorType()) != null)
        {
            // Check-box cells are never edited through the editor host, because they toggle on
            // mouse down instead. Editing also requires the adapter's IsSorted flag, an enabled
            // node and a cell that is not read-only.
            if (GetEditorType() != C1TreeViewEditorType.CheckBox && treeModel.IsSorted && _node.Enabled && !_node.IsReadOnly(ColumnIndex))
            {
                C1TreeViewNodeCellCancelEventArgs e = new C1TreeViewNodeCellCancelEventArgs();
                e.ColumnIndex = ColumnIndex;
                e.Node = _node;
                // Handlers can veto the edit by setting Cancel, and then the cell stays in display
                // mode.
                treeModel.OnCellBeginEditing(e);
                if (!e.Cancel)
                    StartInternalEdit();
            }
        }
    }

    /// <summary>
    /// Ends editing.
    /// </summary>
    /// <param name="cancel"></param>
    public void StopEditing(bool cancel)
    {
        // The editor column is visible only between StartInternalEdit and InternalEndEdit, so
        // calling this when no edit is open does nothing.
        if (((ElementList)this.Columns).Last.Visible)
            InternalEndEdit(cancel);
    }
    /// <summary>
    /// Updates the image.
    /// </summary>
    public void UpdateImages(ObservableCollection<int> imageIndice, ImageList iconSet, bool renderImage)
    {
        // hide the column if images are not rendered.
        if (!renderImage)
        {
            // Existing image elements are kept when images are not rendered, so showing them again
            // only needs a resize.
            _imageColumn.Width = 0;
            _imageColumn.Visible = false;
            return;
        }

        // A positive difference means surplus elements and a negative one means missing ones; for
        // example 3 elements and 1 index gives 2 to remove, and 0 elements and 2 indices gives -2,
        // so 2 are added.
        int diff = this._imageLPanel.Children.Count - imageIndice.Count;

        // remove unnecessary elements
        if (diff > 0)
        {
            for (int i = diff; i > 0; i--)
            {
                this._imageLPanel.Children.Remove(this._imageLPanel.Children.Last);
            }
        }

        // hide the column if icon images are not assigned.
        if (iconSet == null)
        {
            // Without an image list there is nothing to draw, so the strip is emptied and hidden.
            _imageColumn.Visible = false;
            this._imageLPanel.Children.Clear();
            return;
        }

        // add more elements if necessary.
        if (diff < 0)
        {
            for (int i = diff; i < 0; i++)
            {
                this._imageLPanel.Children.Add(new ImageElement());
            }
        }

        // update display images.
        for (int i = 0; i < this._imageLPanel.Children.Count; i++)
        {
            ImageElement el = (ImageElement)this._imageLPanel.Children[i];
            int index = imageIndice[i];
            Image newImage = null;

            // An index beyond the image list leaves that element's current image unchanged instead
            // of clearing it.
            if (iconSet.Images.Count > index)
                newImage = iconSet.Images[index];

            if (newImage != null && !newImage.Equals(el.Image))
            {
                el.Image = newImage;
            }

            if (!el.Size.Equals(iconSet.ImageSize))
            {
                el.Size = iconSet.ImageSize;
            }
        }

        // The width fits all images side by side plus 2 pixels; for example 16-pixel images and 2
        // elements give 34.
        _imageColumn.Width = iconSet.ImageSize.Width * _imageLPanel.Children.Count + 2;
        _imageColumn.Visible = this._imageColumn.Width > 0;
    }

    /// <summary>
    /// Scrolls the cell into the view.
    /// </summary>
    public virtual void Activate(bool setActive = true)
    {
        // The display element is the focus target even while scrolling, since the editor host is
        // not used here.
        Element valueEl = (Element)Editor;

        if (setActive)
        {
            XView xview = this.HostControl as XView;
            if (xview != null)
            {
                bool valueAdded = false;

                TreeGridPanel elPanel = this.GetParent<TreeGridPanel>();

                // ensure that the cell element has arranged.
                if (valueEl.IsDirty)
                {
                    // A dirty element has no up-to-date bounds yet, so the whole view is laid out
                    // first.
                    xview.Element.Layout();
                    valueAdded = true;
                }

                // get the focusing element's absolute bounds
                Rectangle bounds = xview.GetBounds(valueEl);

                // if the value element is newly added, 
                // adjust the bounds because it's bound to the old one.
                if (valueAdded)
                {

                    // height
                    bounds.Height = valueEl.Bounds.Height;

                    // Y
                    bounds.Y = (int)(bounds.Y + valueEl.Bounds.Height);

                    // update scroll info
                    elPanel.SetScrollTarget(bounds);
                }
                else
                {
                    // Bounds are current when no layout pass ran, so the view can scroll at once.
                    xview.ScrollIntoView(bounds);
                }
            }
        }

        // IsHot is saved before Focus and restored after it, so focusing keeps the current hover
        // state.
        bool isHot = IsHot;
        valueEl.Focus();
        valueEl.IsHot = isHot;

        C1TreeView treeView = this.HostControl as C1TreeView;
        if (treeView != null)
        {
            // Accessibility clients are told that focus moved to this cell.
            treeView.NotifyWinEvent(AccessibleEvents.Focus);
        }
    }
    #endregion
    #region Initializing

    /// <summary>
    /// Initializes EditCellRow.
    /// </summary>
    protected virtual void InitializeCells()
    {
        // Cache Image column.
        _imageColumn = Columns[Columns.Count - 3];

        // image list.
        _imageLPanel = new RowPanel();
        _imageLPanel.Style = new Style();
        _imageLPanel.Style.VerticalAlignment = Alignment.Center;
        _imageLPanel.Style.Padding = new Thickness(1, 1, 1, 1);
        // The order in which children are added must match the column order, because RebuildCell
        // and StartInternalEdit find slots by counting from the end.
        Row.Children.Add(_imageLPanel);    // 0

        // value.
        _content = CreateContentElement();
        Row.Children.Add(_content);        // 1

        // editor.
        _editor = new EditorHost();
        Row.Children.Add(_editor);    // 2

        // hide the editor column.
        Columns.Last.Visible = false;

    }
    /// <summary>
    /// updates style of the element.
    /// </summary>
    /// <param name="style">TreeNodeCellStyles to be applied.</param>
    public virtual void ApplyCellStyles(TreeNodeCellStyles style)
    {
        // font
        if (this.Style.Font != style.Font)
        {
            // A font change alters measured size, so both the content and this element are marked
            // dirty for relayout; an unchanged font skips this.
            this.Style.Font = style.Font;
            _content.SetDirty(true);
            SetDirty(true);
        }

        // style of content
        this.Style.Padding = style.Margins;

        // The editor shows its own focus rectangle only when the tree draws no focus border, so
        // focus is marked in exactly one way.
        Editor.SetStyle(style);
        if (_node != null && _node.AllowFocus)
            Editor.SetShowFocusRectangle(!_node.TreeModel.Styles.ShowFocusBorder);

        // content padding
        if (_content.Style == null)
            _content.Style = new Style();
        // Margins go to this element's padding, while cell padding goes to both the content and
        // the editor, so text stays in place when switching to edit mode.
        _content.Style.Padding = style.Padding;

        // editor padding
        if (_editor.Style == null)
            _editor.Style = new Style();
        _editor.Style.Padding = style.Padding;
    }
    #endregion
    #region Overrides
    /// <summary>
    /// Draws element.
    /// </summary>
    /// <param name="g">Graphics to be drawn into.</param>
    /// <param name="r">Bounds to draw.</param>
    public override void Render(Graphics g, Rectangle r)
    {
        base.Render(g, r);
        // The border is drawn after the base rendering so it appears on top of the cell contents.
        DrawFocusBorder(g, r);
    }

    private void DrawFocusBorder(Graphics g, Rectangle r)
    {
        // The border appears only while the display element is focused and the node allows focus.
        if (!_content.Focused || _node == null || !_node.AllowFocus) return;

        if (!_node.TreeModel.Styles.ShowFocusBorder) return;

        r = this.Style.Deflate(r);
        Color focusBorderColor = _node.TreeModel.Styles.FocusBorderColor;
        int thickness = 2;
        // Corner shape is taken from the first child, the image strip, so a rounded style draws a
        // rounded border.
        Corners corners = this.Children[0].Style.Corners;

        // empty corners, draw a rect
        if (corners.IsEmpty)
        {
            // The rectangle is moved in by 1 and shrunk by the pen thickness so the 2-pixel pen
            // stays inside the deflated bounds; for example (0,0,100,20) becomes (1,1,98,18).
            r.X += 1;
            r.Y += 1;
            r.Width -= thickness;
            r.Height -= thickness;
            using (Pen pen = new Pen(focusBorderColor, thickness))
            {
                g.DrawRectangle(pen, r);
            }
        }
        else
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = DrawUtil.CreateBorderPath(corners, this.RightToLeft, r, new Thickness(thickness)))
                using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(focusBorderColor))
                {
                    // For rounded corners the border is a filled path of the given thickness
                    // rather than a stroked outline.
                    g.FillPath(brush, path);
                }

        }
    }

    /// <summary>
    /// GridCellElement
    /// </summary>
    /// <param name="e"></param>
    public override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);
        ((Element)(object)Editor).OnMouseEnter(e);
        // The whole parent row is repainted because hover styling is decided per row in
        // NodeRow.UpdateStyle.
        GetParentOfType(typeof(NodeRow)).Invalidate();
    }
    /// <summary>
    /// GridCellElement
    /// </summary>
    /// <param name="e"></param>
    public override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        ((Element)(object)Editor).OnMouseLeave(e);
        GetParentOfType(typeof(NodeRow)).Invalidate();
    }
    /// <summary>
    /// GridCellElement
    /// </summary>
    /// <param name="e"></param>
    public override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        // Only focusable check-box cells without an external editor forward the press, which lets
        // the check box toggle directly since HandleClick excludes check boxes.
        if (_node != null && _node.AllowFocus && _column.Editor == null && GetEditorType() == C1TreeViewEditorType.CheckBox)
            ((Element)(object)Editor).OnMouseDown(e);
        Invalidate();
    }
    /// <summary>
    /// GridCellElement
    /// </summary>
    /// <param name="e"></param>
    public override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);
        ((Element)(object)Editor).OnMouseUp(e);
    }
    /// <summary>
    /// GridCellElement
    /// </summary>
    /// <param name="e"></param>
    public override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        ((Element)(object)Editor).OnMouseMove(e);
    }
    /// <summary>
    /// GridCellElement
    /// </summary>
    /// <param name="keyData"></param>
    public override bool IsInputKey(Keys keyData)
    {
        // Keys values for letters and digits equal their character codes; for example Keys.A (65)
        // becomes 'A' and returns true, so such keys reach the cell.
        return char.IsLetterOrDigit((char)keyData);
    }
    #endregion
    #region Private implementations
    /// <summary>
    /// Gets current editor type.
    /// </summary>
    /// <returns></returns>
    private C1TreeViewEditorType GetEditorType()
    {
        // Typed editors pick the editor from the value's runtime type; any type not listed falls
        // back to the column's EditorType.
        if (_column.IsTypedEditor)
        {
            Type type = _node.GetValueType(ColumnIndex);

            if (type == typeof(bool))
                return C1TreeViewEditorType.CheckBox;

            if (type == typeof(DateTime))
                return C1TreeViewEditorType.DatePicker;

            if (type == typeof(Color))
                return C1TreeViewEditorType.ColorPicker;
        }
        return _column.EditorType;
    }
    /// <summary>
    /// Creates an Element according to the cell's type.
    /// </summary>
    private Element CreateContentElement()
    {
        // Custom content presenter overrides all.
        if (this.HasCustomContent)
        {
            // A new instance of the presenter's type is created for each cell instead of sharing
            // the column's instance, which needs a parameterless constructor.
            Element el = (Element) Activator.CreateInstance(this._column.CustomContentPresenter.GetType());
            ((CustomContentPresenter)(object)el).Node = this.Node;
            return el;
        }
        switch (GetEditorType())
        {
            case C1TreeViewEditorType.DatePicker:
                // Date, numeric and combo cells share a text display element; their type-specific
                // editors appear only in the editor host during an edit.
                return new TextEditorElement() { Node = Node };

            case C1TreeViewEditorType.NumericEdit:
                return new TextEditorElement() { Node = Node };

            case C1TreeViewEditorType.ColorPicker:
                return new ColorEditorElement() { Node = Node };

            case C1TreeViewEditorType.ComboBox:
                return new TextEditorElement() { Node = Node };

            case C1TreeViewEditorType.CheckBox:
                return new CheckBoxEditorElement() { Node = Node };

            default:
                return new DefaultEditorElement() { Node = Node };
        }
    }

    /// <summary>
    /// Starts editing.
    /// </summary>
    private void StartInternalEdit()
    {
        // Count - 2 is the value column; it is hidden so the editor takes its place.
        Columns[Columns.Count - 2].Visible = false;

        // editor priority : external > designtime > runtime
        if (_column.Editor != null)
        {
            _column.InitializeEditor();
            _editor.Control = _column.Editor;
            _editor.Control.Visible = true;
            IEmbeddedEditor iee = _column.Editor as IEmbeddedEditor;
            if (iee != null)
                _editor.EditingControl = iee;
            else
                _editor.EditingControl = new EmbeddedEditorAdapter(_column.Editor);

        }
        else
        {
            IEmbeddedEditor iee = _column.GetEditor(GetEditorType());
            // The built-in editor is used both as the hosted control and as the editing interface,
            // so it must be a Control.
            _editor.Control = (Control)iee;
            _editor.EditingControl = iee;
        }

        // The editor starts from the node's stored value, not from the DataMap translation shown
        // on screen.
        _editor.EditingControl.Initialize(_node.GetValue(ColumnIndex), GetEditorSettings(_editor.EditingControl));
        // Edit format is applied after Initialize so it acts on the initialized control.
        ApplyEditFormat();

        _editor.ExitViaToggle += new EventHandler(OnEditorExitViaToggle);
        // The editor matches the display element's size so the row does not change height while
        // editing.
        _editor.SetSize(((Element)(object)Editor).Size);
        Columns.Last.Visible = true;
        // NodeRow reads this flag to keep selected colors while focus is in the editor.
        ParentNodeRow.Index.IsEditing = true;
    }

    private void OnEditorExitViaToggle(object sender, EventArgs e)
    {
        InternalEndEdit(false);
    }

    private void InternalEndEdit(bool cancel)
    {
        // The flag is cleared first so the styling after Activate sees the cell as no longer
        // editing.
        ParentNodeRow.Index.IsEditing = false;

        // Removing works with a new delegate because delegates compare equal by target and method.
        _editor.ExitViaToggle -= new EventHandler(OnEditorExitViaToggle);

        if (!cancel)
        {
            // get value from the editor and assign it to node value.
            object value = _editor.EditingControl.GetValue();
            // The node stores the raw edited value, and ApplyValue then refreshes the display,
            // translating through the DataMap.
            _node.SetValue(value, ColumnIndex);
            ApplyValue(value);
        }
        // On cancel the node value is untouched, but the editor is detached and the columns are
        // restored as on commit.
        _editor.Control = null;
        Columns[Columns.Count - 2].Visible = true;
        Columns.Last.Visible = false;
        // Focus returns to the display element and it is scrolled into view.
        Activate(true);

        TreeViewAdapter treeModel = ((TreeRootElement)GetParentOfType(typeof(TreeRootElement))).Adapter;
        C1TreeViewNodeCellEventArgs e = new C1TreeViewNodeCellEventArgs();
        e.ColumnIndex = ColumnIndex;
        e.Node = _node;
        // The end-editing event is raised for both commit and cancel.
        treeModel.OnCellEndEditing(e);

    }
    /// <summary>
    /// Returns the initialize dictionary about editor settings.
    /// </summary>
    private IDictionary GetEditorSettings(IEmbeddedEditor editorInstance)
    {
        Dictionary<string, object> setting = new Dictionary<string, object>();
        TreeNodeCellStyles styles = _node.GetCellStyles(this.ColumnIndex);

        // Colors are forced to full opacity (alpha 255) before they reach the editor control.
        setting.Add("BackColor", Color.FromArgb(255, styles.Editor.BackColor)); // dt 35647 : no alpha number
        setting.Add("ForeColor", Color.FromArgb(255, styles.Editor.ForeColor)); // dt 35647 : no alpha number
        setting.Add("Font", styles.Font);
        setting.Add("ContentAlignment", styles.ActualContentAlignment);
        // Tells the editor whether the column maps values through a DataMap.
        setting.Add("TranslateValue", this._node.ParentCollection.TreeModel.Columns[this.ColumnIndex].DataMap != null);
        setting.Add("DataType", this._node.GetValueType(this.ColumnIndex));
        setting.Add("WordWrap", styles.WordWrap);
        setting.Add("ReadOnly", this._node.IsReadOnly(this.ColumnIndex));

        // Always set, so editors receive this setting in every edit.
        setting.Add("EmptyAsNull", true);

        return setting;
    }
    #endregion
}
#endregion
