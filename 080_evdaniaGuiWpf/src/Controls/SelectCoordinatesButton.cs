/*
 * A button that lets the user pick a point and writes the result into the object shown in its data
 * context. On each data-context change it reads the "EvdaniaObjekt" and "EditorManager" properties
 * by reflection. It caches the object, its point-geometry view and a cursor holder in fields.
 * Clicking runs the generated SelectCoordinatesCommand, which passes the current coordinates and
 * two callbacks to the editor manager's coordinate picker; any exception is logged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;

namespace evdania.Gui.Wpf.Controls;

internal partial class SelectCoordinatesButton : Button
{
    private IEditorManagerWpf? _editorManager;

    private EvdaniaObjektDO? _evdaniaObjekt;

    private ICursor? _cursor;

    private IPunctualGeometry? _coordinates;

    public SelectCoordinatesButton()
    {
        // SelectCoordinatesCommand is generated from OnSelectCoordinates by the RelayCommand
        // attribute, which drops the "On" prefix.
        Command = SelectCoordinatesCommand;
        DataContextChanged += OnDataContextChanged;
    }

    [RelayCommand]
    public void OnSelectCoordinates()
    {
        try
        {
            // Without a manager or picker nothing happens. The window's DataContext is passed as
            // the list view model if it implements IViewModelForFensterliste, otherwise null.
            _editorManager?.CoordinatePicker?.PickCoordinates(
                _coordinates!.XKoordinate,
                _coordinates!.YKoordinate,
                (x, y) => SetCoordninates(x, y),
                SetCursor,
                _evdaniaObjekt!.GetDisplayName() + " " + _evdaniaObjekt!.Name,
                (Window.GetWindow(this) as FrameworkElement)!.DataContext as IViewModelForFensterliste);
        }
        catch (Exception ex)
        {
            Log.Message(ex.ToString());
        }
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if (DataContext == null)
        {
            return;
        }

        // The data context must have "EvdaniaObjekt" and "EditorManager" properties; if either is
        // absent the null-forgiving GetProperty throws.
        _evdaniaObjekt = DataContext.GetType().GetProperty("EvdaniaObjekt")!.GetValue(DataContext) as EvdaniaObjektDO;
        _editorManager = DataContext.GetType().GetProperty("EditorManager")!.GetValue(DataContext) as IEditorManagerWpf;
        _coordinates = _evdaniaObjekt as IPunctualGeometry;
        _cursor = DataContext as ICursor;
    }

    private void SetCursor(Cursor cursor)
    {
        if (cursor == null)
        {
            return;
        }

        _cursor!.Cursor = cursor;
    }

    /// <summary>
    /// The picker reports plain doubles, which are stored in the object's nullable coordinates.
    /// </summary>
    private void SetCoordninates(double? x, double? y)
    {
        if (_evdaniaObjekt == null)
        {
            return;
        }

        _coordinates!.XKoordinate = x;
        _coordinates!.YKoordinate = y;
    }
}
