/*
 * View models that can add a new object on request.
 */
namespace evdania.Gui.Wpf.ViewModels.Objects;

internal interface IAddHandlingViewModel
{
    void AddObject();
}
