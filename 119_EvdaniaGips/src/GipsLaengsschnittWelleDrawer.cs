/*
 * Puts an animated wave graphic for one document onto the AutoCAD transient graphics layer and
 * keeps it refreshing. Draw builds the wave transient from the snapshot container and graph info,
 * plus an on-screen control transient unless the config asks for Film. It registers both with the
 * current TransientManager and hooks Application.Idle. Each idle event then asks the manager to
 * update the transients so they redraw, until RemoveTransientFromGraphicsSystem unhooks the
 * handler and erases and disposes them.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Gips
{
    class GipsLaengsschnittWelleDrawer
    {
        private readonly WellenErgebnisElementSnapshotContainer _e;
        private readonly GipsLaengsschnittGraphInfo _info;
        private GipsLaengsschnittWelleTransient _transient;
        private GipsLaengsschnittWelleTransientControls _transientControls;
        private readonly Document _doc;

        public GipsLaengsschnittWelleDrawer(Document doc, WellenErgebnisElementSnapshotContainer e, GipsLaengsschnittGraphInfo info)
        {
            _doc = doc;
            _e = e;
            _info = info;
        }

        public void Draw(GipsLaengschnittTransientDrawConfig gipsLaengschnittTransientDrawConfig)
        {
            InitTransientGraphics(gipsLaengschnittTransientDrawConfig);
            AddTransientToGraphicsSystem();
            AddOnIdle();
        }

        private void InitTransientGraphics(GipsLaengschnittTransientDrawConfig gipsLaengschnittTransientDrawConfig)
        {
            _transient = new GipsLaengsschnittWelleTransient(_doc, _e, gipsLaengschnittTransientDrawConfig, _info);

            // In Film mode no control transient is created here, and the methods below treat a
            // null _transientControls as having no controls to add, update or erase.
            if (gipsLaengschnittTransientDrawConfig.Film)
            {
                return;
            }

            _transientControls = new GipsLaengsschnittWelleTransientControls(_doc, gipsLaengschnittTransientDrawConfig);
        }

        public void RemoveTransientFromGraphicsSystem()
        {
            // This check lets removal run more than once: after the first call _transient is null,
            // and further calls return at once.
            if (_transient == null)
            {
                return;
            }

            _transient.DeInit();
            // The Idle handler is removed before erasing, so OnIdle no longer updates a transient
            // that is being erased and disposed.
            DisableOnIdle();

            TransientManager.CurrentTransientManager.EraseTransient(_transient, new IntegerCollection());
            _transient.Dispose();
            _transient = null;

            if (_transientControls == null)
            {
                return;
            }

            TransientManager.CurrentTransientManager.EraseTransient(_transientControls, new IntegerCollection());
            _transientControls.Dispose();
            _transientControls = null;
        }

        private void AddTransientToGraphicsSystem()
        {
            // The wave is added first and the controls second, both with DirectShortTerm mode and
            // subdrawing mode 128.
            TransientManager.CurrentTransientManager.AddTransient(_transient, TransientDrawingMode.DirectShortTerm, 128, new IntegerCollection());
            
            if (_transientControls == null)
            {
                return;
            }
            
            TransientManager.CurrentTransientManager.AddTransient(_transientControls, TransientDrawingMode.DirectShortTerm, 128, new IntegerCollection());
            Transient.CapturedDrawable = _transientControls;
        }

        private void AddOnIdle()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle += OnIdle;
        }

        private void DisableOnIdle()
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.Idle -= OnIdle;
        }

        /// <summary>
        /// Runs on every idle event while hooked. UpdateTransient lets the manager draw each
        /// transient again in its current state, once per idle cycle.
        /// </summary>
        private void OnIdle(object sender, EventArgs eventArgs)
        {
            if (_transient == null)
            {
                return;
            }

            TransientManager.CurrentTransientManager.UpdateTransient(_transient, new IntegerCollection());

            if (_transientControls == null)
            {
                return;
            }

            TransientManager.CurrentTransientManager.UpdateTransient(_transientControls, new IntegerCollection());
        }
    }
}
