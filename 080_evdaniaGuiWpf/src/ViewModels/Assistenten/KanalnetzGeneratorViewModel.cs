/*
 * A view model for a wizard step that holds two values for data binding: the path of a .shp file
 * and a name used to look up a `SchachtDO`. The pick command opens a file dialog and writes the
 * chosen path into the bound property. `ExecuteAssistent` is the `IAssistentViewModel` entry
 * point. It shows a message box, looks up the `SchachtDO` by the entered name through the shared
 * `EvdaniaSystem`, and returns true.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Microsoft.Win32;

namespace evdania.Gui.Wpf.ViewModels.Assistenten;

public partial class KanalnetzGeneratorViewModel : ObservableObject, IAssistentViewModel
{
    #region Fields
    /// <summary>
    /// Kept from the constructor and used by `ExecuteAssistent` for the name lookup.
    /// </summary>
    private EvdaniaSystem _evdaniaSystem;
    #endregion

    #region Properties

    /// <summary>
    /// The toolkit generates the public `FilePathStrassenShapefile` property from this field, and
    /// that property raises `PropertyChanged` on every assignment.
    /// </summary>
    [ObservableProperty]
    private string filePathStrassenShapefile;

    [ObservableProperty]
    private string nameAnschlussschacht;

    #endregion

    #region Ctor

    public KanalnetzGeneratorViewModel(EvdaniaSystem evdaniaSystem, IEditorManagerWpf editorManager)
    {
        _evdaniaSystem = evdaniaSystem;
        EditorManager = editorManager;

        // The can-execute delegate always returns true, so the pick button is never disabled.
        PickFilePathStrassenShapefileCommand = new RelayCommand(PickFilePathStrassenShapefile, () => true);
    }
    #endregion

    #region Commands
    public RelayCommand PickFilePathStrassenShapefileCommand { get; set; }
    #endregion

    #region Private Methods
    private void PickFilePathStrassenShapefile()
    {
        var pickShapefile = new OpenFileDialog();
        pickShapefile.Filter = "Shapedateien (*.shp)|*.shp";
        pickShapefile.ShowDialog();
        // Setting the generated property instead of the field raises change notification, so the
        // bound text box shows the new path.
        FilePathStrassenShapefile = pickShapefile.FileName;
    }
    #endregion

    #region implementing IAssistentViewModel

    public string Title => Resources.KanalnetzGeneratorAssistentTitle;

    public IEditorManagerWpf EditorManager { get; set; }

    public bool ExecuteAssistent()
    {
        MessageBox.Show("executing.. (TODO)");
        var anschlussschacht = _evdaniaSystem.GetByName<SchachtDO>(NameAnschlussschacht);
        return true;
    }

    #endregion

}
