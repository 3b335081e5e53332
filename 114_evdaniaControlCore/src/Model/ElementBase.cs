using System.ComponentModel;
using System.Xml.Serialization;

namespace evdania.Control.Core.Model;

/// <summary>
///     Base of every model object: comment text and change notification.
/// </summary>
public class ElementBase : CanValidate, INotifyPropertyChanged
{
    private string _kommentar;

    public event PropertyChangedEventHandler PropertyChanged;

    [XmlAttribute]
    public string Kommentar
    {
        get => _kommentar;
        set
        {
            if (value == _kommentar) return;
            _kommentar = value;
            OnPropertyChanged(nameof(Kommentar));
        }
    }

    protected virtual void OnPropertyChanged(string propertyName)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
