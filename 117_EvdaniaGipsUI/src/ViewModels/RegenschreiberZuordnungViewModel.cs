/*
 * View model for a dialog with a polygon-display checkbox. Its close command closes the window
 * passed to the constructor. The execute and help commands are set from outside, and their setters
 * raise notifications so bindings pick up commands assigned after the view is bound.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace Evdania.Gips.UI.ViewModels
{
	public class RegenschreiberZuordnungViewModel : INotifyPropertyChanged
	{
		private bool polygoneZeigenChecked;

		private ICommand executeCommand;
		private ICommand helpCommand;

		public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propName = "")
        {
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }
        public bool PolygoneZeigenChecked
		{
			get { return polygoneZeigenChecked; }
			set
			{
				if (polygoneZeigenChecked != value)
				{
					polygoneZeigenChecked = value;
					OnPropertyChanged("PolygoneZeigenChecked");
				}
			}
		}

		/// <summary>
		/// Assigned once in the constructor and raises no notification.
		/// </summary>
		public ICommand CloseCommand { get; set; }

		public ICommand ExecuteCommand
		{
			get { return executeCommand; }
			set
			{
				executeCommand = value;
				OnPropertyChanged("ExecuteCommand");
			}
		}

		public ICommand HelpCommand
		{
			get { return helpCommand; }
			set
			{
				helpCommand = value;
				OnPropertyChanged("HelpCommand");
			}
		}

		public RegenschreiberZuordnungViewModel(Window window)
		{
			CloseCommand = new RelayCommand(canExecute => true, execute =>
			{
				window.Close();
			});
		}
	}
}
