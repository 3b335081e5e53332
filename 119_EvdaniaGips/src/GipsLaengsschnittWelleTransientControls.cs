/*
 * Draws a horizontal strip of four round media-style buttons as an AutoCAD transient and turns
 * point input over them into one of the actions from the draw config. The constructor builds every
 * polygon from fixed local coordinates and shifts each by a multiple of the slot spacing. It then
 * derives one hit box per slot and an outline around all four. SubWorldDraw paints the buttons
 * filled, showing two pause bars instead of the play triangle while the config reports playing.
 * OnPointInput records which slot's action lies under the point, and Update runs that action only
 * when its pending flag is set, then requests a graphics refresh.
 */
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using System.Runtime.InteropServices;

namespace Evdania.Gips
{
    internal class GipsLaengsschnittWelleTransientControls : Transient
    {
        /// <summary>
        /// Read again at every draw, so Playing decides the third slot's icon each time the
        /// transient is redrawn, not once at construction.
        /// </summary>
        private GipsLaengschnittTransientDrawConfig _config;
        [DllImport("user32.dll")]
        public static extern int SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Hit boxes keyed by their (lower-left, upper-right) corner pair, one per slot, added in
        /// slot order by CreateBoundingRectas; Tuple compares its items by value, so adding an
        /// identical second box would throw.
        /// </summary>
        private readonly Dictionary<Tuple<Point3d, Point3d>, Action> _actionMap = new Dictionary<Tuple<Point3d, Point3d>, Action>();
        /// <summary>
        /// Shift added to every local coordinate, moving the whole strip to x + 62.5, y - 1.
        /// </summary>
        private readonly Vector3d _controlOffset;
        /// <summary>
        /// Spacing between slot origins; slot n is shifted by n times this vector, e.g. slot 3 by
        /// 32.3901 in x.
        /// </summary>
        private readonly Vector3d _distanceBetweenControls;

        private readonly Point3dCollection _stopButton;
        private readonly Point3dCollection _playButton;

        private readonly Point3dCollection _forwardButton_1;
        private readonly Point3dCollection _backButton_1;

        private readonly Point3dCollection _forwardButton_2;
        private readonly Point3dCollection _backButton_2;

        private readonly Point3dCollection _pausedButton_1;
        private readonly Point3dCollection _pausedButton_2;

        /// <summary>
        /// Right and left halves of a ring centred near local (4.8, 4.8), with outer radius about
        /// 4.8 and inner radius about 3.7; the halves are separated by a gap of about 0.045 in x.
        /// </summary>
        private readonly Point3dCollection _rightHalf;
        private readonly Point3dCollection _leftHalf;

        /// <summary>
        /// Ring halves per slot: the digit before the underscore is the slot (1 to 4, left to
        /// right), suffix _1 is the right half and _2 the left half.
        /// </summary>
        private readonly Point3dCollection _polyBtn1_1;
        private readonly Point3dCollection _polyBtn2_1;
        private readonly Point3dCollection _polyBtn3_1;
        private readonly Point3dCollection _polyBtn4_1;

        private readonly Point3dCollection _polyBtn1_2;
        private readonly Point3dCollection _polyBtn2_2;
        private readonly Point3dCollection _polyBtn3_2;
        private readonly Point3dCollection _polyBtn4_2;

        /// <summary>
        /// Outline rectangle around all four hit boxes, drawn without fill.
        /// </summary>
        private readonly Point3dCollection _boundingRecta;

        /// <summary>
        /// Read only by Update: the stored action runs when this is true and _actionToExecute is
        /// non-null, and the flag is cleared before the call.
        /// </summary>
        private bool _executeActionOnNextUpdate;

        /// <summary>
        /// Action whose box contained the last point input, or null when that point missed every
        /// box.
        /// </summary>
        private Action _actionToExecute;

        private readonly Action _start;
        private readonly Action _end;
        private readonly Action _forward;
        private readonly Action _previous;

        private readonly Document _doc;
        private const int VK_ESCAPE = 27;
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_KEYDOWN = 0x0100;

        public GipsLaengsschnittWelleTransientControls(Document doc, GipsLaengschnittTransientDrawConfig config)
        {
            // The config's delegates are copied into fields and into the hit-box map once;
            // replacing them on the config later does not change what a click runs.
            _config = config;
            _end = config.StopAction;
            _start= config.PlayPauseAction;
            _forward = config.StepForwardAction;
            _previous = config.StepBackwardAction;
            _doc = doc;
            _controlOffset = new Point3d(62.5, -1, 0).GetAsVector();

            _distanceBetweenControls = new Vector3d(10.7967, 0, 0);

            // Icon shapes start in local coordinates plus _controlOffset, i.e. inside slot 0; the
            // offsets applied further down move each icon into its slot.
            _stopButton = new Point3dCollection(new[] { new Point3d(2.7, 2.7, 0) + _controlOffset, new Point3d(6.9, 2.7, 0) + _controlOffset, new Point3d(6.9, 6.9, 0) + _controlOffset, new Point3d(2.7, 6.9, 0) + _controlOffset });
            _playButton = new Point3dCollection(new[] { new Point3d(3.4, 2.7,0) + _controlOffset, new Point3d(7.6, 4.8, 0) + _controlOffset, new Point3d(3.4, 6.9, 0) + _controlOffset });
            // This pair has its apexes on the left (x 2.351 and 3.5183 against bases at 5.501 and
            // 6.6683), so it draws a left-pointing double triangle; it stays in slot 0, whose box
            // maps to the step-backward action.
            _forwardButton_1 = new Point3dCollection(new[] { new Point3d(5.501, 3.225, 0) + _controlOffset, new Point3d(2.351, 4.8, 0) + _controlOffset, new Point3d(5.501, 6.375, 0) + _controlOffset });
            _forwardButton_2 = new Point3dCollection(new[] { new Point3d(6.6683, 3.225, 0) + _controlOffset, new Point3d(3.5183, 4.8, 0) + _controlOffset, new Point3d(6.6683, 6.375, 0) + _controlOffset });
            // This pair points right and is moved to slot 3, whose box maps to the step-forward
            // action.
            _backButton_1 = new Point3dCollection(new[] { new Point3d(2.9317, 6.375, 0) + _controlOffset, new Point3d(6.0817, 4.8, 0) + _controlOffset, new Point3d(2.9317, 3.225, 0) + _controlOffset });
            _backButton_2 = new Point3dCollection(new[] { new Point3d(4.099, 6.375, 0) + _controlOffset, new Point3d(7.249, 4.8, 0) + _controlOffset, new Point3d(4.099, 3.225, 0) + _controlOffset });
            _pausedButton_1 = new Point3dCollection(new[] { new Point3d(4.35, 6.9, 0) + _controlOffset, new Point3d(4.35, 2.7, 0) + _controlOffset, new Point3d(2.9, 2.7, 0) + _controlOffset, new Point3d(2.9, 6.9, 0) + _controlOffset });
            _pausedButton_2 = new Point3dCollection(new[] { new Point3d(6.6982, 6.9, 0) + _controlOffset, new Point3d(6.6982, 2.7, 0) + _controlOffset, new Point3d(5.2482, 2.7, 0) + _controlOffset, new Point3d(5.2482, 6.9, 0) + _controlOffset });
            _rightHalf = new Point3dCollection(new[] { new Point3d(4.8088, 8.5003, 0) + _controlOffset, new Point3d(4.8088, 9.6, 0) + _controlOffset, new Point3d(6.4251, 9.3197, 0) + _controlOffset, new Point3d(7.4586, 8.8023, 0) + _controlOffset, new Point3d(8.3611, 8.0281, 0) + _controlOffset, new Point3d(9.0031, 7.134, 0) + _controlOffset, new Point3d(9.3693, 6.2975, 0) + _controlOffset, new Point3d(9.5368, 5.6282, 0) + _controlOffset, new Point3d(9.6088, 4.8, 0) + _controlOffset, new Point3d(9.5025, 3.7954, 0) + _controlOffset, new Point3d(9.2407, 2.9566, 0) + _controlOffset, new Point3d(8.9314, 2.3415, 0) + _controlOffset, new Point3d(8.4726, 1.6989, 0) + _controlOffset, new Point3d(7.9061, 1.133, 0) + _controlOffset, new Point3d(7.1991, 0.6375, 0) + _controlOffset, new Point3d(6.239, 0.218, 0) + _controlOffset, new Point3d(5.3279, 0.0282, 0) + _controlOffset, new Point3d(4.8088, 0, 0) + _controlOffset, new Point3d(4.8088, 1.0997, 0) + _controlOffset, new Point3d(5.7657, 1.2255, 0) + _controlOffset, new Point3d(6.5426, 1.531, 0) + _controlOffset, new Point3d(7.3458, 2.1063, 0) + _controlOffset, new Point3d(7.8596, 2.706, 0) + _controlOffset, new Point3d(8.2391, 3.4124, 0) + _controlOffset, new Point3d(8.4296, 4.0372, 0) + _controlOffset, new Point3d(8.5061, 4.651, 0) + _controlOffset, new Point3d(8.4315, 5.5538, 0) + _controlOffset, new Point3d(8.2469, 6.1682, 0) + _controlOffset, new Point3d(7.8864, 6.8545, 0) + _controlOffset, new Point3d(7.2955, 7.5402, 0) + _controlOffset, new Point3d(6.605, 8.0351, 0) + _controlOffset, new Point3d(5.6951, 8.3926, 0) + _controlOffset, new Point3d(4.9825, 8.4962, 0) + _controlOffset, new Point3d(4.8088, 8.4962, 0) + _controlOffset });
            _leftHalf = new Point3dCollection(new[] { new Point3d(4.764, 1.0997, 0) + _controlOffset, new Point3d(4.764, 0, 0) + _controlOffset, new Point3d(3.1477, 0.2803, 0) + _controlOffset, new Point3d(2.1142, 0.7977, 0) + _controlOffset, new Point3d(1.2117, 1.5719, 0) + _controlOffset, new Point3d(0.5697, 2.466, 0) + _controlOffset, new Point3d(0.2036, 3.3025, 0) + _controlOffset, new Point3d(0.036, 3.9718, 0) + _controlOffset, new Point3d(-0.036, 4.8, 0) + _controlOffset, new Point3d(0.0703, 5.8046, 0) + _controlOffset, new Point3d(0.3321, 6.6434, 0) + _controlOffset , new Point3d(0.6414, 7.2585, 0) + _controlOffset, new Point3d(1.1002, 7.9011, 0) + _controlOffset, new Point3d(1.6667, 8.467, 0) + _controlOffset, new Point3d(2.3737, 8.9625, 0) + _controlOffset, new Point3d(3.3338, 9.382, 0) + _controlOffset, new Point3d(4.2449, 9.5718, 0) + _controlOffset, new Point3d(4.764, 9.6, 0) + _controlOffset, new Point3d(4.764, 8.5003, 0) + _controlOffset, new Point3d(3.8072, 8.3745, 0) + _controlOffset, new Point3d(3.0302, 8.069, 0) + _controlOffset, new Point3d(2.227, 7.4937, 0) + _controlOffset, new Point3d(1.7132, 6.894, 0) + _controlOffset, new Point3d(1.3337, 6.1876, 0) + _controlOffset, new Point3d(1.1432, 5.5628, 0) + _controlOffset, new Point3d(1.0667, 4.949, 0) + _controlOffset, new Point3d(1.1413, 4.0462, 0) + _controlOffset, new Point3d(1.3259, 3.4318, 0) + _controlOffset, new Point3d(1.6864, 2.7455, 0) + _controlOffset, new Point3d(2.2773, 2.0598, 0) + _controlOffset, new Point3d(2.9678, 1.5649, 0) + _controlOffset, new Point3d(3.8777, 1.2074, 0) + _controlOffset, new Point3d(4.5903, 1.1038, 0) + _controlOffset, new Point3d(4.764, 1.1038, 0) + _controlOffset });

            // The same ring is copied into each slot; slot origins lie 0, 10.7967, 21.5934 and
            // 32.3901 to the right.
            _polyBtn1_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(0));
            _polyBtn2_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(1));
            _polyBtn3_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(2));
            _polyBtn4_1 = OffsetPolys(_rightHalf, _distanceBetweenControls.MultiplyBy(3));

            _polyBtn1_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(0));
            _polyBtn2_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(1));
            _polyBtn3_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(2));
            _polyBtn4_2 = OffsetPolys(_leftHalf, _distanceBetweenControls.MultiplyBy(3));

            // OffsetPolys returns a new collection, so each icon field is reassigned here, which
            // readonly fields allow inside a constructor. Stop goes to slot 1, and the play and
            // pause shapes both go to slot 2, so they swap in place when drawn.
            _stopButton = OffsetPolys(_stopButton, _distanceBetweenControls.MultiplyBy(1));
            _playButton = OffsetPolys(_playButton, _distanceBetweenControls.MultiplyBy(2));
            _pausedButton_1 = OffsetPolys(_pausedButton_1, _distanceBetweenControls.MultiplyBy(2));
            _pausedButton_2 = OffsetPolys(_pausedButton_2, _distanceBetweenControls.MultiplyBy(2));
            _forwardButton_1 = OffsetPolys(_forwardButton_1, _distanceBetweenControls.MultiplyBy(0));
            _forwardButton_2 = OffsetPolys(_forwardButton_2, _distanceBetweenControls.MultiplyBy(0));
            _backButton_1 = OffsetPolys(_backButton_1, _distanceBetweenControls.MultiplyBy(3));
            _backButton_2 = OffsetPolys(_backButton_2, _distanceBetweenControls.MultiplyBy(3));

            // CreateBoundingRectas must run first because MergeBoundingBoxes reads only
            // _actionMap; with an empty map the outline would come out inverted at the double
            // extremes.
            CreateBoundingRectas();
            _boundingRecta = MergeBoundingBoxes();

            // The pending flag is still false here, so this call only requests the graphics
            // refresh.
            Update();
        }

        /// <summary>
        /// Returns a translated copy and leaves the input collection unchanged.
        /// </summary>
        private Point3dCollection OffsetPolys(Point3dCollection coll, Vector3d v)
        {
            var newColl = new Point3dCollection();
            foreach (Point3d p in coll)
            {
                newColl.Add(p + v);
            }
            return newColl;
        }

        /// <summary>
        /// Builds one axis-aligned hit box per slot from both ring halves and stores it with that
        /// slot's action: slot 0 step backward, slot 1 stop, slot 2 play/pause, slot 3 step
        /// forward. For slot 0, x runs from -0.036 + 62.5 = 62.464 to 9.6088 + 62.5 = 72.1088 and y
        /// from 0 - 1 = -1 to 9.6 - 1 = 8.6. Slot 1 starts at 73.2607, which leaves a 1.1519 gap
        /// between the boxes that matches no action.
        /// </summary>
        private void CreateBoundingRectas()
        {
            var minX = double.PositiveInfinity;
            var minY = double.PositiveInfinity;
            var maxX = double.NegativeInfinity;
            var maxY = double.NegativeInfinity;
            foreach (Point3d p in _polyBtn1_1)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            foreach (Point3d p in _polyBtn1_2)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _previous);
            // Reset the extremes before each slot, otherwise the next box would stretch back over
            // the previous slot.
            minX = double.PositiveInfinity;
            minY = double.PositiveInfinity;
            maxX = double.NegativeInfinity;
            maxY = double.NegativeInfinity;
            foreach (Point3d p in _polyBtn2_1)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            foreach (Point3d p in _polyBtn2_2)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _end);

            minX = double.PositiveInfinity;
            minY = double.PositiveInfinity;
            maxX = double.NegativeInfinity;
            maxY = double.NegativeInfinity;
            foreach (Point3d p in _polyBtn3_1)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            foreach (Point3d p in _polyBtn3_2)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _start);
            minX = double.PositiveInfinity;
            minY = double.PositiveInfinity;
            maxX = double.NegativeInfinity;
            maxY = double.NegativeInfinity;
            foreach (Point3d p in _polyBtn4_1)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            foreach (Point3d p in _polyBtn4_2)
            {
                minX = Math.Min(minX, p.X);
                minY = Math.Min(minY, p.Y);
                maxX = Math.Max(maxX, p.X);
                maxY = Math.Max(maxY, p.Y);
            }
            _actionMap.Add(new Tuple<Point3d, Point3d>(new Point3d(minX, minY, 0), new Point3d(maxX, maxY, 0)), _forward);
        }

        /// <summary>
        /// Combines the hit boxes into one rectangle from the lowest lower-left and highest
        /// upper-right coordinates; for the four slots this gives x 62.464 to 104.4989 and y -1 to
        /// 8.6. The corners run counter-clockwise from lower-left, ready to draw as a closed
        /// polygon.
        /// </summary>
        private Point3dCollection MergeBoundingBoxes()
        {
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            foreach (Tuple<Point3d, Point3d> t in _actionMap.Keys)
            {
                minX = Math.Min(t.Item1.X, minX);
                minY = Math.Min(t.Item1.Y, minY);
                maxX = Math.Max(t.Item2.X, maxX);
                maxY = Math.Max(t.Item2.Y, maxY);
            }

            return new Point3dCollection(new[]
            {
                new Point3d(minX, minY,0),
                new Point3d(maxX, minY,0),
                new Point3d(maxX, maxY,0),
                new Point3d(minX, maxY,0)
            });
        }

        /// <summary>
        /// Clears the flag before invoking the action, so it runs once per setting of the flag,
        /// then calls SetRecordGraphicsModified for this document.
        /// </summary>
        private void Update()
        {
            if (_executeActionOnNextUpdate && _actionToExecute != null)
            {
                _executeActionOnNextUpdate = false;
                _actionToExecute();
            }
            GipsLaengsschnittWelleTransient.SetRecordGraphicsModified(_doc);
        }

        /// <summary>
        /// Sets solid fill for the whole drawable; returning 0 adds no extra attribute flags.
        /// </summary>
        protected override int SubSetAttributes(DrawableTraits traits)
        {
            ((SubEntityTraits)traits).FillType = FillType.FillAlways;
            return 0;
        }

        /// <summary>
        /// Draw order is filled ring halves, then filled icons, then the outline with fill switched
        /// off so the rectangle stays a frame. Returning true tells AutoCAD the drawing is
        /// complete, so SubViewportDraw is not needed.
        /// </summary>
        protected override bool SubWorldDraw(WorldDraw wd)
        {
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
            // Chosen at draw time: the single triangle when not playing, the two bars when
            // playing.
            if (!_config.Playing)
                wd.Geometry.Polygon(_playButton);
            else
            {
                wd.Geometry.Polygon(_pausedButton_1);
                wd.Geometry.Polygon(_pausedButton_2);
            }
            wd.Geometry.Polygon(_forwardButton_1);
            wd.Geometry.Polygon(_forwardButton_2);
            wd.Geometry.Polygon(_backButton_1);
            wd.Geometry.Polygon(_backButton_2);
            
            wd.SubEntityTraits.FillType = FillType.FillNever;
            wd.Geometry.Polygon(_boundingRecta);
            
            return true;
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
        }

        /// <summary>
        /// Stores the action of the first box containing the point, in map insertion order; the
        /// boxes do not overlap, so at most one matches. A miss sets the action to null, so a later
        /// Update cannot run a stale action.
        /// </summary>
        private void CheckIntPoint(Point3d inpPoint)
        {
            var found = false;
            foreach (KeyValuePair<Tuple<Point3d, Point3d>, Action> kvp in _actionMap)
            {
                if (IsBetween(inpPoint, kvp.Key.Item1, kvp.Key.Item2))
                {
                    _actionToExecute = kvp.Value;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                _actionToExecute = null;
            }
        }

        protected override void OnPointInput(PointInputEventArgs e)
        {
            // Hit testing runs before the base handling, and the event is passed on unchanged.
            var computedPoint = e.Context.ComputedPoint;
            CheckIntPoint(computedPoint);

            base.OnPointInput(e);
        }

        /// <summary>
        /// Inclusive on all four edges, so a point exactly on a box border counts as inside; Z is
        /// ignored.
        /// </summary>
        private bool IsBetween(Point3d curr, Point3d min, Point3d max)
        {
            if (curr.X >= min.X && curr.X <= max.X && curr.Y >= min.Y && curr.Y <= max.Y)
                return true;
            return false;
        }
    }
}
