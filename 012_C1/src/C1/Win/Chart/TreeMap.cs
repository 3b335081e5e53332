using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using C1.Chart;
using C1.Util.Licensing;
using C1.Win.Chart.Localization;
using System.Collections.Specialized;
using System.Collections;
using System.Drawing.Drawing2D;

namespace C1.Win.Chart
{
  /// <summary>
  /// Represents a TreeMap chart control.
  /// </summary>
  [LicenseProvider(typeof(C1LicenseProvider))]
  [C1Description("TreeMap", "Represents a TreeMap chart control.")]
  [Designer("C1.Win.Chart.Design.TreeMapDesigner")]
  [ToolboxItem(true)]
  [ToolboxBitmap(typeof(TreeMap), "FlexChart.png")]
  public class TreeMap : FlexChartBase, ITreeMap
  {
    private GraphicsRenderEngine engine;
    private TreeMapRenderer _renderer;

    private string _binding;
    private string _bindingName;
    private string _childItemsPath;
    private object _dataSource;
    private TreeMapType _type;
    private DataLabel _lbl;
    private object _selectedItem;
    private int _maxDepth;
    private CollectionObserver _observer;

    private object[] _previewItems;

    /// <summary>
    /// Create new tree map.
    /// </summary>
    public TreeMap()
    {
      C1LicenseProvider.Validate(typeof(TreeMap));

      engine = new GraphicsRenderEngine();
      Renderer = _renderer = new TreeMapRenderer(this);
      _lbl = new DataLabel(this, LabelPosition.Center, "{name}");

      ToolTip.Content = "{value}";

      this._observer = new CollectionObserver(() =>
      {
        this.Refresh();
      });

      Rendered += (s, e) =>
      {
        _observer.Attach(TreeMapUtils.GetObservableCollections(this));
      };
    }

    /// <summary>
    /// Gets or sets the name of the property of the data item that contains the chart value.
    /// </summary>
    [C1Description("TreeMap.Binding", "Gets or sets the name of the property of the data item that contains the chart value.")]
    public string Binding
    {
      get
      {
        return _binding;
      }
      set
      {
        if (_binding != value)
        {
          _binding = value;
          Redraw();
        }
      }
    }

    /// <summary>
    /// Gets or sets the name of the property that contains the name of the data item.
    /// </summary>
    [C1Description("TreeMap.BindingName", "Gets or sets the name of the property that contains the name of the data item.")]
    public string BindingName
    {
      get
      {
        return _bindingName;
      }
      set
      {
        if (_bindingName != value)
        {
          _bindingName = value;
          Redraw();
        }
      }
    }

    /// <summary>
    /// Gets or sets the name of the property of collection that contains child items.
    /// </summary>
    [C1Description("TreeMap.ChildItemsPath", "Gets or sets the name of the property of collection that contains child items.")]
    public string ChildItemsPath
    {
      get
      {
        return this._childItemsPath;
      }
      set
      {
        if (_childItemsPath != value)
        {
          _childItemsPath = value;
          Redraw();
        }
      }
    }

    /// <summary>
    /// Gets or sets the collection of objects that contains the data for tree map chart.
    /// </summary>
    [C1Description("TreeMap.DataSource", "Gets or sets the collection of objects that contains the data for tree map chart.")]
    [TypeConverter(typeof(DataSourceConverter))]
    public object DataSource
    {
      get { return this._dataSource; }
      set
      {
        if (this._dataSource != value)
        {
          var fc = this._dataSource as INotifyCollectionChanged;
          if (fc != null)
          {
            fc.CollectionChanged -= dataSource_CollectionChanged;
          }

          var blst = this._dataSource as IBindingList;
          if (blst != null)
          {
            blst.ListChanged -= this.dataSource_ListChanged;
          }

          this._observer.Detach();
          this._dataSource = value;

          fc = this._dataSource as INotifyCollectionChanged;
          if (fc != null)
          {
            fc.CollectionChanged += new NotifyCollectionChangedEventHandler(dataSource_CollectionChanged);
          }

          blst = this._dataSource as IBindingList;
          if (blst != null)
          {
            blst.ListChanged += new ListChangedEventHandler(this.dataSource_ListChanged);
          }


          Redraw();
        }
      }
    }

    /// <summary>
    /// Gets or sets the chart type.
    /// </summary>
    [C1Description("TreeMap.ChartType", "Gets or sets the chart type.")]
    public TreeMapType ChartType
    {
      get
      {
        return this._type;
      }

      set
      {
        if (this._type != value)
        {
          this._type = value;
          Redraw();
        }
      }
    }

    /// <summary>
    /// Gets the data label for data items.
    /// </summary>
    [C1Description("TreeMap.DataLabel", "Gets the data label for data items.")]
#if !NETFX
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
#endif
    public DataLabel DataLabel
    {
      get
      {
        return _lbl;
      }
    }

    /// <summary>
    /// Gets or sets the selected data item.
    /// </summary>
    [C1Description("TreeMap.SelectedItem", "Gets or sets the selected data item.")]
    [Browsable(false)]
    public object SelectedItem
    {
      get
      {
        return this._selectedItem;
      }
      set
      {
        if (this._selectedItem != value)
        {
          this._selectedItem = value;
          OnSelectionChanged(EventArgs.Empty);
          Redraw();
        }
      }
    }

    /// <summary>
    /// Gets or sets the maximum number of displayed node levels.
    /// </summary>
    [C1Description("TreeMap.MaxDepth", "Gets or sets the maximum number of displayed node levels.")]
    public int MaxDepth
    {
      get
      {
        return this._maxDepth;
      }
      set
      {
        if (this._maxDepth != value)
        {
          this._maxDepth = value;
          if (this._maxDepth > 0)
          {
            this.MouseClick -= MaxDepthItem_MouseClick;
            this.MouseClick += MaxDepthItem_MouseClick;
          }
          else
          {
            this.MouseClick -= MaxDepthItem_MouseClick;
          }
          Redraw();
        }
      }
    }

    /// <summary>
    /// Fires before rendering node.
    /// </summary>
    [C1Description("TreeMap.NodeRendering", "Fires before rendering node.")]
    public event EventHandler<RenderNodeEventArgs> NodeRendering;

    /// <summary>
    /// Fires after rendering node.
    /// </summary>
    [C1Description("TreeMap.NodeRendered", "Fires after rendering node.")]
    public event EventHandler<RenderNodeEventArgs> NodeRendered;

    IEnumerable ITreeMap.Items
    {
      get
      {
        if (DesignMode && DataSource == null)
        {
          if (_previewItems == null) {
            _previewItems = new object[] { new { Group = "Group1", Value = "15" }, new { Group = "Group2", Value = "12" }, new { Group = "Group3", Value = "8" } };
          }
          return _previewItems;
        }
        else
        {
          return DataSource as IEnumerable;
        }
      }
    }

    string ITreeMap.Binding
    {
      get
      {
        if (DesignMode && string.IsNullOrEmpty(Binding))
        {
          return "Value";
        }
        else
        {
          return Binding;
        }
      }
    }

    string ITreeMap.BindingName
    {
      get
      {
        if (DesignMode && string.IsNullOrEmpty(Binding))
        {
          return "Name";
        }
        else
        {
          return BindingName;
        }
      }
    }

    IDataLabel ITreeMap.DataLabel
    {
      get
      {
        return DataLabel;
      }
    }

    string[] ITreeMap.GetLegendLabels()
    {
      if(HasLegendItemFormat)
      {
        var items = _renderer.Items;
        string[] lbls = new string[items.Count];
        for (int i = 0; i < items.Count; i++)
        {
          LegendItemFormatEventArgs a = new LegendItemFormatEventArgs(items[i].Item);
          a.Text = items[i].Label;
          OnLegendItemFormat(a);
          lbls[i] = a.Text;
        }
        return lbls;
      }
      else
        return _renderer.GetLegendLabels();
    }

    /// <summary>
    /// Performs hit test.
    /// </summary>
    /// <param name="pt">The destination point to perform hit test.</param>
    /// <returns>HitTestInfo of the destination point. Return empty HitTestInfo if pt is outside ChartRect.</returns>
    public override HitTestInfo HitTest(Point pt)
    {
      return _renderer.HitTest(new _Point(pt.X, pt.Y));
    }

    /// <summary>
    /// Perform the painting.
    /// </summary>
    /// <param name="pe">Event arguments.</param>
    protected override void OnPaint(PaintEventArgs pe)
    {
      base.OnPaint(pe);

      engine.SetGraphics(pe.Graphics, false);
      if(SmoothingMode == ChartSmoothingMode.HighSpeed)
      {
        pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
      }
      else
      {
        pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      }
      _renderer.Render(engine, ClientSize.Width, ClientSize.Height);
    }

    /// <summary>
    /// Raises the <see cref="System.Windows.Forms.Control.SizeChanged"/> event.
    /// </summary>
    /// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
    protected override void OnSizeChanged(EventArgs e)
    {
      base.OnSizeChanged(e);
      Invalidate();
    }

    /// <summary>
    /// Raises the MouseClick event.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
      base.OnMouseClick(e);
      if(SelectionMode == ChartSelectionMode.Point)
      {
        this.ToggleCurrentItem(e.X, e.Y);
      }
    }

    private void ToggleCurrentItem(int x, int y)
    {
      var hti = HitTest(new Point(x, y));
      if(hti.Item != null && hti.Distance < 2)
      {
        SelectedItem = hti.Item;
      }
      else
      {
        SelectedItem = null;
      }
    }

    protected override string GetContent(HitTestInfo hti, string s)
    {
      return _renderer.GetContent(hti, s);
    }

    bool ITreeMap.OnLabelRendering(IRenderEngine engine, ref string str, object pt, _Point pos)
    {
      return true;
    }

    void ITreeMap.OnLabelRendered(IRenderEngine engine, string str, object pt, _Point pos)
    {

    }

    void dataSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      Redraw();
    }

    void dataSource_ListChanged(object sender, ListChangedEventArgs e)
    {
      Redraw();
    }

    private void MaxDepthItem_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button == MouseButtons.Left)
      {
        var hti = _renderer.HitTest(new _Point(e.X, e.Y));
        if (hti.Distance < 2)
        {
          var currItem = FindCurrentItem(ProcessedItems, hti.Item);
          if (currItem != null && currItem.Items.Any())
          {
            List<TreeItem> items = new List<TreeItem>();
            if (MaxDepth < 2 && currItem.Items != null && currItem.Items.Any())
            {
              items.AddRange(currItem.Items);
            }
            else
            {
              items.Add(currItem);
            }
            CurrentItems = items;
          }
        }
      }
      else if (e.Button == MouseButtons.Right)
      {
        if (CurrentItems == null)
        {
          return;
        }

        var item = CurrentItems.FirstOrDefault();
        if (item != null && item.ParentItem != null)
        {
          List<TreeItem> items = new List<TreeItem>();
          if (MaxDepth < 2)
          {
            if (item.ParentItem.ParentItem != null && item.ParentItem.ParentItem.Items.Any())
            {
              items.AddRange(item.ParentItem.ParentItem.Items);
            }
          }
          else
          {
            items.Add(item.ParentItem);
          }
          CurrentItems = items;
        }
        else
        {
          CurrentItems = null;
        }
      }
    }

    private TreeItem FindCurrentItem(List<TreeItem> processedItems, object treeItem)
    {
      object dataItem = treeItem as object;
      TreeItem foundItem = null;
      foundItem = processedItems.Where(p =>
        {
          return p.OriginalItem == dataItem || (object)p.OriginalFlatItems == dataItem;
        }).FirstOrDefault();
      if (foundItem == null)
      {
        foreach (var item in processedItems)
        {
          foundItem = FindCurrentItem(item.Items, dataItem);
          if (foundItem != null) break;
        }
      }
      return foundItem;
    }

    void ITreeMap.OnNodeRendering(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle)
    {
      if (NodeRendering != null)
      {
        RenderNodeEventArgs e = new RenderNodeEventArgs(engine, item, x, y, width, height, depth, isTitle);
        NodeRendering(this, e);
      }
    }

    void ITreeMap.OnNodeRendered(IRenderEngine engine, object item, double x, double y, double width, double height, int depth, bool isTitle)
    {
      if (NodeRendered != null)
      {
        RenderNodeEventArgs e = new RenderNodeEventArgs(engine, item, x, y, width, height, depth, isTitle);
        NodeRendered(this, e);
      }
    }
    internal List<TreeItem> ProcessedItems { get { return this._renderer.ProcessedItems; } }
    internal List<TreeItem> CurrentItems 
    { 
      get
      {
        return _renderer.CurrentItems;
      }
      set
      {
        _renderer.CurrentItems = value;
        this.Invalidate();
      }
    }
    protected override void Dispose(bool disposing)
    {
      if(this._observer != null)
      {
        _observer.Detach();
      }
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Represents render node event arguments.
  /// </summary>
  /// <remarks>
  /// Contain the information about located item in TreeMap.
  /// </remarks>
  public class RenderNodeEventArgs : RenderEventArgs
  {
    internal RenderNodeEventArgs(IRenderEngine engine, object item, double x, double y, double w, double h, int depth, bool isTitle) : base(engine)
    {
      this.Item = item;
      this.X = x;
      this.Y = y;
      this.Width = w;
      this.Height = h;
      this.Depth = depth;
      this.IsTitle = isTitle;
    }

    /// <summary>
    /// Gets the top left x-coordinate of the node rectangle.
    /// </summary>
    [C1Description("RenderNodeEventArgs.X", "Gets the top left x-coordinate of the node rectangle.")]
    public double X { get; private set; }

    /// <summary>
    /// Gets the top left y-coordinate of the node rectangle.
    /// </summary>
    [C1Description("RenderNodeEventArgs.Y", "Gets the top left y-coordinate of the node rectangle.")]
    public double Y { get; private set; }

    /// <summary>
    /// Gets the width of the node rectangle.
    /// </summary>
    [C1Description("RenderNodeEventArgs.Width", "Gets the width of the node rectangle.")]
    public double Width { get; private set; }


    /// <summary>
    /// Gets the height of the node rectangle.
    /// </summary>
    [C1Description("RenderNodeEventArgs.Height", "Gets the height of the node rectangle.")]
    public double Height { get; private set; }


    /// <summary>
    /// Gets the data item of the node.
    /// </summary>
    [C1Description("RenderNodeEventArgs.Item", "Gets the data item of the node.")]
    public object Item { get; private set; }

    /// <summary>
    /// Gets the depth of the node
    /// </summary>
    [C1Description("RenderNodeEventArgs.Depth", "Gets the depth of the node")]
    public int Depth { get; private set; }

    /// <summary>
    /// Gets if the node is a Title node or not
    /// </summary>
    [C1Description("RenderNodeEventArgs.IsTitle", "Gets if the node is a Title node or not")]
    public bool IsTitle { get; private set; }
}
}
