/*
 * Starts a coordinate-picking session and passes the picked X/Y pair to the caller's callback,
 * while cursor changes go through the caller's cursorAction. The host decides the path: Acad calls
 * GetCoords inside a ResourceSwitcherGips block between NetzplanAktion(true) and
 * NetzplanAktion(false), and FogPro hands picking to an object from
 * ObjectDialogCustomActionsFactory. Any other host starts a wait-for-click tool and enters the
 * waiting state with a cross cursor. A call made while waiting stops the tool and restores the
 * arrow instead of starting a new pick. Callback and cursor action are stored in fields and
 * replaced by each new session.
 */
using Evdania.Basestructures;
using evdania.Gui.Wpf;
using System;
using System.Windows.Input;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Interface for retrieving coordinates from the user in the editor.
    /// </summary>
    internal class CoordinatePicker : IPickCoordinates
    {
        private bool _isWaiting;
        private Action<double, double>? _callback;
        private Action<Cursor>? _cursorAction;

        /// <summary>
        /// Start of transaction for picking coordinates.
        /// </summary>
        public void PickCoordinates(double? startX, double? startY,
                              Action<double, double> callback,
                              Action<Cursor> cursorAction,
                              string? objectDescription, IViewModelForFensterliste? window = null)
        {
            if (EditorManager.MainWindow is not null)
            {
                // Resets the view tool on every call, including the one that only cancels waiting.
                EditorManager.MainWindow.SetViewToolDefault();
            }

            // second click (or "Abbrechen") will cancel the "wait for coordinates" function
            if (_isWaiting)
            {
                // Returns before the fields are reassigned, so the callback and cursorAction
                // passed to this call are ignored.
                StopWaitingForCoords();
                return;
            }

            _cursorAction = cursorAction;
            _callback = callback;

            if (EditorManager.Manager.IsAcad)
            {
                // A DummyWindow stands in when the caller passes no window.
                var gipsHelper = new HelperClassDialog.GipsCallingFormHelper(window ?? new DummyWindow());

                gipsHelper.NetzplanAktion(true); // ZWEI MODALE FENSTER DÜRFEN NICHT PARALLEL AUFGERUFEN WERDEN!
                using (new ResourceSwitcherGips())
                {
                    // The waiting state is never set on this path, and GetMouseClickCoord skips
                    // clearing it for Acad.
                    EditorManager.MainWindow.GetCoords(GetMouseClickCoord, null, startX, startY);
                }
                gipsHelper.NetzplanAktion(false); // ZWEI MODALE FENSTER DÜRFEN NICHT PARALLEL AUFGERUFEN WERDEN!
            }
            else if (EditorManager.Manager.IsFogPro)
            {
                // If the factory or its result is null, nothing is picked and the callback never
                // runs.
                var pickCoordinatesForObject = EditorManager.Manager.ObjectDialogCustomActionsFactory?.Create();

                pickCoordinatesForObject?.StartPickingCoordinate(
                    (x, y) => SetCoords(x, y), objectDescription);
            }
            else
            {
                // Waiting state and cross cursor are set only when the tool actually started.
                if (EditorManager.MainWindow.StartToolWaitForMouseClickCoord(GetMouseClickCoord))
                {
                    SetStateIsWaiting(true);
                    EditorManager.MainWindow.Focus();
                }
            }
        }

        private void StopWaitingForCoords()
        {
            if (EditorManager.MainWindow is null)
            {
                return;
            }

            EditorManager.MainWindow.StopToolWaitForMouseClickCoord();
            SetStateIsWaiting(false);
        }

        private void SetStateIsWaiting(bool wait)
        {
            _isWaiting = wait;
            if (wait)
            {
                SetCursor(Cursors.Cross);
            }
            else
            {
                SetCursor(Cursors.Arrow);
            }
        }

        private void SetCursor(Cursor cursor)
        {
            _cursorAction?.Invoke(cursor);
        }

        private void GetMouseClickCoord(object? sender, EventArgs e)
        {
            // Other event args, and results whose OK is not true, are ignored, so a click that is
            // not OK leaves the cross cursor and waiting state in place.
            if (e is TransactionResultArgs)
            {
                var eArgs = e as TransactionResultArgs;

                if (eArgs?.OK != true)
                {
                    return;
                }
                else
                {
                    SetCoords(eArgs.xWert, eArgs.yWert);
                    if (!EditorManager.Manager.IsAcad)
                    {
                        SetStateIsWaiting(false);
                    }
                }
            }
        }

        private void SetCoords(double? xWert, double? yWert)
        {
            // If either coordinate is missing, the callback is not invoked at all.
            if (xWert == null || yWert == null)
            {
                return;
            }

            _callback?.Invoke(xWert.Value, yWert.Value);
        }
    }
}
