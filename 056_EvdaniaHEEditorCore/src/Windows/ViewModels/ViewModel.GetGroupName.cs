/*
 * Holds a group name for two-way binding and a command that closes the owning dialog with a
 * positive result. Window must be assigned before the command runs, or Window.DialogResult throws
 * NullReferenceException.
 */
namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
  using System.ComponentModel;
  using System.Runtime.CompilerServices;
  using System.Windows;
  using System.Windows.Input;

  internal class GetGroupNameViewModel : INotifyPropertyChanged
  {
    internal Window Window { get; set; }

    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string propName = "")
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
    }

    private string groupName;
    public string GroupName
    {
      get
      {
        return groupName;
      }
      set
      {
        // The event fires only on a real change, so setting the same name again raises nothing.
        if (groupName != value)
        {
          groupName = value;
          OnPropertyChanged("GroupName");
        }
      }
    }

    public ICommand CloseCommand
    {
      get
      {
        // Each read of the property creates a new command instance.
        return new RelayCommand(_ => true, (object wnd) =>
        {
          // Setting DialogResult on a window shown with ShowDialog already ends the dialog, and
          // Close follows as well.
          Window.DialogResult = true;
          Window.Close();
        });
      }
    }
  }
}
