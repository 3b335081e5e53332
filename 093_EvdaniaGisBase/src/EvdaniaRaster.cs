/*
 * Holds a grid of double cell values in a DotSpatial raster, built either empty from explicit
 * dimensions and a lower-left origin or by parsing ESRI ASCII grid text, and writes it back to
 * that text form. Both constructors set the dimension, origin and cell-size fields before calling
 * GetRasterBounds, which reads them to place the grid. Cells are read and written through the
 * row/column indexer, which GetMinMax and ToEsriAscii also use.
 */
namespace Evdania.Gis.Base;

using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Collections.Generic;
using DotSpatial.Data;

public class EvdaniaRaster
{
    private readonly IRaster _raster;
    private readonly double _cellSize;
    private readonly int _minRow;
    private readonly int _minCol;
    private readonly double _xLowerLeft;
    private readonly double _yLowerLeft;
    private readonly int _numCols;
    private readonly int _numRows;

    public EvdaniaRaster(int numCols, int numRows, double xLowerLeft, double yLowerLeft, double cellSize, double noDataValue, int minRow, int minCol)
    {
        _cellSize = cellSize;
        _raster = new Raster<double>(numRows, numCols);
        _xLowerLeft = xLowerLeft;
        _yLowerLeft = yLowerLeft;
        _numCols = numCols;
        _numRows = numRows;
        // Must follow the assignments of cell size, origin and dimensions above, since
        // GetRasterBounds reads those fields.
        _raster.Bounds = GetRasterBounds();
        _raster.NoDataValue = double.MinValue;
        _raster.NoDataValue = noDataValue;
        _minRow = minRow;
        _minCol = minCol;
    }

    public EvdaniaRaster(string esriAscii, int minRow, int minCol)
    {
        _minRow = minRow;
        _minCol = minCol;
        // Expects six header lines of the form KEY value, split on a single space and in any order
        // or case, then NROWS lines of NCOLS numbers separated by single spaces. A missing key
        // throws KeyNotFoundException, and extra spaces give empty tokens that fail to parse.
        using (StringReader reader = new StringReader(esriAscii))
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            for (int i = 0; i != 6; i++)
            {
                var split = reader.ReadLine().Split(' ');
                dict[split[0].ToUpper()] = split[1];
            }

            _numCols = Convert.ToInt32(dict["NCOLS"]);
            _numRows = Convert.ToInt32(dict["NROWS"]);
            _xLowerLeft = Convert.ToDouble(dict["XLLCORNER"], CultureInfo.InvariantCulture);
            _yLowerLeft = Convert.ToDouble(dict["YLLCORNER"], CultureInfo.InvariantCulture);
            _cellSize = Convert.ToDouble(dict["CELLSIZE"], CultureInfo.InvariantCulture);
            var noDataValue = Convert.ToDouble(dict["NODATA_VALUE"], CultureInfo.InvariantCulture);
            _raster = new Raster<double>(_numRows, _numCols);
            // Called only after the six header values are parsed into the fields, since
            // GetRasterBounds reads them.
            _raster.Bounds = GetRasterBounds();
            _raster.NoDataValue = double.MinValue;
            _raster.NoDataValue = noDataValue;

            // The first data line becomes row 0, the top row given the negative row step in the
            // bounds.
            for (int row = 0; row < _numRows; row++)
            {
                var sValues = reader.ReadLine().Split(' ');
                for (int col = 0; col < _numCols; col++)
                {
                    var value = Convert.ToDouble(sValues[col], CultureInfo.InvariantCulture);
                    _raster.Value[row, col] = value;
                }
            }



        }
    }

    private IRasterBounds GetRasterBounds()
    {
        // Places the grid by the centre of its top-left cell. With origin (100, 200), cell size 10
        // and 3 rows: x = 105 and y = 200 - 5 + 30 = 225. Each further row steps down by
        // -cellSize.
        var halfCellSize = _cellSize / 2;
        var x = _xLowerLeft + halfCellSize;
        var y = _yLowerLeft - halfCellSize + (_numRows * _cellSize);
        double[] asArray = new[] { x, _cellSize, 0, y, 0, -_cellSize };
        return new RasterBounds(_numRows, _numCols, asArray);
    }

    public int MinRow => _minRow;
    public int MinCol => _minCol;

    public double CellSize => _cellSize;

    public IRaster DotSpatialRaster => _raster;

    public double this[int row, int col]
    {
        get
        {
            return _raster.Value[row, col];
        }
        set
        {
            _raster.Value[row, col] = value;
        }
    }

    /// <summary>
    /// Scans every cell except those equal to NoDataValue. When no such cell exists, both results
    /// stay at their starting extremes and are reported as 0.0.
    /// </summary>
    public void GetMinMax(out double min, out double max)
    {
        min = double.MaxValue;
        max = double.MinValue;
        for (int row = 0; row < _raster.NumRows; row++)
        {
            for (int col = 0; col < _raster.NumColumns; col++)
            {
                var value = this[row, col];
                if (value != _raster.NoDataValue)
                {
                    min = Math.Min(min, value);
                    max = Math.Max(max, value);
                }
            }
        }

        if (min == double.MaxValue)
        {
            min = 0.0;
        }
        if (max == double.MinValue)
        {
            max = 0.0;
        }


    }

    public string ToEsriAscii()
    {
        var sb = new StringBuilder();

        // The lower-left Y is recovered as the bounds' Y minus their height. The header keys match
        // those the parsing constructor reads, so the output can be parsed back.
        var yLowerLeft = _raster.Bounds.Y - _raster.Bounds.Height;

        sb.AppendLine($"NCOLS {_raster.NumColumns}");
        sb.AppendLine($"NROWS {_raster.NumRows}");
        sb.AppendLine("XLLCORNER " + _raster.Bounds.X.ToString(CultureInfo.InvariantCulture));
        sb.AppendLine("YLLCORNER " + yLowerLeft.ToString(CultureInfo.InvariantCulture));
        sb.AppendLine("CELLSIZE " + _cellSize.ToString(CultureInfo.InvariantCulture));
        sb.AppendLine("NODATA_VALUE " + _raster.NoDataValue.ToString(CultureInfo.InvariantCulture));
        // Rows are written from row 0 down, the same order the parsing constructor reads them.
        for (int row = 0; row != _raster.NumRows; row++)
        {
            var builder = new StringBuilder();
            for (int col = 0; col != _raster.NumColumns; col++)
            {
                var locValue = this[row, col];
                builder.Append(locValue.ToString(CultureInfo.InvariantCulture));
                if (col < _raster.NumColumns - 1)
                {
                    builder.Append(" ");
                }
            }

            sb.AppendLine(builder.ToString());

        }

        return sb.ToString();
    }

}
