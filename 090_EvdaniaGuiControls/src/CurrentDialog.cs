/*
 * Statically remembers the last assigned WinForms form and the last WPF window, and Current
 * returns the form when one is set. Assigning one kind leaves the other as it was, and other
 * values are ignored.
 */
using System.Windows;

namespace Evdania.Gui.Controls
{
	public class CurrentDialog
	{
		private static System.Windows.Forms.Form _currentForm;
		private static Window _currentWindow;

		public static object Current
		{
			get 
			{
				if(_currentForm == null)
					return _currentWindow;

				return _currentForm;
			}
			set 
			{
				System.Windows.Forms.Form form = value as System.Windows.Forms.Form;
				if(form != null)
				{
					_currentForm = form;
				}
				else
				{
					Window window = value as Window;
					if(window != null)
					{
						_currentWindow = window;
					}
				}
			}
		}

		/// <summary>
		/// Focuses both the stored form and the stored window when both exist.
		/// </summary>
		public static void SetFocus()
		{
			if(_currentForm != null)
			{
				_currentForm.Focus();
			}
			if(_currentWindow != null)
			{
				_currentWindow.Focus();
			}
		}
	}
}
