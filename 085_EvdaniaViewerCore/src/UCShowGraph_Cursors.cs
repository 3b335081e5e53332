/*
 * Coordinates up to two time cursors on one chart. Each cursor is created on first use and shares
 * the chart and the tag dictionary. When either one moves, both current times are passed together
 * to the status-label provider. AddCursor and ToggleCursorActive never leave both cursors Active,
 * so keys and clicks move at most one of them. While a cursor is on, the chart font is switched to
 * Courier New, and the earlier font is restored once both are off.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Chart;
using C1.Win.Chart;

namespace Evdania.Viewer.Core;

internal class UCShowGraph_Cursors
{
    #region private Fields

    private readonly ChartWrapperWithScalingEvents _chartWrapperWithScalingEvents;
    private readonly FlexChart _chart;
    private Series _series;
    private readonly IUCShowGraph_CursorsStatusLabels _cursorsStatusLabels;
    private readonly Dictionary<Series, UcShowGraph_Tag> _tags;
    private bool isGips;
    private UCShowGraph_Cursor _showGraphCursor;
    private UCShowGraph_Cursor _showGraphCursor2;
    /// <summary>
    /// Chart font from before the first cursor, restored when no cursor is on any more.
    /// </summary>
    private Font _oldFont;

    #endregion private Fields

    #region public Constructors

    public bool IsGips
    {
        get
        {
            return isGips;
        }
        set
        {
            isGips = value;
            if (_showGraphCursor != null)
            {
                _showGraphCursor.IsGips = value;
            }
            if (_showGraphCursor2 != null)
            {
                _showGraphCursor2.IsGips = value;
            }
        }
    }
    internal UCShowGraph_Cursors(ChartWrapperWithScalingEvents chartWrapperWithScalingEvents, Dictionary<Series, UcShowGraph_Tag> tags, IUCShowGraph_CursorsStatusLabels cursorStatusLabels)
    {
        _chart = chartWrapperWithScalingEvents.Chart;
        _tags = tags;
        IsGips = isGips;
        _cursorsStatusLabels = cursorStatusLabels;
        _chartWrapperWithScalingEvents = chartWrapperWithScalingEvents;
    }

    #endregion public Constructors

    #region public Methods

    #region Schriftgröße

    /// <summary>
    /// The original font is saved only once, so later calls still restore the font from before any
    /// cursor.
    /// </summary>
    private void SetFont()
    {
        _oldFont ??= _chart.Font;
        Font font = new("Courier New", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));

        _chart.Font = font;

    }

    private void SetOldFont()
    {
        if (_oldFont != null)
        {
            _chart.Font = _oldFont;
        }
    }
    #endregion

    #region Cursor Methods

    /// <summary>
    /// Gives the cursor no status-label provider of its own; the labels for both cursors are set
    /// from _showGraphCursor_CursorPositionChanged instead.
    /// </summary>
    private UCShowGraph_Cursor NewCursor()
    {
        UCShowGraph_Cursor newCursor = new(_chart, _tags, null)
        {
            IsGips = IsGips,
        };
        newCursor.CursorPositionChanged += _showGraphCursor_CursorPositionChanged;
        SetFont();
        return newCursor;

    }

    internal void AddCursorSeriesForSaving()
    {
        _showGraphCursor?.AddCursorSerieForSaving();
        _showGraphCursor2?.AddCursorSerieForSaving();
    }

    internal void RemoveCursorSeries()
    {
        _showGraphCursor?.RemoveCursorSerie();
        _showGraphCursor2?.RemoveCursorSerie();
    }

    /// <summary>
    /// Numbers other than 0 and 1 remove nothing but still refresh.
    /// </summary>
    internal void RemoveCursor(int no)
    {
        if (no == 0)
        {
            _showGraphCursor?.RemoveCursor();
        }

        if (no == 1)
        {
            _showGraphCursor2?.RemoveCursor();
        }
        RefreshCursors();
    }

    /// <summary>
    /// If at least one cursor is on, both are placed again and repainted; otherwise the header text
    /// is cleared and the original font comes back. The chart is invalidated in both cases.
    /// </summary>
    internal void RefreshCursors()
    {
        if (_showGraphCursor is { On: true } || _showGraphCursor2 is { On: true })
        {
            _showGraphCursor?.RefreshCursor();
            _showGraphCursor2?.RefreshCursor();
        }
        else
        {
            _chart.Header.Content = "";
            SetOldFont();
        }

        _chart.Invalidate();
    }

    /// <summary>
    /// Creates the cursor on first use, centres it, sets its Active to the given value, and sets
    /// the other existing cursor's Active to the opposite value.
    /// </summary>
    internal void AddCursor(int no, bool active)
    {
        if (no == 0)
        {
            _showGraphCursor ??= NewCursor();
            _showGraphCursor?.AddCursor(active);
            if (_showGraphCursor2 != null)
            {
                _showGraphCursor2.Active = !active;
            }
        }
        if (no == 1)
        {
            _showGraphCursor2 ??= NewCursor();
            _showGraphCursor2.AddCursor(active);
            if (_showGraphCursor != null)
            {
                _showGraphCursor.Active = !active;
            }
        }
    }

    /// <summary>
    /// A time is passed only for a cursor that is On, so a removed cursor is reported as null.
    /// </summary>
    private void _showGraphCursor_CursorPositionChanged(object sender, EventArgs e)
    {
        DateTime? dt1 = null;
        DateTime? dt2 = null;
        if (_showGraphCursor?.On == true)
        {
            dt1 = _showGraphCursor.DateTimeCurrent;
        }
        if (_showGraphCursor2?.On == true)
        {
            dt2 = _showGraphCursor2.DateTimeCurrent;
        }
        _cursorsStatusLabels?.SetCursorStatusLabels(dt1, dt2);
    }
    #endregion
    #endregion public Methods

    #region keyevents
    /// <summary>
    /// Forwarded to both cursors; each one steps only if it is itself On and Active.
    /// </summary>
    public void _chart_KeyUp(object sender, KeyEventArgs e)
    {
        _showGraphCursor?._chart_KeyUp(sender, e);
        _showGraphCursor2?._chart_KeyUp(sender, e);
    }

    public void _chart_KeyPress(object sender, KeyPressEventArgs e)
    {
    }

    public void _chart_KeyDown(object sender, KeyEventArgs e)
    {
        _showGraphCursor?._chart_KeyDown(sender, e);
        _showGraphCursor2?._chart_KeyDown(sender, e);
    }
    #endregion
    #region Cursor Fns

    /// <summary>
    /// Moves every Active cursor to the time of the selected series' extreme value, or of the first
    /// series when none is selected; true picks the maximum. If the provider returns null, no
    /// cursor moves.
    /// </summary>
    public void MaxMinSetzen(bool maxmin)
    {
        Series series = _chart.SelectedSeries;
        if (series == null && _chart.Series.Count > 0)
        {
            series = _chart.Series[0];
        }

        DateTime? time = maxmin ? _cursorsStatusLabels.GetSeriesMaximumForCursor(series) : _cursorsStatusLabels.GetSeriesMinimumForCursor(series);
        if (time == null)
        {
            return;
        }

        if (_showGraphCursor?.Active == true)
        {
            _showGraphCursor.AddCursor(time);
        }

        if (_showGraphCursor2?.Active == true)
        {
            _showGraphCursor2.AddCursor(time);
        }
        RefreshCursors();
    }

    /// <summary>
    /// Returns false both when the cursor does not exist and when it was just deactivated.
    /// Activating one cursor deactivates the other; deactivating leaves the other unchanged, so
    /// both can end up inactive.
    /// </summary>
    public bool ToggleCursorActive(int no)
    {
        UCShowGraph_Cursor cursor = no == 0 ? _showGraphCursor : _showGraphCursor2;
        UCShowGraph_Cursor otherCursor = no != 0 ? _showGraphCursor : _showGraphCursor2;
        if (cursor == null)
        {
            return false;
        }
        cursor.Active = !cursor.Active;
        if (cursor.Active && otherCursor != null)
        {
            otherCursor.Active = false;
        }
        return cursor.Active;
    }

    #endregion
}
