// Stand-in for DotSpatial.Data's rasters (DotSpatial is not served): an in-memory grid of values
// with its no-data value and its georeferenced bounds.
namespace DotSpatial.Data
{
    public partial interface IRaster
    {
        int NumRows { get; }
        int NumColumns { get; }
        IRasterBounds Bounds { get; set; }
        double NoDataValue { get; set; }
        IValueGrid Value { get; }
        DotSpatial.Projections.ProjectionInfo Projection { get; set; }
    }

    public interface IValueGrid
    {
        double this[int row, int column] { get; set; }
    }

    public partial class Raster<T> : IRaster, IValueGrid
    {
        private readonly T[,] data;

        public Raster(int numRows, int numColumns)
        {
            data = new T[numRows, numColumns];
        }

        public int NumRows => data.GetLength(0);

        public int NumColumns => data.GetLength(1);

        public IRasterBounds Bounds { get; set; }

        public double NoDataValue { get; set; }

        public IValueGrid Value => this;

        public DotSpatial.Projections.ProjectionInfo Projection { get; set; }

        double IValueGrid.this[int row, int column]
        {
            get { return System.Convert.ToDouble(data[row, column]); }
            set { data[row, column] = (T)System.Convert.ChangeType(value, typeof(T)); }
        }
    }
}
