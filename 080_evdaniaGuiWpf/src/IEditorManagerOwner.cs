/*
 * Contract for types that hold a settable editor manager reference.
 */
namespace evdania.Gui.Wpf;

public interface IEditorManagerOwner
{
    IEditorManagerWpf EditorManager { get; set; }
}
