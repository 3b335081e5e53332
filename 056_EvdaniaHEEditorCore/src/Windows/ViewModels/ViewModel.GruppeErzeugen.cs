/*
 * Holds the three inputs of a group-creation form: whether a group is to be created, its name and
 * its comment. Each setter stores a value and raises PropertyChanged only when the value differs
 * from the current one, so repeated identical assignments stay silent.
 */
namespace Evdania.HE_Editor.Core.Windows.ViewModels
{
  using System.ComponentModel;
  using System.Runtime.CompilerServices;

  public class GruppeErzeugenViewModel : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    private void OnPropertyChanged([CallerMemberName] string propName = "")
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
    }

    private bool gruppeErzeugenChecked;
    public bool GruppeErzeugenChecked
    {
      get
      {
        return gruppeErzeugenChecked;
      }
      set
      {
        // For a bool this compares values, so toggling true to true raises no event.
        if (gruppeErzeugenChecked != value)
        {
          gruppeErzeugenChecked = value;
          OnPropertyChanged("GruppeErzeugenChecked");
        }
      }
    }

    private string name;
    public string Name
    {
      get
      {
        return name;
      }
      set
      {
        // String != compares contents ordinally, so assigning an equal but separate string raises
        // no event, while a change only in letter case does raise one.
        if (name != value)
        {
          name = value;
          OnPropertyChanged("Name");
        }
      }
    }

    private string kommentar;
    public string Kommentar
    {
      get
      {
        return kommentar;
      }
      set
      {
        // null and an empty string count as different, so switching between them raises the event.
        if (kommentar != value)
        {
          kommentar = value;
          OnPropertyChanged("Kommentar");
        }
      }
    }
  }
}
