/*
 * Assistant view model contract: a title, an editor manager, and an execute method returning a
 * bool.
 */
namespace evdania.Gui.Wpf.ViewModels;

public interface IAssistentViewModel
{
    string Title { get; }

    IEditorManagerWpf EditorManager { get; set; }

    bool ExecuteAssistent();
}
