using System;
using System.Windows.Input;

namespace Evdania.Gips.UI.ViewModels
{
	/// <summary>
	/// ICommand built from delegates. CanExecuteChanged hooks CommandManager.RequerySuggested, so
	/// WPF re-queries CanExecute after input events; the one-argument constructor makes the command
	/// always executable.
	/// </summary>
	public class RelayCommand : ICommand
	{
		protected Predicate<object> _canExecute;
		protected Action<object> _execute;

		public RelayCommand(Action<object> execute)
		{
			_execute = execute;
			_canExecute = (x) => true;
		}

		public RelayCommand(Predicate<object> canExecute, Action<object> execute)
		{
			_canExecute = canExecute;
			_execute = execute;
		}

		public event EventHandler CanExecuteChanged
		{
			add => CommandManager.RequerySuggested += value;
			remove => CommandManager.RequerySuggested -= value;
		}

		public bool CanExecute(object parameter)
		{
			return _canExecute(parameter);
		}

		public void Execute(object parameter)
		{
			_execute(parameter);
		}
	}
}
