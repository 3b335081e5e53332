using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Application = System.Windows.Application;

namespace evdania.Gui.Wpf.ViewModels.Assistenten
{
	/// <summary>
	/// Abstract base class for wizard dialog view models.
	/// </summary>
	public abstract partial class AssistentDialogViewModelBase : ObservableObject
	{
		/// <summary>
		/// The <see cref="IEditorManagerWpf"/> instance that owns the dialog.
		/// </summary>
		protected readonly IEditorManagerWpf _editorManager;

		/// <summary>
		/// Gets the <see cref="IEditorManagerWpf"/> instance that owns the dialog.
		/// </summary>
		public IEditorManagerWpf EditorManager => _editorManager;

		/// <summary>
		/// Gets or sets the <see cref="WindowButtons"/> that will be shown for the wizard dialog.
		/// </summary>
		[ObservableProperty]
		private WindowButtons _windowButtons;
		/// <summary>
		/// Gets a command that performs the OK function of a wizard.
		/// </summary>
		[RelayCommand(CanExecute = nameof(CanOK))]
		protected abstract void OK();
		/// <summary>
		/// Determines if the OK command can be executed.
		/// </summary>
		/// <returns>True if the command can be executed, false if not.</returns>
		protected abstract bool CanOK();
		/// <summary>
		/// Gets a command that performs the ,,Abbrechen" function of a wizard.
		/// </summary>
		[RelayCommand]
		protected abstract void Abbrechen();
		/// <summary>
		/// Gets a command that performs the ,,Schliessen" function of a wizard.
		/// </summary>
		[RelayCommand]
		protected abstract void Schliessen();
		[ObservableProperty]
		bool _isBusy;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssistentDialogViewModelBase"/> class.
		/// </summary>
		protected AssistentDialogViewModelBase(IEditorManagerWpf editorManager)
		{
			_editorManager = editorManager;
		}
	}

	/// <summary>
	/// The view model for a wizard style (multi-page) dialog.
	/// </summary>
	/// <typeparam name="T">The type of the <see cref="AssistentViewModel"/> that defines a page in the wizard dialog.
	/// </typeparam>
	public partial class AssistentDialogViewModel<T> : AssistentDialogViewModelBase, IViewModelForFensterliste where T : AssistentViewModel
	{
		/// <summary>
		/// Stays null until Window is assigned, so Close, Focus, Activate and Show do nothing
		/// before then.
		/// </summary>
		private IWindow _window;

		/// <summary>
		/// Gets the title of the dialog.
		/// </summary>
		public string? Titel => ((AssistentViewModel?) CurrentDialog)?.Title;
		/// <summary>
		/// Gets the help command for the dialog.
		/// </summary>
		[RelayCommand]
		private void Hilfe()
		{
			// Help follows the current page; a null or empty HelpId shows nothing.
			string? helpId = ((AssistentViewModel?) CurrentDialog)?.HelpId;
			if (!string.IsNullOrEmpty(helpId))
			{
				EvdaniaHelp.ShowHelp(helpId);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dialog is enabled.
		/// </summary>
		[ObservableProperty]
		private bool _isEnabled = true;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssistentDialogViewModel{T}"/> class.
		/// </summary>
		public AssistentDialogViewModel(Evdania.Business.Framework.EvdaniaSystem system, INetzansichtOwner netzansichtOwner, IEditorManagerWpf editorManager)
			: base(editorManager)
		{
			// T needs a public constructor taking (EvdaniaSystem, INetzansichtOwner), or
			// Activator throws. The page then gets a back-reference to this dialog and, if it is
			// an IEditorManagerOwner, the same editor manager.
			CurrentDialog = Activator.CreateInstance(typeof(T), system, netzansichtOwner) as T;
			if (CurrentDialog != null)
			{
				CurrentDialog.ParentDialog = this;
				if (CurrentDialog is IEditorManagerOwner editorManagerOwner)
				{
					editorManagerOwner.EditorManager = editorManager;
				}
			}
		}

		/// <summary>
		/// Gets the icon of the dialog.
		/// </summary>
		public ImageSource Icon => _editorManager.IconImageSource;

		/// <summary>
		/// An event that is fired when the dialog is closed.
		/// </summary>
		public event EventHandler? WindowClosed;
		/// <summary>
		/// An event that is fired when the dialog's title changes.
		/// </summary>
		public event EventHandler? TitelChanged;
		/// <summary>
		/// An event that is fired when the dialog is loaded.
		/// </summary>
		public event EventHandler? WindowLoaded;

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		public void Close()
		{
			Window?.Close();
		}

		/// <summary>
		/// Focuses the dialog.
		/// </summary>
		public void Focus()
		{
			Window?.Focus();
		}

		/// <summary>
		/// Activates the dialog.
		/// </summary>
		public void Activate()
		{
			Window?.Activate();
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		public void Show()
		{
			Window?.Show();
		}

		/// <summary>
		/// Gets the window ID for the dialog.
		/// </summary>
		public string GetFensterId()
		{
			// The page type's full name is the window ID, so every dialog built on the same T
			// reports the same ID.
			return typeof(T).ToString();
		}

		/// <summary>
		/// Gets a value indicating whether the dialog is a WPF window.
		/// </summary>
		public bool IsWpfWindow => true;

		/// <summary>
		/// Gets or sets the window for the dialog.
		/// </summary>
		public IWindow Window
		{
			get { return _window; }
			set
			{
				// Handlers are detached from the previous window first, so a replaced window no
				// longer raises Loaded or Closed through this model.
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

		private void WindowOnWindowLoaded(object? sender, EventArgs e)
		{
			WindowLoaded?.Invoke(this, EventArgs.Empty);
		}

		private void WindowOnWindowClosed(object? sender, EventArgs eventArgs)
		{
			// Detaching on close drops the closed window's references to this model. Handlers
			// receive a CancelEventArgs, but its Cancel flag is not read afterwards.
			if (_window != null)
			{
				_window.WindowClosed -= WindowOnWindowClosed;
				_window.WindowLoaded -= WindowOnWindowLoaded;
			}
			WindowClosed?.Invoke(this, new CancelEventArgs());
		}

		[ObservableProperty]
		private WindowState _windowState;
		[ObservableProperty]
		private Visibility _visibility;
		[ObservableProperty]
		[NotNull]
		private T? _currentDialog;

		/// <summary>
		/// Closes the dialog.
		/// </summary>
		protected override void Schliessen()
		{
			Close();
		}

		/// <summary>
		/// Performs the OK operation for the dialog.
		/// </summary>
		protected override void OK()
		{
			try
			{
				// The dialog closes only when the page's OK returns true. An exception from the
				// page is shown in a message box, and the dialog stays open.
				var result = CurrentDialog?.OK();
				if (result.Value)
					Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		protected override bool CanOK()
		{
			// Without a page, OK stays disabled.
			return CurrentDialog?.CanOK() ?? false;
		}

		protected override void Abbrechen()
		{
			try
			{
				// The page cancels before the window closes; if the page throws, the message is
				// shown and the window stays open.
				CurrentDialog?.Abbrechen();
				Close();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}
	}

	/// <summary>
	/// Abstract base class for a wizard style dialog view model page.
	/// </summary>
	public abstract partial class AssistentViewModel : ObservableObject
	{
		/// <summary>
		/// The <see cref="Evdania.Business.Framework.EvdaniaSystem"/> instance.
		/// </summary>
		protected readonly Evdania.Business.Framework.EvdaniaSystem _system;

		/// <summary>
		/// The <see cref="INetzansichtOwner"/> instance.
		/// </summary>
		protected readonly INetzansichtOwner _netzansichtOwner;

		/// <summary>
		/// Gets the helpID of the page.
		/// </summary>
		public abstract string HelpId { get; }

		/// <summary>
		/// Gets the title of the page.
		/// </summary>
		public abstract string Title { get; }
		
		/// <summary>
		/// Gets or sets the result of calling <see cref="Window.ShowDialog"/>
		/// </summary>
		public bool? DialogResult { get; protected set; }

		/// <summary>
		/// Gets or sets the parent dialog of the page.
		/// </summary>
		public AssistentDialogViewModelBase ParentDialog { get; set; } = default!;

		/// <summary>
		/// Performs the OK operation for the page.
		/// </summary>
		/// <returns>True if the OK operation was successful, false, if not</returns>
		public abstract bool OK();

		/// <summary>
		/// Determines if the OK operation can be performed.
		/// </summary>
		/// <returns>True if the OK operation can be performed, false if not</returns>
		public abstract bool CanOK();

		/// <summary>
		/// Performs the ,,Abbrechen" function of the page.
		/// </summary>
		public abstract void Abbrechen();

		/// <summary>
		/// Initializes a new instance of the <see cref="AssistentViewModel"/> class.
		/// </summary>
		/// <param name="system">The <see cref="Evdania.Business.Framework.EvdaniaSystem"/> instance.</param>
		/// <param name="netzansichtOwner">The <see cref="INetzansichtOwner"/> instance.</param>
		/// <exception cref="ArgumentNullException">
		/// Thrown when <paramref name="system"/> or <paramref name="netzansichtOwner"/> is null.
		/// </exception>
		public AssistentViewModel(Evdania.Business.Framework.EvdaniaSystem system, INetzansichtOwner netzansichtOwner)
		{
			// Pages are created through Activator with these two arguments, so a null from the
			// dialog's constructor fails here.
			_system = system ?? throw new ArgumentNullException(nameof(system));
			_netzansichtOwner = netzansichtOwner ?? throw new ArgumentNullException(nameof(netzansichtOwner));
		}
	}
}
