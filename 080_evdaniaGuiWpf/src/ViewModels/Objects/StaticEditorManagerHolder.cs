/*
 * Holds one editor manager that view models share through a static property.
 */
namespace evdania.Gui.Wpf.ViewModels.Objects;

public class StaticEditorManagerHolder
{
    public static IEditorManagerWpf EditorManager { get; set; }
}
