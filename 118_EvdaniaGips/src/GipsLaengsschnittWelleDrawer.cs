/*
 * Shows an animated water-level transient over a longitudinal section drawing in a BricsCAD
 * document. Draw builds the transient from the snapshot container, config and graph info, and
 * registers it with the transient manager. It then hooks Application.Idle, and each idle cycle
 * asks the manager to update the transient. RemoveTransientFromGraphicsSystem undoes this and may
 * be called when nothing is drawn.
 */
using System;
using Bricscad.ApplicationServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace Evdania.Gips
{
    class GipsLaengsschnittWelleDrawer
    {
        WellenErgebnisElementSnapshotContainer _e;
        GipsLaengsschnittGraphInfo _info;

        private GipsLaengsschnittWelleTransient _transient;
        private GipsLaengsschnittWelleTransientControls _transientControls;

        Document _doc;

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
        }

        public void RemoveTransientFromGraphicsSystem()
        {
            // Unhooks the idle handler before erasing, so OnIdle no longer updates a transient
            // that has been erased and disposed; a second call returns here.
            if (_transient == null) return;
            _transient.DeInit();
            DisableOnIdle();
            TransientManager.CurrentTransientManager.EraseTransient(_transient, new IntegerCollection());
            _transient.Dispose();
            _transient = null;
            // Controls are disposed only when they exist; the transient is torn down either way.
            if (_transientControls == null) return;
            _transientControls.Dispose();
            _transientControls = null;
        }

        private void AddTransientToGraphicsSystem()
        {
            TransientManager.CurrentTransientManager.AddTransient(_transient, TransientDrawingMode.DirectShortTerm, 128, new IntegerCollection());

            // Controls are registered only when present, using the same drawing mode and
            // subdrawing value as the wave.
            if (_transientControls != null)
            {
                TransientManager.CurrentTransientManager.AddTransient(_transientControls, TransientDrawingMode.DirectShortTerm, 128, new IntegerCollection());
            }
        }

        private void AddOnIdle()
        {
            Application.Idle += OnIdle;
        }

        private void DisableOnIdle()
        {
            Application.Idle -= OnIdle;
        }

        private void OnIdle(object sender, EventArgs eventArgs)
        {
            // Guards against idle events that arrive after removal, when the transient is already
            // null.
            if (_transient == null) return;
            TransientManager.CurrentTransientManager.UpdateTransient(_transient, new IntegerCollection());

            if (_transientControls != null)
            {
                TransientManager.CurrentTransientManager.UpdateTransient(_transientControls, new IntegerCollection());
            }
        }
    }
}
