/*
 * Host-side services that the WPF dialogs call into, gathered in one interface. It bundles a
 * coordinate picker, a group dialog helper and view-coloring services. It also offers image and
 * polygon helpers for KanteProfilDO cross sections, height lookups for KnotenDO, polyline capture
 * for areas and Isy objects, and a factory for dialog actions. Controls in this library reach it
 * through their data context, as SelectCoordinatesButton does by reading "EditorManager".
 */
using Evdania.Extran.Data.DataObjects;
using evdania.Gui.Wpf.ViewModels;
using Evdania.Basestructures;
using Evdania.Gips.Core.Interface;
using Evdania.Gis.Interfaces;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf;

using System.Drawing;
using System.Windows;
using System.Windows.Media;
using Gips.Interface;
using Evdania.Gui.Forms;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;

public interface IEditorManagerWpf
{
    /// <summary>
    /// Nullable, so callers such as SelectCoordinatesButton must skip picking when it is absent.
    /// </summary>
    IPickCoordinates? CoordinatePicker { get; }

    IGruppenDialogHelper GruppenDialogHelper { get; }

    Dictionary<string, List<string>> GetDictionarySelectedGroupPartsTabellen();

    void ShowModalAssistDialog(EAssistantType assisantType);

    Task PickElement(BusinessEntity entity, string propertyName, IViewModelForFensterliste parentWindow);

    void CopyCrossSectionToClipboard(KanteProfilDO kanteProfil);

    Bitmap GetProfilImage(KanteProfilDO kanteProfil);

    void ShowKennlinie(RohrDO rohr);

    void ShowSonderbauwerkKennlinie(KanteDO kante);

    INetzansichtEinfaerben NetzansichtEinfaerben { get; }

    INetzansichtOwner NetzansichtOwner { get; }

    bool IsFogPro { get; }

    void RefeshNetzansichtForObjectType(Type type);

    Dictionary<string, string>? GipsContentDict(Gips7Classes objekttyp, string contentType);

    GipsMassstab GipsMassstab { get; }

    void DifferenzflaechenFlurstuecke(int idFlurstueck);

    IObjectDialogCustomActionsFactory ObjectDialogCustomActionsFactory { get; }

    PointCollection GetCrossSectionPolygon(KanteProfilDO kanteProfil);

    bool UserChangeGeometry(KanteDO haltung);

    double? GetDHAndDHFromDEM(KnotenDO fuerSchacht);

    double? DoGelaendehoehenInterpolation(KnotenDO fuerSchacht);

    ImageSource IconImageSource { get; }

    void MessdatenUmwandlung(MessdatenDO messdaten);

    void IsyTakePolyline(IsyAbwassertechnischeAnlageDO abw, IViewModelForFensterliste callingForm);

    /// <summary>
    /// Generic, so any IFlaeche area type can receive the polyline without a cast.
    /// </summary>
    void TakePolyline<T>(T flaeche, IViewModelForFensterliste viewModel)
        where T : IFlaeche;

    void ShowAssistentFliesszeit();
}
