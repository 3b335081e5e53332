/*
 * Properties an object dialog view model adds to the window-list contract: icon, header, name box
 * sizing, type name, selected object and window.
 */
namespace evdania.Gui.Wpf.ViewModels;

using System.Windows.Media;
using Evdania.Extran.Data.DataObjects;

public interface IObjectDialogViewModelProperties : IViewModelForFensterliste
{
    ImageSource Icon { get; }

    int TextBoxNameWidth { get; set; }

    int TextBoxNameTextLength { get; }

    string TypeDisplayName { get; set; }

    HeaderConfiguration HeaderConfiguration { get; }

    EvdaniaObjektDO? SelectedObject { get; set; }

    IWindow? Window { get; set; }
}
