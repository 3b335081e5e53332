/*
 * Switches the current thread's UI culture to the Gips culture and back, but only when the editor
 * runs in Acad mode. The culture to restore is stored on the network view owner as IGipsManager,
 * not on this object. Use it either as a disposable scope (constructor, then Dispose) or through
 * the static Switch and SwitchBack pair. Because the saved culture is shared, a second switch
 * before restoring overwrites it with the already switched culture.
 */
using System;
using System.Threading;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Gui.Forms;

namespace Evdania.HE_Editor.Core
{
    public class ResourceSwitcherGips : IDisposable
    {
        private bool _isDisposed;

        public ResourceSwitcherGips()
        {
            // Outside Acad mode the constructor does nothing at all.
            if (!EditorManager.Manager.IsAcad) return;
            ((EditorManager.Manager.NetzansichtOwner as IGipsManager)).PrevCultureInfo = Thread.CurrentThread.CurrentUICulture;
            var temp = (EditorManager.Manager.NetzansichtOwner as IGipsManager)?.GipsCultureInfo;
            // When no Gips culture is set, the culture stays as it is, but the previous culture is
            // still recorded.
            if (temp != null) Thread.CurrentThread.CurrentUICulture = temp;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Outside Acad mode this returns before _isDisposed is set.
            if (!EditorManager.Manager.IsAcad) return;
            if (!_isDisposed)
            {
                // The culture is restored only on explicit disposal, not on a finalizer path.
                if (disposing)
                {
                    if ((EditorManager.Manager.NetzansichtOwner as IGipsManager)?.PrevCultureInfo != null)
                    {
                        Thread.CurrentThread.CurrentUICulture = (EditorManager.Manager.NetzansichtOwner as IGipsManager)?.PrevCultureInfo;
                    }
                }
            }

            _isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Same switch as the constructor, for callers that do not use a using scope. SwitchBack
        /// restores the culture.
        /// </summary>
        public static void Switch()
        {
            if (!EditorManager.Manager.IsAcad) return;
            (EditorManager.Manager.NetzansichtOwner as IGipsManager).PrevCultureInfo = Thread.CurrentThread.CurrentUICulture;
            var temp = (EditorManager.Manager.NetzansichtOwner as IGipsManager)?.GipsCultureInfo;
            if (temp != null) Thread.CurrentThread.CurrentUICulture = temp;
        }

        public static void SwitchBack()
        {
            if (!EditorManager.Manager.IsAcad) return;
            // Does nothing when no previous culture has been recorded.
            if ((EditorManager.Manager.NetzansichtOwner as IGipsManager)?.PrevCultureInfo != null)
            {
                Thread.CurrentThread.CurrentUICulture = (EditorManager.Manager.NetzansichtOwner as IGipsManager)?.PrevCultureInfo;
            }
        }
    }
}
