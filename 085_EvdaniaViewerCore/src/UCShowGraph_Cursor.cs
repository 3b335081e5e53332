/*
 * Draws a single time cursor as a vertical line over a FlexChart's plot area, and moves it by
 * mouse click or by held step keys. Every placement goes through AddCursor, which stores the time,
 * asks the optional status-label provider for text and raises CursorPositionChanged. The Paint
 * handler then converts the stored time into a pixel column. Mouse and key handlers are attached
 * only while Active is true, and a held key repeats its step on a 500 ms timer until it is
 * released. For saving, the cursor can be turned into a real scatter series, which
 * RemoveCursorSerie takes away again.
 */
using Evdania.Viewer.Core.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart;

namespace Evdania.Viewer.Core;

internal class UCShowGraph_Cursor
{
    #region private Fields

    private const string Tag_Cursor = "Cursor";

    private readonly FlexChart _chart;
    private Series _series;

    /// <summary>
    /// Time the cursor stands at. Only AddCursor and AddCursorSerie write it; the key, refresh and
    /// saving paths start from it.
    /// </summary>
    private DateTime _dateTimeCurrent;

    /// <summary>
    /// May be null (the two-cursor manager passes null), in which case AddCursor stores no label
    /// text.
    /// </summary>
    private readonly IUCShowGraph_CursorStatusLabels _cursorStatusLabels;
    private bool active;
    private readonly Dictionary<Series, UcShowGraph_Tag> _tags;
    private bool isGips;
    /// <summary>
    /// Key-down event that is still held, or null once the key is released; while it is null, timer
    /// ticks do nothing.
    /// </summary>
    private KeyEventArgs keyEventArgs;

    /// <summary>
    /// Always unsubscribes first, so setting Active to true twice does not attach each handler
    /// twice.
    /// </summary>
    private void AddRemoveActiveEventhandler(bool active)
    {
        _chart.MouseClick -= _chart_MouseClick;
        _chart.KeyUp -= _chart_KeyUp;
        _chart.KeyPress -= _chart_KeyPress;
        _chart.KeyDown -= _chart_KeyDown;
        if (active)
        {
            _chart.MouseClick += _chart_MouseClick;
            _chart.KeyUp += _chart_KeyUp;
            _chart.KeyPress += _chart_KeyPress;
            _chart.KeyDown += _chart_KeyDown;
        }
    }

    private Timer _keyTimer;

    #endregion private Fields

    #region public Constructors

    /// <summary>
    /// In this mode the step keys are the plus and minus keys of the main keyboard instead of the
    /// arrow keys, and the mouse handler skips its focus-taking first click.
    /// </summary>
    public bool IsGips
    {
        get
        {
            return isGips;
        }
        set
        {
            isGips = value;
            UpKey = value ? Keys.Oemplus : Keys.Up;
            DownKey = value ? Keys.OemMinus : Keys.Down;
        }
    }
    /// <summary>
    /// The axis limits are read as OLE automation dates; every pixel and clamping calculation below
    /// uses this visible range.
    /// </summary>
    private DateTime Min => DateTime.FromOADate(_chart.AxisX.Min);
    private DateTime Max => DateTime.FromOADate(_chart.AxisX.Max);
    internal UCShowGraph_Cursor(FlexChart chart, Dictionary<Series, UcShowGraph_Tag> tags, IUCShowGraph_CursorStatusLabels cursorStatusLabels)
    {
        _chart = chart;
        _tags = tags;
        _cursorStatusLabels = cursorStatusLabels;
        // Paint and Resize stay subscribed for the object's lifetime, whatever the value of
        // Active.
        _chart.Paint += _chart_Paint;
        _chart.Resize += _chart_Resize;
    }

    #endregion public Constructors

    #region internal events

    internal event EventHandler CursorPositionChanged;

    #endregion internal events

    #region public Properties

    /// <summary>
    /// the DateTime where the cursor is
    /// </summary>
    internal DateTime DateTimeCurrent =>
        _dateTimeCurrent;

    /// <summary>
    /// if the cursor is on, or off
    /// </summary>
    public bool On { get; set; }

    /// <summary>
    /// set if the cursor should listen for keys and mouseclicks
    /// </summary>
    public bool Active
    {
        get => active;
        set
        {
            active = value;
            AddRemoveActiveEventhandler(active);
        }
    }

    private Keys DownKey { get; set; } = Keys.Down;

    private Keys UpKey { get; set; } = Keys.Up;
    private Brush brush = Brushes.Red;

    #endregion public Properties

    #region public Methods

    #region Draw cursor

    /// <summary>
    /// Draws after the chart has painted. The colour is black while any chart series is selected
    /// and red otherwise, at 2 px while On; if On is false but a position is still stored, a 1 px
    /// blue line is drawn instead.
    /// </summary>
    private void _chart_Paint(object sender, PaintEventArgs e)
    {
        brush = _chart.SelectedSeries != null
            ? Brushes.Black
            : Brushes.Red;
        if (_cursorText != null)
        {
            int x;
            // Maps the time linearly onto the plot rectangle. Example: axis 10:00 to 11:00, cursor
            // at 10:15, PlotRect X 50 and width 400 gives x = 0.25 × 400 + 50 = 150.
            x = (int)(_cursorText.Time.Subtract(Min).Ticks * _chart.PlotRect.Width / Max.Subtract(Min).Ticks + _chart.PlotRect.X);
            if (x is < int.MaxValue and > int.MinValue)
            {
                // For one paint after RemoveCursorSerie, the line uses the top and bottom cached
                // on the previous normal paint instead of the current plot rectangle; the flag is
                // reset right after that paint.
                if (!cursurSerieRemoved)
                {
                    chartBottom = _chart.PlotRect.Bottom;
                    chartTop = _chart.PlotRect.Top;
                    if (On)
                    {
                        e.Graphics.DrawLine(new Pen(brush, 2), new Point(x, (int)_chart.PlotRect.Bottom), new Point(x, _chart.Top));
                    }
                    else
                    {
                        e.Graphics.DrawLine(new Pen(Brushes.Blue, 1), new Point(x, (int)_chart.PlotRect.Bottom), new Point(x, _chart.Top));
                    }
                }
                else
                {
                    if (On)
                    {
                        e.Graphics.DrawLine(new Pen(brush, 2), new Point(x, (int)chartBottom), new Point(x, (int)chartTop));
                    }
                    else
                    {
                        e.Graphics.DrawLine(new Pen(Brushes.Blue, 1), new Point(x, (int)chartBottom), new Point(x, (int)chartTop));
                    }
                }
                cursurSerieRemoved = false;
            }
        }
    }

    #endregion Draw cursor

    #region Cursor with keyevents

    /// <summary>
    /// Releasing or typing a key clears the held event and stops the auto-repeat that
    /// _chart_KeyDown started.
    /// </summary>
    public void _chart_KeyUp(object sender, KeyEventArgs e)
    {
        keyEventArgs = null;
        _keyTimer?.Stop();
    }

    public void _chart_KeyPress(object sender, KeyPressEventArgs e)
    {
        keyEventArgs = null;
        _keyTimer?.Stop();
    }

    /// <summary>
    /// Acts only while the cursor is On and Active. The first step is applied at once by calling
    /// the tick handler directly; after that, the 500 ms timer (created on first use) repeats the
    /// same step for as long as keyEventArgs stays set.
    /// </summary>
    public void _chart_KeyDown(object sender, KeyEventArgs e)
    {
        if (On && Active)
        {
            keyEventArgs = e;
            if (_keyTimer == null)
            {
                _keyTimer = new Timer { Interval = 500 };
                _keyTimer.Tick += _timer_Tick;
            }
            _timer_Tick(null, null);
            _keyTimer.Start();
        }
    }

    private void _timer_Tick(object sender, EventArgs args)
    {
        KeyEventArgs key = keyEventArgs;
        if (key == null)
        {
            return;
        }
        if (On)
        {
            DateTime cursorTime = _dateTimeCurrent;
            // Alt steps 1 second and Shift steps 10 minutes, both compared on KeyCode so the
            // modifier is ignored. Alt is tested first, so Alt+Shift gives 1 second. The plain
            // case compares KeyData, which includes modifiers, so with Ctrl held no step matches
            // and the time stays.
            if (key.Alt)
            {
                if (key.KeyCode == DownKey)
                {
                    cursorTime = cursorTime.AddSeconds(-1);
                }
                else if (key.KeyCode == UpKey)
                {
                    cursorTime = cursorTime.AddSeconds(1);
                }
            }
            else if (key.Shift)
            {
                if (key.KeyCode == DownKey)
                {
                    cursorTime = cursorTime.AddMinutes(-10);
                }
                else if (key.KeyCode == UpKey)
                {
                    cursorTime = cursorTime.AddMinutes(10);
                }
            }
            else
            {
                if (key.KeyData == DownKey)
                {
                    cursorTime = cursorTime.AddMinutes(-1);
                }
                else if (key.KeyData == UpKey)
                {
                    cursorTime = cursorTime.AddMinutes(1);
                }
            }
            // Clamps to the visible axis, so holding the key past the right edge keeps the cursor
            // at Max.
            if (cursorTime > Max)
            {
                cursorTime = Max;
            }
            else if (cursorTime < Min)
            {
                cursorTime = Min;
            }
            // Called even when the key matched no step, which still refreshes the label text and
            // raises CursorPositionChanged.
            AddCursor(cursorTime);
        }
    }

    #endregion Cursor with keyevents

    private void _chart_MouseClick(object sender, MouseEventArgs e)
    {
        if (On && Active)
        {
            // Outside the plus/minus mode, a click while the chart's grandparent is unfocused only
            // gives that control focus and places no cursor, so a second click is needed.
            if (isGips == false)
            {
                if (_chart.Parent.Parent is { Focused: false })
                {
                    _chart.Parent.Parent.Focus();
                    return;
                }
            }
            HitTestInfo hti = _chart.HitTest(e.Location);
            if (hti == null)
            {
                return;
            }
            // If the hit X is not a DateTime, the cast gives null and AddCursor places the cursor
            // at Min plus half the visible span, rounded to whole minutes.
            AddCursor(hti.X as DateTime?);
        }
    }

    /// <summary>
    /// Time and label text for the painted line; the Paint handler draws nothing while this is
    /// null.
    /// </summary>
    private CursorText _cursorText;

    /// <summary>
    /// Clears the drawn position and On, but keeps the stored time and the Active state.
    /// </summary>
    internal void RemoveCursor()
    {
        _cursorText = null;
        On = false;
    }

    /// <summary>
    /// Undoes AddCursorSerie and flags the next paint to use the cached plot bounds. The chart
    /// selection is cleared even if another series was selected.
    /// </summary>
    internal void RemoveCursorSerie()
    {
        if (_series != null)
        {
            _chart.Series.Remove(_series);
            _chart.SelectedSeries = null;
            _series = null;
            cursurSerieRemoved = true;
        }
    }

    private float chartTop;
    private float chartBottom;
    private bool cursurSerieRemoved;
    private Timer _refreshTimer;

    private class CursorText
    {
        public string Text { get; set; }
        public DateTime Time { get; set; }
    }

    private void _chart_Resize(object sender, EventArgs e)
    {
        RefreshCursor();
    }

    /// <summary>
    /// Does nothing while the cursor is off. Otherwise it places the cursor again at its current
    /// time, which refreshes label text and notifies listeners, and repaints through a one-shot 100
    /// ms timer rather than directly.
    /// </summary>
    internal void RefreshCursor()
    {
        if (On)
        {
            AddCursor(_dateTimeCurrent);
            if (_refreshTimer == null)
            {
                _refreshTimer = new Timer { Interval = 100 };
                _refreshTimer.Tick += _refreshTimer_Tick;
            }
            _refreshTimer.Start();
        }
    }

    private void _refreshTimer_Tick(object sender, EventArgs e)
    {
        _chart.Invalidate();
        // Stopping inside the tick makes the timer fire once for each start.
        _refreshTimer.Stop();
    }

    /// <summary>
    /// Sets Active, then places the cursor at the exact, unrounded midpoint of the visible range.
    /// Example: an axis from 10:00 to 10:45 puts it at 10:22:30.
    /// </summary>
    internal void AddCursor(bool activ)
    {
        Active = activ;
        DateTime dateTime = Min.AddSeconds(Max.Subtract(Min).TotalSeconds / 2);
        AddCursor(dateTime);
    }

    /// <summary>
    /// moves the cursor to the given time
    /// </summary>
    /// <param name="dateTime">the time to move to, or null for the middle of the x axis</param>
    /// <returns>the final gesetze time</returns>
    internal DateTime? AddCursor(DateTime? dateTime)
    {
        On = true; //cursor will be something whenever this method is called on
        DateTime? moveTo = dateTime;
        // A null argument becomes the centre time rounded to whole minutes.
        moveTo = GetDateTimeIfNull(moveTo);
        if (moveTo == null)
        {
            _cursorText = null;
            return null;
        }
        _dateTimeCurrent = moveTo.Value;
        // _dateTimeCurrent is already updated, so CursorPositionChanged handlers read the new time
        // through DateTimeCurrent.
        string s = _cursorStatusLabels?.SetCursorStatusLabels(moveTo.Value);
        _cursorText = new CursorText() { Time = _dateTimeCurrent, Text = s };
        CursorPositionChanged?.Invoke(this, EventArgs.Empty);
        return _dateTimeCurrent;
    }

    /// <summary>
    /// Saving path: makes the current position a chart series so that it becomes part of the chart
    /// content. Call RemoveCursorSerie afterwards.
    /// </summary>
    internal void AddCursorSerieForSaving()
    {
        AddCursorSerie(_dateTimeCurrent);
    }

    /// <summary>
    /// Returns Min plus half the visible span in whole minutes. Math.Round rounds halves to even,
    /// so 10:00 to 10:45 gives 22.5, then 22 minutes, which is 10:22.
    /// </summary>
    private DateTime? GetDateTimeIfNull(DateTime? val)
    {
            if (val == null)
            {
                DateTime min = Min;
                DateTime max = Max;
                double rounded = Math.Round(max.Subtract(min).TotalSeconds / 2 / 60);
                DateTime dateTimeNew = min.AddSeconds(rounded * 60);
                return dateTimeNew;
            }
            return val;
        }

    /// <summary>
    /// Does nothing while the cursor is off. Otherwise it replaces any earlier cursor series with a
    /// red two-point scatter series from the y-axis minimum to its maximum at _dateTimeCurrent. If
    /// the earlier series was selected, the new one is selected again, so the selection survives
    /// the swap.
    /// </summary>
    private void AddCursorSerie(DateTime? dateTime = null, Point? location=null)
    {
        if (!On)
        {
            return;
        }
        bool seriesWasSelected = false;
        if (_series != null)
        {
            if (_chart.SelectedSeries == _series)
            {
                seriesWasSelected = true;
            }
            _chart.Series.Remove(_series);
            _chart.SelectedSeries = null;
        }
        _series = new Series
        {
            ChartType = ChartType.Scatter,
            AxisX = _chart.AxisX,
            AxisY = _chart.AxisY,
        };
        List<KeyValuePair<DateTime, double>> values = new();
        DateTime? moveTo = _dateTimeCurrent;
        moveTo = GetDateTimeIfNull(moveTo);
        if (moveTo == null)
        {
            return;
        }
        _dateTimeCurrent = moveTo.Value;
        values.Add(
            new KeyValuePair<DateTime, double>(moveTo.Value, _chart.AxisY.Min));
        values.Add(
            new KeyValuePair<DateTime, double>(moveTo.Value, _chart.AxisY.Max));
        
        // The points are KeyValuePairs, so x binds to Key and y to Value.
        _series.BindingX = "Key";
        _series.Binding = "Value";
        _series.DataSource = values;
        _series.Tooltip = _series.Name + " x = {x:dd.MM.yyyy HH:mm}";
        _series.Style.StrokeColor = Color.Red;
        _series.Style.StrokeWidth = 2;
        _chart.Series.Add(_series);
        if (seriesWasSelected)
        {
            _chart.SelectedSeries = _series;
        }
    }

    #endregion public Methods
}
