// Missing from the first commit: the manhole section window's view model, written from its callers
// (EditorManager.ShowSchachtschnittDialog, WndSchachtSchnitt's code-behind, the pipe and manhole wrappers)
// in its plainest form: the manhole it shows, the element under the mouse and the one last clicked, the
// window list's entry and the zoom the window hands it.
using System;
using System.Windows;
using System.Windows.Media.Media3D;
using HelixToolkit.Wpf;
using evdania.Gui.Wpf;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core.Windows.ViewModels._3D;

namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
    public class SchachtSchnittViewModel : IViewModelForFensterliste, IDisposable
    {
        public delegate void ZoomExtendsDel();

        /// <summary>A pipe at the manhole: its mesh, its length, profile height and start point.</summary>
        public class SchachtSchnittPipeInfo
        {
            public MeshElement3D Mesh { get; set; }
            public double Length { get; set; }
            public double ProfileHeight { get; set; }
            public Point3D Origin { get; set; }
        }

        private IWindow _window;

        public SchachtSchnittViewModel(KnotenDO knoten)
        {
            Knoten = knoten;
        }

        public KnotenDO Knoten { get; private set; }

        /// <summary>The window's zoom to the whole scene.</summary>
        public ZoomExtendsDel ZoomExtends { get; set; }

        /// <summary>The element under the mouse (null over an empty spot).</summary>
        public EvdaniaObjektDO SelectedEntity { get; private set; }

        /// <summary>The business object of the element last clicked.</summary>
        public EvdaniaObjektDO LastClickedEntity { get; private set; }

        public void Select(Visual3D visual)
        {
            SelectedEntity = (visual as EvdaniaUIElement3D)?.BusinessEntity;
        }

        internal void SetLastCone(EvdaniaUIElement3D element)
        {
            LastClickedEntity = element?.BusinessEntity;
        }

        public IWindow Window
        {
            get => _window;
            set
            {
                if (_window != null)
                {
                    _window.WindowClosed -= WindowOnWindowClosed;
                    _window.WindowLoaded -= WindowOnWindowLoaded;
                }
                _window = value;
                _window.WindowLoaded += WindowOnWindowLoaded;
                _window.WindowClosed += WindowOnWindowClosed;
            }
        }

        private void WindowOnWindowLoaded(object sender, EventArgs e)
        {
            WindowLoaded?.Invoke(this, EventArgs.Empty);
        }

        private void WindowOnWindowClosed(object sender, EventArgs e)
        {
            WindowClosed?.Invoke(this, EventArgs.Empty);
        }

        public string Titel => Knoten?.Name;

        public bool IsEnabled { get; set; } = true;

        public WindowState WindowState { get; set; }

        public Visibility Visibility { get; set; } = Visibility.Visible;

        public event EventHandler WindowClosed;
        public event EventHandler TitelChanged;
        public event EventHandler WindowLoaded;

        public void Close() => _window?.Close();
        public void Focus() => _window?.Focus();
        public void Activate() => _window?.Activate();
        public void Show() => _window?.Show();

        public string GetFensterId() => nameof(SchachtSchnittViewModel) + ", " + Titel;

        public bool IsWpfWindow => true;

        /// <summary>Lets go of the window and the elements once the window is closed.</summary>
        public void Dispose()
        {
            if (_window != null)
            {
                _window.WindowClosed -= WindowOnWindowClosed;
                _window.WindowLoaded -= WindowOnWindowLoaded;
            }
            SelectedEntity = null;
            LastClickedEntity = null;
            ZoomExtends = null;
        }
    }
}
