using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.Chart
{
    /// <summary>
    /// Used to add extra values from <see cref="Waterfall"/> to the original source
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class WaterfallHelper
    {
        private IWaterfall _waterfall;
        private List<object> _intermediateTotalIndicate = new List<object>();
        private double[] _yValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="WaterfallHelper"/> class.
        /// </summary>
        /// <param name="waterfall">The <see cref="IWaterfall"/> which used by this waterfall helper.</param>
        public WaterfallHelper(IWaterfall waterfall)
        {
            _waterfall = waterfall;
        }

        /// <summary>
        /// Get the original double array values.
        /// </summary>
        /// <param name="original">The original double arrays.</param>
        /// <param name="dim">The dimension of <see cref="IAxis"/>. 0 for X Axis and 1 for Y Axis.</param>
        /// <returns>The values of doule array.</returns>
        public double[] GetValues(double[] original, int dim)
        {
            // Only the x call rebuilds the data; x values must be requested before the y values
            // and indicators are read.
            if (original == null) return original;
            if (dim == 0) // X
            {
                _intermediateTotalIndicate.Clear();

                // generate extended data if necessary
                if (_waterfall.RelativeData)
                {
                    double total = 0;
                    double rValue = 0;
                    var newYValues = new double[original.Length];
                    for (int i = 0; i < newYValues.Length; i++)
                    {
                        rValue = original[i];
                        newYValues[i] = total + rValue;
                        total += rValue;
                    }
                    _yValues = newYValues;
                }
                else
                {
                    _yValues = original;
                }

                // The indicator list holds the values themselves for ordinary points and true for
                // inserted subtotals; only bool entries count as subtotals.
                List<double> newValues = _yValues.ToList();
                foreach (double val in newValues)
                {
                    _intermediateTotalIndicate.Add(val);
                }
                if (newValues.Count > 0)
                {
                    // find how much intermediate total item should add
                    var iTotalIndexes = _waterfall.IntermediateTotalPositions;
                    int iTotalItemsCount = iTotalIndexes == null ? -1 : iTotalIndexes.Count;
                    if (_waterfall.ShowIntermediateTotal && iTotalItemsCount > 0)
                    {
                        // Positions are inserted from last to first so earlier insertions do not
                        // shift indices still to be used. Each subtotal repeats the running total
                        // just before its position.
                        for (int i = iTotalItemsCount - 1; i >= 0; i--)
                        {
                            int curIndex = iTotalIndexes[i];
                            double iTotalValue = curIndex == 0 ? newValues[curIndex] : newValues[Math.Min(curIndex, newValues.Count) - 1];
                            if (newValues.Count > curIndex)
                            {
                                newValues.Insert(curIndex, iTotalValue);
                                _intermediateTotalIndicate.Insert(curIndex, true);
                            }
                            else
                            {
                                newValues.Add(iTotalValue);
                                _intermediateTotalIndicate.Add(true);
                            }
                        }
                    }

                    // add start and total items
                    if (_waterfall.Start != null)
                    {
                        newValues.Insert(0, _waterfall.Start.Value);
                        _intermediateTotalIndicate.Insert(0, false);
                    }
                    if (_waterfall.ShowTotal)
                    {
                        newValues.Add(newValues[newValues.Count - 1]);
                        _intermediateTotalIndicate.Add(false);
                    }
                }

                _yValues = newValues.ToArray();
                return _yValues;
            }
            return original;
        }

        /// <summary>
        /// Adds extra labels for x axis.
        /// </summary>
        /// <param name="items">The original labels of x axis.</param>
        public void UpdateXItems(List<object> items)
        {
            var iTotalIndexes = _waterfall.IntermediateTotalPositions;
            int iTotalItemsCount = iTotalIndexes == null ? -1 : iTotalIndexes.Count;
            if (_waterfall.ShowIntermediateTotal && iTotalItemsCount > 0)
            {
                var iTotalLabelsObject = _waterfall.IntermediateTotalLabels;
                if (iTotalLabelsObject != null)
                {
                    int iLabelIndex = iTotalItemsCount - 1;
                    List<string> totalLabels = new List<string>();
                    if (iTotalLabelsObject is string)
                    {
                        totalLabels = iTotalLabelsObject.ToString().Split(',').ToList();
                    }
                    if (iTotalLabelsObject is IEnumerable<string> labels)
                    {
                        foreach (string label in labels)
                        {
                            totalLabels.Add(label);
                        }
                    }

                    for (int i = iTotalItemsCount - 1; i >= 0; i--)
                    {
                        int curPos = _waterfall.IntermediateTotalPositions[i];
                        string curLabel = totalLabels[iLabelIndex];
                        if (items.Count > curPos) { items.Insert(curPos, curLabel); }
                        else { items.Add(curLabel); }
                        iLabelIndex--;
                    }
                }
            }

            if (_waterfall.Start != null) { items.Insert(0, _waterfall.StartLabel); }
            if (_waterfall.ShowTotal) { items.Add(_waterfall.TotalLabel); }
        }

        /// <summary>
        /// Get the values of y axes.
        /// </summary>
        /// <returns>The values array.</returns>
        public double[] GetYValues()
        {
            return _yValues;
        }

        /// <summary>
        /// Get the inidcator of given index.
        /// </summary>
        /// <param name="index">The given index.</param>
        /// <returns>The value of Indicator by given index.</returns>
        public bool IsIntermediateTotal(int index)
        {
            var val = _intermediateTotalIndicate[index];
            return val.GetType() == typeof(bool) && bool.Parse(val.ToString());
        }

        /// <summary>
        /// Get the count of items which defined in the waterfall chart.
        /// </summary>
        /// <returns>The count of legend.</returns>
        public int GetLegendItemsCount()
        {
            // Legend shows rising and falling, plus total when ShowTotal is set.
            if (!_waterfall.ShowTotal) return 2;
            return 3;
        }

        /// <summary>
        /// Get the name of item which has the given index.
        /// </summary>
        /// <param name="index">The given index.</param>
        /// <returns>The given name string.</returns>
        public string GetLegendItemName(int index)
        {

            string name = string.Empty;
            if (_waterfall.Name != null)
            {
                string[] names = _waterfall.Name.Split(',');
                if (names != null && names.Length - 1 >= index)
                {
                    name = names[index].Trim();
                }
            }

            return name;
        }

        /// <summary>
        /// Get the <see cref="_Style"/> which has the given index.
        /// </summary>
        /// <param name="index">The given index.</param>
        /// <returns>The given <see cref="_Style"/> instance.</returns>
        public _Style GetLegendStyles(int index)
        {
            if (index < 0) { return null; }
            IStyleProvider p = _waterfall;
            // Called once with null before the named styles; its result is not used.
            p.GetStyle(null);
            if (index == 0) { return p.GetStyle("Rising"); }
            if (index == 1) { return p.GetStyle("Falling"); }
            return p.GetStyle("Total");
        }
    }
}
