/*
 * Shared view-model base for objects of type T. The constructor builds the header text and a text
 * saying whether geometry is present. It also offers two actions. Picking coordinates goes through
 * the editor's coordinate picker, writes rounded values back to the node and refreshes the network
 * view. Taking a polyline recomputes the geometry text afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Input;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using evdania.Gui.Wpf.Properties;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using NetTopologySuite.Geometries;

namespace evdania.Gui.Wpf.ViewModels.Objects;


internal abstract partial class AbwassertechAnlageModelBase<T> : ObjectsViewModelBase<T> where T : IsyAbwassertechnischeAnlageDO
{
    #region Constructors

    public AbwassertechAnlageModelBase(EvdaniaSystem system, T evdaniaElement) : base(system, evdaniaElement)
    {
        // An empty group separator makes bound numbers like 12345.6 display without thousands
        // separators.
        _numberFormatOhneGroupSeperator = new NumberFormatInfo()
        {
            NumberGroupSeparator = ""
        };

        // Every occurrence of "ISYBAU" is removed from the display name, wherever it appears.
        _headerObjektTyp = evdaniaElement.GetDisplayName().Replace("ISYBAU", "");
        SetVorhandenText(evdaniaElement);
    }

    #endregion

    #region Properties

    public override string HelpId => "";

    [ObservableProperty]
    [NotNull]
    private NumberFormatInfo _numberFormatOhneGroupSeperator;

    [ObservableProperty]
    private bool _hasPointGeometry;

    [ObservableProperty]
    private bool _hasUmring;

    [ObservableProperty]
    private bool _hasPolyline;

    [ObservableProperty]
    [NotNull]
    private string _headerObjektTyp;

    [ObservableProperty]
    [NotNull]
    private string _vorhandenText;



    #endregion


    #region Commands

    /// <summary>
    /// Each read of this property creates a new RelayCommand instance.
    /// </summary>
    public RelayCommand SelectCoordiantesCommand => new RelayCommand(SelectCoordinates);
    private void SelectCoordinates()
    {
        var node = EvdaniaObjekt as IsyStammKnotenTypeDO;

        // The picker gets the current position, a callback for the chosen point, a cursor setter
        // for use while picking, and a label of display name plus object name.
        EditorManager?.CoordinatePicker?.PickCoordinates(node.Rechts, node.Hoch, (x, y) => SetCoordinatesAndUpdateEntities(x, y), SetCursor, _evdaniaObjekt.GetDisplayName() + " " + _evdaniaObjekt.Name, ParentViewModel);

    }

    private void SetCursor(System.Windows.Input.Cursor cursor)
    {
        Cursor = cursor;
    }

    private void SetCoordinatesAndUpdateEntities(double? x, double? y)
    {
        var node = EvdaniaObjekt as IsyStammKnotenTypeDO;

        // A missing value or the unchanged point leaves the node and the network view untouched.
        if (x != null && y != null && !(x == node.Rechts && y == node.Hoch))
        {
            // Rounding keeps four decimals, so 3512345.678912 becomes 3512345.6789; the height is
            // kept as it was.
            var rx = Math.Round((double)x, 4);
            var ry = Math.Round((double)y, 4);
            node.SetCoordinates(rx, ry, node.Hoehe);
            var objs = new System.Collections.Generic.List<EvdaniaObjektDO>() { node };
            EditorManager.NetzansichtOwner.UpdateEntities(objs, true);
        }
    }

    [RelayCommand]
    void IsyTakePolyline()
    {
        EditorManager?.IsyTakePolyline(EvdaniaObjekt, ParentViewModel);
        // The polyline may now exist, so the present/absent text is refreshed.
        SetVorhandenText(EvdaniaObjekt);
    }

    private void SetVorhandenText(IsyAbwassertechnischeAnlageDO anlage)
    {
        // Lines check Geometry, structures check Geometry2, and any other type leaves the text
        // unchanged.
        if (anlage is IsyLeitungDO leitung)
        {
            VorhandenText = leitung.Geometry != null ? Resources.Vorhanden : Resources.NichtVorhanden;
        }
        else if (anlage is IsyBauwerkDO bauwerk)
        {
            VorhandenText = bauwerk.Geometry2 != null ? Resources.Vorhanden : Resources.NichtVorhanden;
        }
    }


    #endregion

}
