using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using evdania.Gui.Wpf;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Umschlug-Klasse für System.Windows.Forms.Form.
    /// Erbt von IViewModelForFensterliste.
    /// Erlaubt es auf dieses Objekt die über IViewModelForFensterliste definierten Aktionen ausführen zu können.
    /// </summary>
    public class WinFormWrapper : IViewModelForFensterliste
    {
        /// <summary>
        /// Das zu Grunde liegende Windows.Forms.Form-Fenster.
        /// </summary>
        private readonly Form _form;

        /// <inheritdoc cref="IWindow.WindowClosed"/>
        public event EventHandler WindowClosed;

        /// <inheritdoc cref="IWindow.TitelChanged"/>
        public event EventHandler TitelChanged;

        /// <inheritdoc cref="IWindow.WindowLoaded"/>
        public event EventHandler WindowLoaded;

        /// <summary>
        /// Getter for the used <see cref="Form"/>.
        /// </summary>
        public Form Form => _form;

        /// <summary>
        /// Initializes a new instance of the <see cref="WinFormWrapper"/> class.
        /// </summary>
        public WinFormWrapper(Form form)
        {
            if (form == null)
            {
                throw new ArgumentNullException(nameof(form));
            }

            _form = form;
            // The wrapper keeps the form alive through these handlers until FormClosed removes
            // Load, TextChanged and FormClosed again.
            _form.FormClosed += FormOnFormClosed;
            _form.TextChanged += FormTextChanged;
            _form.Load += FormOnLoad;
        }

        /// <summary>
        /// Event, welches ggf. auszuführende Aktionen nach Änderung des Fenstertitels enthält.
        /// </summary>
        private void FormTextChanged(object sender, EventArgs e)
        {
            TitelChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event used on first load of a form.
        /// </summary>
        /// <remarks>
        /// This method is intended to be raised, when a form has created all handles and the
        /// UI is in a ready-to-show state.
        /// </remarks>
        private void FormOnLoad(object sender, EventArgs e)
        {
            WindowLoaded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Event, welches ggf. auszuführende Aktionen nach dem Schliessen des Fensters enthält.
        /// </summary>
        private void FormOnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is Form form)
            {
                form.FormClosed -= FormOnFormClosed;
                form.Load -= FormOnLoad;
                form.TextChanged -= FormTextChanged;
            }

            WindowClosed?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc cref="IHEEditorWindow.Titel"/>
        public string Titel
        {
            get => _form.Text;
            set => _form.Text = value;
        }

        /// <inheritdoc cref="IHEEditorWindow.IsEnabled"/>
        public bool IsEnabled
        {
            get => _form.Enabled;
            set => _form.Enabled = value;
        }

        /// <inheritdoc cref="IWindow.WindowState"/>
        public WindowState WindowState
        {
            // Maps the three form states one to one; any other value throws instead of falling
            // back to Normal.
            get => _form.WindowState switch
            {
                FormWindowState.Normal => WindowState.Normal,
                FormWindowState.Minimized => WindowState.Minimized,
                FormWindowState.Maximized => WindowState.Maximized,
                _ => throw new ArgumentOutOfRangeException()
            };

            set
            {
                switch (value)
                {
                    case WindowState.Normal:
                        _form.WindowState = FormWindowState.Normal;
                        break;

                    case WindowState.Minimized:
                        _form.WindowState = FormWindowState.Minimized;
                        break;

                    case WindowState.Maximized:
                        _form.WindowState = FormWindowState.Maximized;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
        }

        /// <inheritdoc cref="IWindow.Visibility"/>
        public Visibility Visibility
        {
            // Every non-visible form reports Hidden, never Collapsed; setting anything other than
            // Visible, including Collapsed, hides the form.
            get => _form.Visible ? Visibility.Visible : Visibility.Hidden;

            set => _form.Visible = value == Visibility.Visible;
        }

        /// <inheritdoc cref="IWindow.Focus"/>
        public void Focus()
        {
            _form.Focus();
        }

        /// <inheritdoc cref="IWindow.Close"/>
        public void Close()
        {
            _form.Close();
        }

        /// <inheritdoc cref="IWindow.Activate"/>
        public void Activate()
        {
            _form.Activate();
        }

        /// <inheritdoc cref="IWindow.Show"/>
        public void Show()
        {
            _form.Show();
        }

        /// <inheritdoc cref="IViewModelForFensterliste.GetFensterId"/>
        public string GetFensterId()
        {
            string s = _form.GetType().ToString();

            // Generic form types print as a name followed by a backtick and arity; cutting at the
            // backtick gives all closed generics of one type the same prefix.
            if (s.Contains("`"))
            {
                s = s[..s.IndexOf('`')];
            }

            // The id is type name plus window title, so two forms of the same type with the same
            // title get the same id.
            string id = s + ", " + _form.Text;

            // Configuration dialogs use FensterText instead of the form title, so the id stays
            // fixed while the title changes.
            if (_form is IGipsConfigurationDlg config)
            {
                id = s + ", " + config.FensterText;
            }

            return id;
        }

        /// <inheritdoc cref="IWindow.IsWpfWindow"/>
        public bool IsWpfWindow
        {
            get => false;
        }

        /// <inheritdoc cref="IWindow.Icon"/>
        public Icon Icon
        {
            get => _form.Icon;
            set => _form.Icon = value;
        }
    }
}
