/*
 * Draws a row of four round media-style buttons as filled transient graphics and turns the button
 * under the cursor into a pending action taken from the supplied configuration. The constructor
 * builds every polygon once in world coordinates. It then derives one hit box per button into
 * _actionMap and a frame around all of them, calls Update, and subscribes to the editor's point
 * monitor and the application's message pre-translation. EditorOnPointMonitor keeps
 * _actionToExecute pointing at the hovered button's action or null. Update runs that action only
 * when _executeActionOnNextUpdate has been set. SubWorldDraw redraws everything and picks play or
 * pause from the configuration's Playing flag at each draw.
 */
namespace Evdania.Gips;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Bricscad.ApplicationServices;
using Bricscad.EditorInput;
using Bricscad.Windows;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

/// <summary>
/// Steuer-Objekt am Anfang der Querschnittadern
/// </summary>
internal partial class GipsLaengsschnittWelleTransientControls : Teigha.GraphicsInterface.Drawable
{
    /// <summary>
    /// Kept so SubWorldDraw can read the current Playing flag on every draw; the four actions are
    /// read from it only once, in the constructor.
    /// </summary>
    private GipsLaengschnittTransientDrawConfig _config;

    /// <summary>
    /// Offset der ersten Taste
    /// </summary>
    private readonly Vector3d _controlOffset = new Point3d(62.50, -1, 0).GetAsVector();

    /// <summary>
    /// Abstand zwischen den Tasten.
    /// </summary>
    private readonly Vector3d _distanceBetweenControls = new Vector3d(10.7967, 0.0, 0.0);

    /// <summary>
    /// Punkte des Rechtecks
    /// </summary>
    private readonly Point3dCollection _stopButton;

    /// <summary>
    /// Punkte des Dreiecks
    /// </summary>
    private readonly Point3dCollection _playButton;

    /// <summary>
    /// Punkte des vorderen Doppeldreiecks
    /// </summary>
    private readonly Point3dCollection _forwardButton_1;

    /// <summary>
    /// Punkte des hinteren Doppeldreiecks
    /// </summary>
    private readonly Point3dCollection _backButton_1;

    /// <summary>
    /// Punkte des vorderen Doppeldreiecks
    /// </summary>
    private readonly Point3dCollection _forwardButton_2;

    /// <summary>
    /// Punkte des hinteren Doppeldreiecks
    /// </summary>
    private readonly Point3dCollection _backButton_2;

    /// <summary>
    /// Form der Pausen-Buttons
    /// </summary>
    private readonly Point3dCollection _pausedButton_1;

    /// <summary>
    /// Form der Pausen-Buttons
    /// </summary>
    private readonly Point3dCollection _pausedButton_2;

    /// <summary>
    /// Punkte der rechten Seite.
    /// </summary>
    private readonly Point3dCollection _rightHalf;

    /// <summary>
    /// Punkte der linken Seite.
    /// </summary>
    private readonly Point3dCollection _leftHalf;

    /// <summary>
    /// Right ring halves for slots 0 to 3, each being _rightHalf shifted by slot index times
    /// _distanceBetweenControls.
    /// </summary>
    private readonly Point3dCollection _polyBtn1_1;
    private readonly Point3dCollection _polyBtn2_1;
    private readonly Point3dCollection _polyBtn3_1;
    private readonly Point3dCollection _polyBtn4_1;

    /// <summary>
    /// Left ring halves for slots 0 to 3, built the same way from _leftHalf.
    /// </summary>
    private readonly Point3dCollection _polyBtn1_2;
    private readonly Point3dCollection _polyBtn2_2;
    private readonly Point3dCollection _polyBtn3_2;
    private readonly Point3dCollection _polyBtn4_2;

    /// <summary>
    /// Hit boxes keyed as (min corner, max corner) in world coordinates, one per slot, each mapped
    /// to the action that slot triggers. Tuple keys compare by value, so Add would throw if two
    /// slots produced the same box.
    /// </summary>
    private readonly Dictionary<Tuple<Point3d, Point3d>, Action> _actionMap = new Dictionary<Tuple<Point3d, Point3d>, Action>();

    /// <summary>
    /// Outline rectangle around all hit boxes, drawn unfilled as the last polygon.
    /// </summary>
    private readonly Point3dCollection _boundingRecta;

    /// <summary>
    /// Gate for Update: the hovered action runs only while this is true, and Update clears it
    /// before invoking.
    /// </summary>
    private bool _executeActionOnNextUpdate = false;

    /// <summary>
    /// Action of the button currently under the cursor, or null when the cursor is outside every
    /// hit box; rewritten on each point monitor event.
    /// </summary>
    private Action _actionToExecute = null;

    /// <summary>
    /// Delegates read from the configuration in the constructor, so replacing an action on the
    /// configuration later does not change what a button triggers.
    /// </summary>
    private readonly Action _start;
    private readonly Action _end;
    private readonly Action _forward;
    private readonly Action _previous;
    private readonly Document _doc;

    /// <summary>
    /// Steuer-Elemente am Anfang der Querschnittsader.
    /// </summary>
    public GipsLaengsschnittWelleTransientControls(Document doc, GipsLaengschnittTransientDrawConfig config)
    {
        // These assignments must come before CreateBoundingRectas, which stores these delegate
        // values into _actionMap.
        _config = config;
        _end = config.StopAction;
        _start = config.PlayPauseAction;
        _forward = config.StepForwardAction;
        _previous = config.StepBackwardAction;
        _doc = doc;

        // Icons are first placed at slot 0 through _controlOffset and moved to their own slot
        // further down; the stop square spans 2.7 to 6.9 on both axes, centred on 4.8 like the
        // ring.
        _stopButton = new Point3dCollection
        { new Point3d(2.70, 2.70, 0.0)+ _controlOffset,
          new Point3d(6.90, 2.70, 0.0)+ _controlOffset,
          new Point3d(6.90, 6.90, 0.0)+ _controlOffset,
          new Point3d(2.70, 6.90, 0.0)+ _controlOffset};
        _playButton = new Point3dCollection
        { new Point3d(3.40, 2.70, 0.0)+ _controlOffset,
          new Point3d(7.60, 4.80, 0.0)+ _controlOffset,
          new Point3d(3.40, 6.90, 0.0) + _controlOffset };
        // Each double triangle is two equal triangles 1.1673 apart in X (6.6683 - 5.501), with the
        // apex at the left for the _forwardButton pair and at the right for the _backButton pair.
        _forwardButton_1 = new Point3dCollection
        { new Point3d(5.50100, 3.225, 0.0)+ _controlOffset,
          new Point3d(2.351000, 4.800, 0.0)+ _controlOffset,
          new Point3d(5.501000, 6.375, 0.0)+ _controlOffset};
        _forwardButton_2 = new Point3dCollection
        { new Point3d(6.66830, 3.225, 0.0)+ _controlOffset,
          new Point3d(3.518300, 4.800, 0.0)+ _controlOffset,
          new Point3d(6.668300, 6.375, 0.0)+ _controlOffset};
        _backButton_1 = new Point3dCollection
        { new Point3d(2.93170, 6.375, 0.0)+ _controlOffset,
          new Point3d(6.081700, 4.80, 0.0)+ _controlOffset,
          new Point3d(2.931700, 3.225, 0.0)+ _controlOffset};
        _backButton_2 = new Point3dCollection
        { new Point3d(4.099000, 6.375, 0.0)+ _controlOffset,
          new Point3d(7.249000, 4.80, 0.0)+ _controlOffset,
          new Point3d(4.099000, 3.225, 0.0)+ _controlOffset};
        // Pause is shown as two bars, X 2.9 to 4.35 and 5.2482 to 6.6982, both spanning Y 2.7 to
        // 6.9.
        _pausedButton_1 = new Point3dCollection
        { new Point3d(4.350, 6.900, 0.0)+ _controlOffset,
          new Point3d(4.350, 2.700, 0.0)+ _controlOffset,
          new Point3d(2.900, 2.700, 0.0)+ _controlOffset,
          new Point3d(2.900, 6.900, 0.0)+ _controlOffset};
        _pausedButton_2 = new Point3dCollection
        { new Point3d(6.698200, 6.900, 0.0)+ _controlOffset,
          new Point3d(6.698200, 2.700, 0.0)+ _controlOffset,
          new Point3d(5.248200, 2.700, 0.0)+ _controlOffset,
          new Point3d(5.248200, 6.900, 0.0)+ _controlOffset};

        // Each half is a closed C shape: the outer arc runs one way and the inner arc back, so a
        // filled polygon renders a half ring of outer radius about 4.8 and inner radius about 3.7.
        // The halves end at X 4.764 and 4.8088, leaving a thin vertical slit of 0.0448 between
        // them.
        _rightHalf = new Point3dCollection { new Point3d(4.8088, 8.5003, 0.0)+ _controlOffset, new Point3d(4.8088, 9.6, 0.0)+ _controlOffset, new Point3d(6.4251, 9.3197, 0.0)+ _controlOffset, new Point3d(7.4586, 8.8023, 0.0)+ _controlOffset, new Point3d(8.3611, 8.0281, 0.0)+ _controlOffset, new Point3d(9.0031, 7.134, 0.0)+ _controlOffset, new Point3d(9.3693, 6.2975, 0.0)+ _controlOffset, new Point3d(9.5368, 5.6282, 0.0)+ _controlOffset, new Point3d(9.6088, 4.8, 0.0)+ _controlOffset, new Point3d(9.5025, 3.7954, 0.0)+ _controlOffset, new Point3d(9.2407, 2.9566, 0.0)+ _controlOffset, new Point3d(8.9314, 2.3415, 0.0)+ _controlOffset, new Point3d(8.4726, 1.6989, 0.0)+ _controlOffset, new Point3d(7.9061, 1.133, 0.0)+ _controlOffset, new Point3d(7.1991, 0.6375, 0.0)+ _controlOffset, new Point3d(6.239, 0.218, 0.0)+ _controlOffset, new Point3d(5.3279, 0.0282, 0.0)+ _controlOffset, new Point3d(4.8088, 0.0, 0.0)+ _controlOffset, new Point3d(4.8088, 1.0997, 0.0)+ _controlOffset, new Point3d(5.7657, 1.2255, 0.0)+ _controlOffset, new Point3d(6.5426, 1.531, 0.0)+ _controlOffset, new Point3d(7.3458, 2.1063, 0.0)+ _controlOffset, new Point3d(7.8596, 2.706, 0.0)+ _controlOffset, new Point3d(8.2391, 3.4124, 0.0)+ _controlOffset, new Point3d(8.4296, 4.0372, 0.0)+ _controlOffset, new Point3d(8.5061, 4.651, 0.0)+ _controlOffset, new Point3d(8.4315, 5.5538, 0.0)+ _controlOffset, new Point3d(8.2469, 6.1682, 0.0)+ _controlOffset, new Point3d(7.8864, 6.8545, 0.0)+ _controlOffset, new Point3d(7.2955, 7.5402, 0.0)+ _controlOffset, new Point3d(6.605, 8.0351, 0.0)+ _controlOffset, new Point3d(5.6951, 8.3926, 0.0)+ _controlOffset, new Point3d(4.9825, 8.4962, 0.0)+ _controlOffset, new Point3d(4.8088, 8.4962, 0.0)+ _controlOffset};
        _leftHalf = new Point3dCollection { new Point3d(4.764, 1.0997, 0.0)+ _controlOffset, new Point3d(4.764, 0.0, 0.0)+ _controlOffset, new Point3d(3.1477, 0.2803, 0.0)+ _controlOffset, new Point3d(2.1142, 0.7977, 0.0)+ _controlOffset, new Point3d(1.2117, 1.5719, 0.0)+ _controlOffset, new Point3d(0.5697, 2.466, 0.0)+ _controlOffset, new Point3d(0.2036, 3.3025, 0.0)+ _controlOffset, new Point3d(0.036, 3.9718, 0.0)+ _controlOffset, new Point3d(-0.036, 4.8, 0.0)+ _controlOffset, new Point3d(0.0703, 5.8046, 0.0)+ _controlOffset, new Point3d(0.3321, 6.6434, 0.0)+ _controlOffset, new Point3d(0.6414, 7.2585, 0.0)+ _controlOffset, new Point3d(1.1002, 7.9011, 0.0)+ _controlOffset, new Point3d(1.6667, 8.467, 0.0)+ _controlOffset, new Point3d(2.3737, 8.9625, 0.0)+ _controlOffset, new Point3d(3.3338, 9.382, 0.0)+ _controlOffset, new Point3d(4.2449, 9.5718, 0.0)+ _controlOffset, new Point3d(4.764, 9.6, 0.0)+ _controlOffset, new Point3d(4.764, 8.5003, 0.0)+ _controlOffset, new Point3d(3.8072, 8.3745, 0.0)+ _controlOffset, new Point3d(3.0302, 8.069, 0.0)+ _controlOffset, new Point3d(2.227, 7.4937, 0.0)+ _controlOffset, new Point3d(1.7132, 6.894, 0.0)+ _controlOffset, new Point3d(1.3337, 6.1876, 0.0)+ _controlOffset, new Point3d(1.1432, 5.5628, 0.0)+ _controlOffset, new Point3d(1.0667, 4.949, 0.0)+ _controlOffset, new Point3d(1.1413, 4.0462, 0.0)+ _controlOffset, new Point3d(1.3259, 3.4318, 0.0)+ _controlOffset, new Point3d(1.6864, 2.7455, 0.0)+ _controlOffset, new Point3d(2.2773, 2.0598, 0.0)+ _controlOffset, new Point3d(2.9678, 1.5649, 0.0)+ _controlOffset, new Point3d(3.8777, 1.2074, 0.0)+ _controlOffset, new Point3d(4.5903, 1.1038, 0.0)+ _controlOffset, new Point3d(4.764, 1.1038, 0.0)+ _controlOffset};

        // Slot index times spacing: slot 3 lies 3 * 10.7967 = 32.3901 further along X than slot 0.
        _polyBtn1_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(0));
        _polyBtn2_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(1));
        _polyBtn3_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(2));
        _polyBtn4_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(3));

        _polyBtn1_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(0));
        _polyBtn2_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(1));
        _polyBtn3_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(2));
        _polyBtn4_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(3));

        // Icons go to their slots: stop to 1, play and pause to 2, the _forwardButton pair to 0
        // and the _backButton pair to 3. Each call replaces the readonly field with a new
        // collection, which only a constructor may do.
        _stopButton = OffsetPolys(_stopButton, _distanceBetweenControls.MultiplyBy(1));
        _playButton = OffsetPolys(_playButton, _distanceBetweenControls.MultiplyBy(2));

        _pausedButton_1 = OffsetPolys(_pausedButton_1, _distanceBetweenControls.MultiplyBy(2));
        _pausedButton_2 = OffsetPolys(_pausedButton_2, _distanceBetweenControls.MultiplyBy(2));

        _forwardButton_1 = OffsetPolys(_forwardButton_1, _distanceBetweenControls.MultiplyBy(0));
        _forwardButton_2 = OffsetPolys(_forwardButton_2, _distanceBetweenControls.MultiplyBy(0));

        _backButton_1 = OffsetPolys(_backButton_1, _distanceBetweenControls.MultiplyBy(3));
        _backButton_2 = OffsetPolys(_backButton_2, _distanceBetweenControls.MultiplyBy(3));

        // Must run before MergeBoundingBoxes, which reads the keys this fills; with an empty map
        // the frame corners would stay at Double.MaxValue and Double.MinValue.
        CreateBoundingRectas();

        _boundingRecta = MergeBoundingBoxes();

        // No action runs here because the gate flag starts false; this only calls
        // SetRecordGraphicsModified once the geometry is complete.
        Update();

        // From here on, every cursor move re-evaluates the hovered button through CheckIntPoint.
        _doc.Editor.PointMonitor += EditorOnPointMonitor;

        // ApplicationOnPreTranslateMessage receives application messages before they are
        // dispatched.
        Application.PreTranslateMessage += this.ApplicationOnPreTranslateMessage;
    }

    /// <summary>
    /// Offset the polygon-points.
    /// </summary>
    /// <param name="coll">The collection of points of the polygon.</param>
    /// <param name="v">The offset.</param>
    /// <returns>A new offset collection.</returns>
    private Point3dCollection OffsetPolys(Point3dCollection coll, Vector3d v)
    {
        // Builds a new collection and leaves coll unchanged; for example, (2.7, 2.7) shifted by
        // (10.7967, 0, 0) becomes (13.4967, 2.7).
        Point3dCollection result = new();
        foreach (Point3d point3D in coll)
        {
            result.Add(point3D + v);
        }
        return result;
    }

    /// <summary>
    /// Vereint alle Boundingboxen aller Buttons zu einer großen und fasst sie in eine neue BBox zusammen.
    /// </summary>
    private Point3dCollection MergeBoundingBoxes()
    {
        // Starts from the opposite extremes so the first key sets all four bounds. Item1 holds
        // each box's minimum and Item2 its maximum, so only those are compared. For the four slots
        // this yields X 62.464 to 104.4989 and Y -1 to 8.6.
        var minX = Double.MaxValue;
        var minY = Double.MaxValue;
        var maxX = Double.MinValue;
        var maxY = Double.MinValue;

        foreach (var entry in _actionMap.Keys)
        {
            minX = Math.Min(entry.Item1.X, minX);
            minY = Math.Min(entry.Item1.Y, minY);
            maxX = Math.Max(entry.Item2.X, maxX);
            maxY = Math.Max(entry.Item2.Y, maxY);
        }

        // Corners run counter-clockwise from the lower left.
        return new Point3dCollection
        { new Point3d(minX, minY, 0.0),
          new Point3d(maxX, minY, 0.0),
          new Point3d(maxX, maxY, 0.0),
          new Point3d(minX, maxY, 0.0)};
    }

    /// <summary>
    /// Runs the pending action only when the gate is set and a button is hovered, and always calls
    /// SetRecordGraphicsModified for the document, even when nothing ran.
    /// </summary>
    private void Update()
    {
        if (_executeActionOnNextUpdate && _actionToExecute != null)
        {
            // Cleared before invoking, so an Update reached from inside the action, or one after
            // the action throws, does not run it again.
            _executeActionOnNextUpdate = false;
            _actionToExecute();
        }
        GipsLaengsschnittWelleTransient.SetRecordGraphicsModified(_doc);
    }

    /// <summary>
    /// Standard Win32 codes: the Escape virtual key, the left-button-down message and the key-down
    /// message.
    /// </summary>
    const int VK_ESCAPE = 0x1B;
    const int WM_LBUTTONDOWN = 0x0201;
    const int WM_KEYDOWN = 0x0100;

    /// <summary>
    /// Win32 call that brings the window with the given handle to the foreground.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern int SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// For classes derived from Drawable, this function is called by the default WorldDraw() handler
    /// in the Drawable baseclass to get advanced color, linetype, etc. information
    /// </summary>
    protected override int SubSetAttributes(DrawableTraits traits)
    {
        return 1;
    }

    /// <summary>
    /// Zeichnet die Form der Steuer-Objekte.
    /// </summary>
    protected override bool SubWorldDraw(WorldDraw wd)
    {
        // Everything up to the frame is drawn filled; each ring half and each icon part is a
        // separate filled polygon.
        wd.SubEntityTraits.FillType = FillType.FillAlways;
        wd.Geometry.Polygon(_polyBtn1_1);
        wd.Geometry.Polygon(_polyBtn1_2);

        wd.Geometry.Polygon(_polyBtn2_1);
        wd.Geometry.Polygon(_polyBtn2_2);

        wd.Geometry.Polygon(_polyBtn3_1);
        wd.Geometry.Polygon(_polyBtn3_2);

        wd.Geometry.Polygon(_polyBtn4_1);
        wd.Geometry.Polygon(_polyBtn4_2);

        wd.Geometry.Polygon(_stopButton);
        // Playing is read at each draw, so the slot 2 icon switches between the play triangle and
        // the pause bars on the next redraw after the flag changes.
        if (!_config.Playing)
        {
            wd.Geometry.Polygon(_playButton);
        }
        else
        {
            wd.Geometry.Polygon(_pausedButton_1);
            wd.Geometry.Polygon(_pausedButton_2);
        }
        wd.Geometry.Polygon(_forwardButton_1);
        wd.Geometry.Polygon(_forwardButton_2);

        wd.Geometry.Polygon(_backButton_1);
        wd.Geometry.Polygon(_backButton_2);

        // Fill is switched off before the frame so it draws as an outline instead of covering the
        // buttons.
        wd.SubEntityTraits.FillType = FillType.FillNever;
        wd.Geometry.Polygon(_boundingRecta);
        return true;
    }

    /// <summary>
    /// Each slot's box is the union of its two ring halves, so it covers the whole ring including
    /// the slit. The slots map as 0 previous, 1 stop, 2 play/pause, 3 forward. For slot 2, X runs
    /// from -0.036 + 62.5 + 21.5934 = 84.0574 to 9.6088 + 62.5 + 21.5934 = 93.7022, and Y runs from
    /// -1 to 8.6.
    /// </summary>
    private void CreateBoundingRectas()
    {
        // Infinity starting values let the first point set all bounds; they are reset before each
        // further slot.
        double minX = Double.PositiveInfinity, minY = Double.PositiveInfinity, maxX = Double.NegativeInfinity, maxY = Double.NegativeInfinity;
        foreach (Point3d point3d in _polyBtn1_1)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        foreach (Point3d point3d in _polyBtn1_2)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _previous);

        minX = Double.PositiveInfinity; minY = Double.PositiveInfinity; maxX = Double.NegativeInfinity; maxY = Double.NegativeInfinity;
        foreach (Point3d point3d in _polyBtn2_1)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        foreach (Point3d point3d in _polyBtn2_2)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _end);

        minX = Double.PositiveInfinity; minY = Double.PositiveInfinity; maxX = Double.NegativeInfinity; maxY = Double.NegativeInfinity;
        foreach (Point3d point3d in _polyBtn3_1)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        foreach (Point3d point3d in _polyBtn3_2)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _start);

        minX = Double.PositiveInfinity; minY = Double.PositiveInfinity; maxX = Double.NegativeInfinity; maxY = Double.NegativeInfinity;
        foreach (Point3d point3d in _polyBtn4_1)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        foreach (Point3d point3d in _polyBtn4_2)
        {
            minX = Math.Min(minX, point3d.X);
            minY = Math.Min(minY, point3d.Y);
            maxX = Math.Max(maxX, point3d.X);
            maxY = Math.Max(maxY, point3d.Y);
        }

        _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _forward);
    }

    /// <summary>
    /// Linear scan over the four hit boxes. Since the boxes are disjoint, at most one matches and
    /// the break skips nothing. Points in the gaps between rings or outside the frame clear
    /// _actionToExecute.
    /// </summary>
    private void CheckIntPoint(Point3d inpPoint)
    {
        bool found = false;
        foreach (var entry in _actionMap)
        {
            if (IsBetween(inpPoint, entry.Key.Item1, entry.Key.Item2))
            {
                _actionToExecute = entry.Value;
                found = true;
                break;
            }
        }

        if (!found)
        {
            _actionToExecute = null;
        }
    }

    protected override int SubViewportDrawLogicalFlags(ViewportDraw vd)
    {
        return 32;
    }

    /// <summary>
    /// Left empty because all geometry is drawn in SubWorldDraw.
    /// </summary>
    protected override void SubViewportDraw(ViewportDraw vd)
    { }

    /// <summary>
    /// Getter-only with no initializer or assignment, so it stays false.
    /// </summary>
    public override bool IsPersistent { get; }

    /// <summary>
    /// Never assigned, so it returns the default ObjectId.
    /// </summary>
    public override ObjectId Id { get; }

    private void EditorOnPointMonitor(object sender, PointMonitorEventArgs pointMonitorEventArgs)
    {
        // ComputedPoint is the cursor position after the editor's own adjustments such as object
        // snap; only its X and Y matter for the hit test.
        var point = pointMonitorEventArgs.Context.ComputedPoint;
        CheckIntPoint(point);
    }

    /// <summary>
    /// Bounds are inclusive and Z is ignored: with min (84.0574, -1) and max (93.7022, 8.6), the
    /// point (93.7022, 0) counts as inside and (93.71, 0) does not.
    /// </summary>
    private bool IsBetween(Point3d curr, Point3d min, Point3d max)
    {
        if (curr.X < min.X || curr.X > max.X)
        {
            return false;
        }
        if (curr.Y < min.Y || curr.Y > max.Y)
        {
            return false;
        }

        return true;
    }
}
