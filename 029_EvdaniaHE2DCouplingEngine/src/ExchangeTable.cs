using System.Collections.Generic;
using Evdania.HE2D.CouplingInterface;

namespace Evdania.HE2D.CouplingEngine
{
  /// <summary>
  /// Contains rows of double values. Rows are identified through
  /// key values.
  /// Contains columns of type <see cref="IColumnDefinition"/>. Columns are identified through
  /// column names.
  /// </summary>
  internal class ExchangeTable : IExchangeTable
  {
    private double[,] _table;

    private readonly Dictionary<string, int> _columnIndexByColumnName;
    private readonly Dictionary<int, IColumnDefinition> _columnDefinitionByColumnIndex;
    private readonly Dictionary<string, int> _rowIndexByRowName;
    private readonly Dictionary<int, string> _rowNameByRowIndex;

    /// <summary>
    /// Constructor
    /// </summary>
    public ExchangeTable()
    {
      _columnIndexByColumnName = new Dictionary<string, int>();
      _columnDefinitionByColumnIndex = new Dictionary<int, IColumnDefinition>();
      _rowIndexByRowName = new Dictionary<string, int>();
      _rowNameByRowIndex = new Dictionary<int, string>();
    }

    /// <summary>
    /// generate the table, number of columns and rows must be known at time of method call
    /// </summary>
    public void MakeTable()
    {
      // The array is sized from the row and column counts at the time of this call. Rows or
      // columns registered later get indices outside it, and SetValue/GetValue then throw
      // IndexOutOfRangeException. Before the first call _table is null.
      _table = new double[RowCount, ColumnCount];
    }

    public int RegisterColumn(IColumnDefinition columnDefinition)
    {
      string name = columnDefinition.Name;

      if (!_columnIndexByColumnName.ContainsKey(name))
      {
        // assign the next free index to a new column name
        int columnIndex = _columnIndexByColumnName.Count;
        _columnIndexByColumnName[name] = columnIndex;
      }

      // A name that is registered again keeps its first index, but the stored definition is
      // replaced by the latest one.
      int index = _columnIndexByColumnName[name];
      _columnDefinitionByColumnIndex[index] = columnDefinition;
      return index;
    }

    public int RegisterRow(string rowName)
    {
      if (!_rowIndexByRowName.ContainsKey(rowName))
      {
        // assign the next free index to a new row name
        int rowIndex = _rowIndexByRowName.Count;
        _rowIndexByRowName[rowName] = rowIndex;
        _rowNameByRowIndex[rowIndex] = rowName;
      }
      return _rowIndexByRowName[rowName];
    }

    public int ColumnCount
    {
      get { return _columnIndexByColumnName.Count; }
    }

    public int RowCount
    {
      get { return _rowIndexByRowName.Count; }
    }

    public void SetValue(int rowIndex, int columnIndex, double value)
    {
      _table[rowIndex, columnIndex] = value;
    }

    public double GetValue(int rowIndex, int columnIndex)
    {
      return _table[rowIndex, columnIndex];
    }

    public string GetRowKey(int rowIndex)
    {
      return _rowNameByRowIndex[rowIndex];
    }
  }
}
