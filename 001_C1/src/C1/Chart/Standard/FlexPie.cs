using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace C1.Chart.Standard
{
  /// <summary>
  /// Represents a slice within a <see cref="FlexPie"/> control.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class FlexPieSlice : INotifyPropertyChanged
  {
    /// <summary>
    /// Creates new instance of the <see cref="FlexPieSlice"/> class.
    /// </summary>
    public FlexPieSlice()
    {
    }
    /// <summary>
    /// Creates new instance of the <see cref="FlexPieSlice"/> object and initializes with initial values.
    /// </summary>
    /// <param name="value">Initial value.</param>
    /// <param name="name">Initial name.</param>
    public FlexPieSlice(double value, string name)
    {
      Value = value;
      Name = name;
    }

    /// <summary>
    /// Gets or sets the name displayed in the pie chart legend for this particular slice.
    /// </summary>
    [DefaultValue(null)]
    public string Name
    {
      get { return _name; }
      set { if (_name != value) { _name = value; OnPropertyChanged("Name"); } }
    }
    /// <summary>
    /// Gets or sets the slice's relative value. All slice values are summed together to get the total value.
    /// </summary>
    [DefaultValue(0.0)]
    public double Value
    {
      get { return _value; }
      set { if (_value != value) { _value = value; OnPropertyChanged("Value"); } }
    }

    /// <summary>
    /// Raised when property of the object has been changed.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged(string name)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(name));
    }

    string _name;
    double _value;
  } // class FlexPieSlice

  /// <summary>
  /// Represents a FlexPie control.
  /// </summary>
  public class FlexPie : FlexChartBase, IMultiPieChart
  {
    /// <summary>
    /// Creates new instance of the <see cref="FlexPie"/> object.
    /// </summary>
    public FlexPie()
    {
      _dataLabel = new PieDataLabel(this);
    }

    /// <summary>
    /// Gets or sets the a name of the property or domain's comma-separated property list
    /// to generate values (pie slices) for the <see cref="FlexPie"/>.
    /// </summary>
    public string Binding { get; set; } = "";
    /// <summary>
    /// Gets or sets the property name that contains the slice title.
    /// </summary>
    public string BindingName { get; set; } = "";
    /// <summary>
    /// Gets or sets the source of the values (pie slices) for the <see cref="FlexPie"/>.
    /// </summary>
    public object DataSource { get; set; }
    /// <summary>
    /// Gets or sets the starting angle of the first slice, in degrees.
    /// </summary>
    public double StartAngle { get; set; }
    /// <summary>
    /// Gets or sets the size of the hole in the middle of the pie chart.
    /// </summary>
    public double InnerRadius { get; set; }
    /// <summary>
    /// Gets or sets the distance between the slices and the center, (relative size).
    /// </summary>
    public double Offset { get; set; }
    /// <summary>
    /// Gets or sets a value indicating whether the pie chart is drawn in a clockwise 
    /// or counterclockwise direction.
    /// </summary>
    public bool Reversed { get; set; }
    /// <summary>
    /// Gets or sets the position of the selected chart item.
    /// </summary>
    public Position SelectedItemPosition { get; set; } = Position.Auto;
    /// <summary>
    /// Gets or sets the distance between the selected element and the center, (relative size).
    /// </summary>
    public double SelectedItemOffset { get; set; }
    /// <summary>
    /// Gets values of the titles of the pies for the multiple pie chart mode, (when multiple Binding values are specified).
    /// </summary>
    /// <remarks>
    /// If no Titles specified the titles are obtained from value properties as defined in domain description 
    /// via the ValueDescriptions collection.
    /// </remarks>
    public string[] Titles { get; set; }
    /// <summary>
    /// Gets the <see cref="PieDataLabel"/> object that allows customization of the FlexPie labels.
    /// </summary>
    public PieDataLabel DataLabel { get { return _dataLabel; } }

    #region IPieChart impl

    /// <summary>
    /// Data is bound first whenever dirty is set, so these getters read from the current
    /// DataSource.
    /// </summary>
    double[] IPieChart.GetValues()
    {
      if (dirty)
        Bind();
      return _values;
    }
    string[] IPieChart.GetNames()
    {
      if (dirty)
        Bind();
      return _labels;
    }
    /// <summary>
    /// Legend labels are the same array as the slice names.
    /// </summary>
    string[] IPieChart.GetLegendLabels()
    {
      if (dirty)
        Bind();

      return _labels;
    }
    IPieDataLabel IPieChart.DataLabel { get { return _dataLabel; } }
    /// <summary>
    /// An IList is indexed directly. Any other sequence is walked up to index i. An index outside
    /// the data gives null; for example, i = 5 on three rows gives null.
    /// </summary>
    object IPieChart.GetItem(int i)
    {
      object res = null;

      var dlist = DataSource as System.Collections.IList;
      if (dlist != null && i >= 0 && i < dlist.Count)
        res = dlist[i];
      else
      {
        var ds = DataSource as System.Collections.IEnumerable;
        if (ds != null)
        {
          var j = 0;
          foreach (var r in ds)
          {
            if (j == i)
            {
              res = r; break;
            }
            j++;
          }
        }
      }
      return res;
    }

    bool IPieChart.OnSliceRendering(IRenderEngine engine, double centerX, double centerY, int index, double radius, double innerRadius, double startAngle, double sweepAngle)
    {
      return true;
    }

    void IPieChart.OnSliceRendered(IRenderEngine engine, double centerX, double centerY, int index, double radius, double innerRadius, double startAngle, double sweepAngle)
    {
    }

    bool IPieChart.OnLabelRendering(IRenderEngine engine, ref string text, double centerX, double centerY, int i, double radius, double offset, double startAngle, double sweepAngle)
    {
      return true;
    }
    void IPieChart.OnLabelRendered(IRenderEngine engine, string text, double centerX, double centerY, int i, double radius, double offset, double startAngle, double sweepAngle)
    {
    }
    double IPieChart.GetSum()
    {
      // Sums only the primary values. A NaN from a null row makes the whole sum NaN.
      return _values == null ? 0 : _values.Sum();
    }
    #endregion IPieChart impl

    #region IMultiPieChart impl

    double[] IMultiPieChart.GetValues(int gindex)
    {
      // An index past the last group gives null.
      return gindex < _data2.Count ? _data2[gindex] : null;
    }

    int IMultiPieChart.NGroups { get { return _ngroups; } }

    string IMultiPieChart.GetGroupName(int gindex)
    {
      // Titles takes precedence over binding names. If Titles is shorter than the number of
      // groups, the remaining groups get null even when a binding name exists.
      if (Titles != null)
      {
        if(gindex >= Titles.Length)
          return null;
        return Titles[gindex];
      }

      return gindex < _yvarList.Count ? _yvarList[gindex] : null;
    }
    #endregion IMultiPieChart impl

    #region Data binding

    /// <summary>
    /// Binds pie chart data.
    /// </summary>
    protected virtual void Bind()
    {
      string bindingY = Binding;

      _data2.Clear();
      _yvarList.Clear();

      // A comma switches to multi-pie mode. Entries are not trimmed, so "a, b" binds " b". Empty
      // entries such as the middle of "a,,b" are skipped.
      if (bindingY != null && bindingY.IndexOf(',') >= 0)
      {
        _ngroups = 0;
        string[] bindings = bindingY.Split(',');

        for (int i = 0; i < bindings.Length; i++)
        {
          if (string.IsNullOrEmpty(bindings[i])) continue;
          
          // Counts only non-empty bindings, so _ngroups equals _data2.Count.
          _ngroups++;

          // Only the first group reads BindingName. The later calls pass null, so they do not
          // replace _labels.
          _data2.Add(BindY(bindings[i], _data2.Count == 0 ? BindingName : null));
          _yvarList.Add(bindings[i]);
        }
        
        // The first group becomes the primary values. If no group bound, _values keeps what it
        // held before.
        if (_data2.Count > 0 && _data2[0] != null)
        {
          _values = _data2[0];
        }
      }
      else
      {
        // A single binding gives exactly one group. An empty binding gives null values.
        _values = BindY(bindingY, BindingName);
        _data2.Add(_values);
        _ngroups = 1;
      }
    }

    private double[] BindY(string bindingY, string bindingName)
    {
      double[] res = null;
      // A data source with no collection gives a null result.
      IEnumerable table = BindingUtils.GetCollection(DataSource);
      if (table != null)
      {
        // FlexPieSlice sequences ignore Binding and BindingName. In multi-pie mode every group
        // therefore gets the same slice values, and _labels is replaced on every call.
        if (table is IEnumerable<FlexPieSlice>)
        {
          var names = new List<string>();
          var values = new List<double>();
          foreach (var r in (IEnumerable<FlexPieSlice>)table)
          {
            values.Add(r.Value);
            names.Add(r.Name);
          }
          _labels = names.ToArray();
          return values.ToArray();
        }

        // An empty binding name or binding skips that list and leaves the existing _labels or the
        // null result as it was.
        var labelList = string.IsNullOrEmpty(bindingName) ? null : new List<string>();
        var valueList = string.IsNullOrEmpty(bindingY) ? null : new List<double>();

        foreach (var r in table)
        {
          // A null row still adds a null label and a NaN value, so positions stay aligned with
          // GetItem indices.
          if (r != null)
          {
            if (labelList != null)
            {
              var label = DataUtils.GetValue(r, bindingName)?.ToString();
              labelList.Add(label);
            }
            if (valueList != null)
            {
              var value = DataUtils.ToDouble(DataUtils.GetValue(r, bindingY));
              valueList.Add(value);
            }
          }
          else
          {
            if (labelList != null) labelList.Add(null);
            if (valueList != null) valueList.Add(double.NaN);
          }
        }

        if (labelList != null)
          _labels = labelList.ToArray();
        if (valueList != null)
          res = valueList.ToArray();
      }

      return res;
    }
    #endregion Data binding

    // IPieChart impl fields

    private PieDataLabel _dataLabel;

    // bind data
    private double[] _values;
    private string[] _labels;

    // multi-pie impl
    private List<double[]> _data2 = new List<double[]>();
    private List<string> _yvarList = new List<string>();
    private int _ngroups = 0;

    /// <summary>
    /// Indicates whether the data has to be bound again.
    /// </summary>
    protected bool dirty = true;
  } // class FlexPie
}
