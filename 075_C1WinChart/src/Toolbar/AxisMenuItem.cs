/*
 * A dropdown menu that edits one axis of a FlexChart, X or Y, chosen at construction. When a chart
 * is attached, it picks that chart's AxisX or AxisY and builds the dropdown once. Each time the
 * dropdown opens, it copies the axis state into the controls, and each control's handler writes
 * its value straight back to the axis. TicksMenuItem supplies the major and minor tick-mark
 * submenus, built from the TickMark enum.
 */
using C1.Chart;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.Chart.Toolbar
{
    public partial class AxisMenuItem : ChartMenuItemBase
    {
        /// <summary>
        /// Any AxisType other than X is treated as Y. No chart is passed, so the chart is found
        /// later through the owner chain.
        /// </summary>
        public AxisMenuItem(AxisType axisType) : base(null, axisType == AxisType.X ? "X - Axis" : "Y - Axis")
        {
            _isX = axisType == AxisType.X;
            DropDownOpening += (s, e) => { ActualOnDropDownOpening(); };
        }

        private Axis _axis;
        /// <summary>
        /// The axis which will be affected by UI
        /// </summary>
        public Axis Axis { get { return _axis; } }

        private bool _isX;
        private List<ToolStripMenuItem> _posItems;
        private CueTextBox _title;
        private ToolStripMenuItem _label, _axisLine, _majorGrid, _minorGrid, _reversed;
        private TicksMenuItem _majorTick, _minorTick;
        private DoubleEditor _min, _max;

        internal override void OnChartChanged()
        {
            base.OnChartChanged();
            // The axis is re-read on every chart change so the handlers follow a replaced chart,
            // while the dropdown is built only when it is still empty.
            if (Chart != null)
                _axis = _isX ? Chart.AxisX : Chart.AxisY;
            else
                _axis = null;
            if (DropDownItems.Count == 0)
                Init(_isX);
        }

        private void ActualOnDropDownOpening()
        {
            if (_axis != null)
            {
                // Each position item's Tag holds its Position, so exactly the item matching the
                // axis position ends up checked.
                foreach (var posItem in _posItems)
                {
                    posItem.Checked = ((Position)posItem.Tag == _axis.Position);
                }

                _title.Text = _axis.Title;
                _label.Checked = _axis.Labels;
                _axisLine.Checked = _axis.AxisLine;
                _majorGrid.Checked = _axis.MajorGrid;
                _majorTick.UpdateChecks(_axis);
                _minorGrid.Checked = _axis.MinorGrid;
                _minorTick.UpdateChecks(_axis);
                _reversed.Checked = _axis.Reversed;
                // A NaN Min means the limit is automatic; the editor is then offered the computed
                // ActualMin, for example 0 for data whose lowest value is 0, unless ActualMin is
                // also NaN.
                if (double.IsNaN(Axis.Min) && !double.IsNaN(Axis.ActualMin))
                    _min.SetValueIfNotAuto(Axis.ActualMin);
                if (double.IsNaN(Axis.Max) && !double.IsNaN(Axis.ActualMax))
                    _max.SetValueIfNotAuto(Axis.ActualMax);
            }
        }

        private void OnPositionChanged(Position t)
        {
            Axis.Position = t;
        }

        private void OnPlotAreaPositionChanged(Position t)
        {
            Axis.Position = t;
        }

        private void OnTitleChanged(object s, EventArgs e)
        {
            _axis.Title = _title.Text;
        }

        private void LabelCheckedChanged(bool val)
        {
            Axis.Labels = val;
        }

        private void AxisLineCheckedChanged(bool val)
        {
            Axis.AxisLine = val;
        }

        private void MajorGridCheckedChanged(bool val)
        {
            Axis.MajorGrid = val;
        }

        private void MinorGridCheckedChanged(bool val)
        {
            Axis.MinorGrid = val;
        }

        private void ReversedCheckedChanged(bool val)
        {
            Axis.Reversed = val;
        }

        private void OnMinChanged(double val)
        {
            Axis.Min = val;
        }

        private void OnMaxChanged(double val)
        {
            Axis.Max = val;
        }
    }


    public class TicksMenuItem : ChartMenuItemBase
    {
        /// <summary>
        /// The chart is taken from the axis through IAxis, and items are built from every TickMark
        /// value with the axis's current marks checked.
        /// </summary>
        public TicksMenuItem(Axis axis, bool major) : base(((IAxis)axis).Chart as FlexChart, major ? "Major Ticks" : "Minor Ticks")
        {
            _major = major;
            // The lambda captures the axis passed here, so clicks always update that axis.
            _items = MenuItemFromEnum(major ? axis.MajorTickMarks : axis.MinorTickMarks, val =>
              {
                  if (major) axis.MajorTickMarks = val;
                  else axis.MinorTickMarks = val;

              });
        }

        private bool _major = true;
        List<ToolStripMenuItem> _items;

        /// <summary>
        /// Rechecks items against the given axis, comparing each Tag with its major or minor tick
        /// marks as chosen by _major.
        /// </summary>
        internal void UpdateChecks(Axis a)
        {
            foreach (var item in _items)
            {
                item.Checked = (TickMark)item.Tag == (_major ? a.MajorTickMarks : a.MinorTickMarks);
            }
        }
    }
}
