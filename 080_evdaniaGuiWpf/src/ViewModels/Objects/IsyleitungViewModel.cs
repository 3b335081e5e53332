/*
 * View model for a single line object (IsyLeitungDO) in the WPF editor, built on
 * AbwassertechAnlageModelBase. Its attributes group the entity properties it presents. It adds
 * three display strings of its own: the type names of the inflow node, the outflow node and the
 * connected object. The constructor fills these strings once, and OnEntityPropertyChanged
 * refreshes each one when its matching entity property changes, so the bound texts stay current
 * without recomputing all three every time.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;

namespace evdania.Gui.Wpf.ViewModels.Objects;

// Each attribute lists entity property names by topic: handle and configuration, protection and
// pressure, connection, edge and nodes, general and geo data, and display state.
[GenerateViewModel(
    [
        "GipsObjectExt_Handle",
        "GipsObjectExt_Configuration",
        "GipsObjectExt_Redraw",
        "GipsObjectExt_ConfigurationId",
        "GipsObjectExt_ConfigurationObj",
        "GipsObjectExt_ColorIndex",
        "GipsObjectExt_ZusatzInfo",
        "GipsObjectExt_ZusatzInfo2",
        "GipsObjectExt_LastHandle"
    ]
)]
[GenerateViewModel(
     [
        "LeitungsFunktion",
        "Innenschutz",
        "Auskleidung",
        "MaterialAuskleidung",
        "Nenndruck",
        "Druckverfahren"
    ]
)]
[GenerateViewModel(
    [
        "AnschlObjekt",
        "AnschlObjektRef",
        "AnschlKantenTyp",
        "AnschlEntfernung",
        "Anschlussart",
        "AnschlFixierung",
        "AnschlKommentar",
        "Rueckstausicherung"
    ]
)]
[GenerateViewModel(
    [
        "KantenTyp",
        "KnotenZulauf",
        "KnotenZulaufRef",
        "KnotenAblauf",
        "KnotenAblaufRef",
        "SohlhoeheZulauf",
        "SohlhoeheAblauf",
        "Strang",
        "Laenge",
        "Material",
        "Sonderprofil",
        "Profilart",
        "ProfilID",
        "Profilbreite",
        "Profilhoehe",
        "KnotenZulaufTyp",
        "KnotenAblaufTyp",
        "Geometry"
    ]
)]
[GenerateViewModel(
    [
        "Typ",
        "IsyObjektart",
        "AlteObjektbez",
        "LISA_GUID",
        "ReihenfolgeID",
        "Status",
        "Baujahr",
        "Entwaesserungsart",
        "Strassenschluessel",
        "Strassenname",
        "Ortsteilschluessel",
        "Ortsteilname",
        "LageOberflaeche",
        "KommentarLage",
        "UeberschwGebiet",
        "Abwasserart",
        "AbwasserartWGS",
        "GWabstand",
        "Wasserschutzzone",
        "Bodenart",
        "GeomVorlBez",
        "GeoObjektart",
        "GeoObjekttyp",
        "GeomLageGenKl",
        "GeomHoehenGenKl",
        "GeomDtHerk",
        "GeomKommentar",
        "HasGeometriedaten",
        "GeoObjekttypStr",
        "GeomLageGenKlStr",
        "GeomHoehenGenKlStr",
        "GeomCRSLage",
        "Strassenschluessel1"
    ]
)]
[GenerateViewModel(
    [
        "Color",
        "DisplayColor",
        "ColorIndex",
        "Visible",
        "ColorLayerName",
        "LastModified",
        "StateModelDB",
        "Objektart",
        "PendingChange"
    ]
)]
internal partial class IsyLeitungViewModel : AbwassertechAnlageModelBase<IsyLeitungDO>
{

    // Text shown for the inflow node's type, set by the constructor and by
    // OnEntityPropertyChanged; the attribute generates the bindable KnotenZulaufType property.
    [ObservableProperty]
    private string knotenZulaufType;

    [ObservableProperty]
    private string knotenAblaufType;

    [ObservableProperty]
    private string anschlKantenTypDisplayName;


    // The header hides its comment and name fields, and the geometry flags mark the line as a
    // polyline only, with no point geometry or outline.
    public IsyLeitungViewModel(EvdaniaSystem system, IsyLeitungDO leitung) : base(system, leitung)
    {
        this.HeaderConfiguration.ShowCommentField = false;
        this.HeaderConfiguration.ShowNameField = false;

        this.HasPointGeometry = false;
        this.HasUmring = false;
        this.HasPolyline = true;

        // These strings must be set here because the change handler only reacts to later property
        // changes.
        this.KnotenZulaufType = GetKnotenTypeDisplayName(KnotenZulaufRef);
        this.KnotenAblaufType = GetKnotenTypeDisplayName(KnotenAblaufRef);
        this.AnschlKantenTypDisplayName = GetAnschlKantenTypDisplayName();
    }

    // The base handler runs first so its own handling is done before the derived display strings
    // are updated; property names not matched below are ignored.
    protected override void OnEntityPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        base.OnEntityPropertyChanged(sender, e);

        if (e.PropertyName == "KnotenZulauf")
        {
            KnotenZulaufType = GetKnotenTypeDisplayName(KnotenZulaufRef);
        }

        if (e.PropertyName == "KnotenAblauf")
        {
            KnotenAblaufType = GetKnotenTypeDisplayName(KnotenAblaufRef);
        }

        if (e.PropertyName == "AnschlObjektRef")
        {
            AnschlKantenTypDisplayName = GetAnschlKantenTypDisplayName();
        }
    }

    /// <inheritdoc/>
    public override string HelpId => EvdaniaHelpTopicId_Gesamt.IsyLtg_Leitungen;


    // A null node gives an empty string, any IsySchachtDO gives the shared shaft class-name
    // resource, and any other node type gives its own GetDisplayName result.
    private string GetKnotenTypeDisplayName(IsyStammKnotenTypeDO knoten)
    {
        if (knoten == null)
        {
            return "";
        }

        if (knoten is IsySchachtDO)
        {
            return EvdaniaObjektDO.GetResourceString("SchachtDO_ClassName");
        }
        else
        {
            return knoten.GetDisplayName();
        }
    }

    /// <summary>
    /// Gibt den gefunden Anschlusskantentyp als name zurück
    /// </summary>
    /// <returns>Gefundner Leitungstyp als name</returns>
    public string GetAnschlKantenTypDisplayName()
    {
        // Only IsyLeitungDO or RohrDO connections get a name; for a RohrDO the resource key
        // becomes "RohrDO_ClassName". Null or any other type falls through to an empty string.
        if (EvdaniaObjekt.AnschlObjektRef is IsyLeitungDO || EvdaniaObjekt.AnschlObjektRef is RohrDO)
        {
            var name = $"{AnschlObjektRef.GetType().Name}_ClassName";

            return EvdaniaObjektDO.GetResourceString(name);
        }

        return "";
    }
}
