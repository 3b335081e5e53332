namespace evdania.Gui.Wpf.ViewModels.Objects;

using Evdania.Extran.Data.DataObjects;
using Geometries = NetTopologySuite.Geometries;

using System.Drawing;

using System;
using System.CodeDom.Compiler;
using Evdania.Gui.Controls;
using Evdania.Business.Framework;

/// <summary>
/// Represents the viewmodel for IsyAnschlusspunktDO.
/// </summary>
[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class IsyAnschlusspunktViewModel : AbwassertechAnlageModelBase<IsyAnschlusspunktDO>
{
    public IsyAnschlusspunktViewModel(EvdaniaSystem system, IsyAnschlusspunktDO anschlusspunkt)
        : base(system, anschlusspunkt)
    {
        HeaderConfiguration.ShowCommentField = false;
        HeaderConfiguration.ShowNameField = false;
        HasPointGeometry = true;
        HasUmring = false;
        HasPolyline = false;
    }
    
    public override string HelpId => EvdaniaHelpTopicId_Gesamt.IsyLtg_Anschlusspunkte;
    public System.Nullable<long> GipsObjectExt_Handle { get => EvdaniaObjekt.GipsObjectExt_Handle; set { if (EvdaniaObjekt.GipsObjectExt_Handle != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Handle));
    EvdaniaObjekt.GipsObjectExt_Handle = value;
    OnPropertyChanged(nameof(GipsObjectExt_Handle));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_Handle));
    }}}public string GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;
    public bool GipsObjectExt_Redraw { get => EvdaniaObjekt.GipsObjectExt_Redraw; set { if (EvdaniaObjekt.GipsObjectExt_Redraw != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_Redraw));
    EvdaniaObjekt.GipsObjectExt_Redraw = value;
    OnPropertyChanged(nameof(GipsObjectExt_Redraw));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_Redraw));
    }}}public System.Nullable<int> GipsObjectExt_ConfigurationId { get => EvdaniaObjekt.GipsObjectExt_ConfigurationId; set { if (EvdaniaObjekt.GipsObjectExt_ConfigurationId != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationId));
    EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
    OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationId));
    }}}public GipsObjectConfigurationDO GipsObjectExt_ConfigurationObj { get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj; set { if (EvdaniaObjekt.GipsObjectExt_ConfigurationObj != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationObj));
    EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
    OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationObj));
    }}}public System.Nullable<short> GipsObjectExt_ColorIndex { get => EvdaniaObjekt.GipsObjectExt_ColorIndex; set { if (EvdaniaObjekt.GipsObjectExt_ColorIndex != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ColorIndex));
    EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
    OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ColorIndex));
    }}}public bool GipsObjectExt_ZusatzInfo { get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo; set { if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo));
    EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
    OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo));
    }}}public string GipsObjectExt_ZusatzInfo2 { get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo2; set { if (EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo2));
    EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
    OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo2));
    }}}public System.Nullable<long> GipsObjectExt_LastHandle { get => EvdaniaObjekt.GipsObjectExt_LastHandle; set { if (EvdaniaObjekt.GipsObjectExt_LastHandle != value) {
    NotifyPropertyChangeStarted(nameof(GipsObjectExt_LastHandle));
    EvdaniaObjekt.GipsObjectExt_LastHandle = value;
    OnPropertyChanged(nameof(GipsObjectExt_LastHandle));
    NotifyPropertyChangeFinished(nameof(GipsObjectExt_LastHandle));
    }}}public string Punktkennung { get => EvdaniaObjekt.Punktkennung; set { if (EvdaniaObjekt.Punktkennung != value) {
    NotifyPropertyChangeStarted(nameof(Punktkennung));
    EvdaniaObjekt.Punktkennung = value;
    OnPropertyChanged(nameof(Punktkennung));
    NotifyPropertyChangeFinished(nameof(Punktkennung));
    }}}public string KurzerName => EvdaniaObjekt.KurzerName;
    public System.Nullable<bool> Uebergabepunkt { get => EvdaniaObjekt.Uebergabepunkt; set { if (EvdaniaObjekt.Uebergabepunkt != value) {
    NotifyPropertyChangeStarted(nameof(Uebergabepunkt));
    EvdaniaObjekt.Uebergabepunkt = value;
    OnPropertyChanged(nameof(Uebergabepunkt));
    NotifyPropertyChangeFinished(nameof(Uebergabepunkt));
    }}}public System.Nullable<byte> KnotenTyp => EvdaniaObjekt.KnotenTyp;
    public System.Nullable<double> Rechts { get => EvdaniaObjekt.Rechts; set { if (EvdaniaObjekt.Rechts != value) {
    NotifyPropertyChangeStarted(nameof(Rechts));
    EvdaniaObjekt.Rechts = value;
    OnPropertyChanged(nameof(Rechts));
    NotifyPropertyChangeFinished(nameof(Rechts));
    }}}public System.Nullable<double> Hoch { get => EvdaniaObjekt.Hoch; set { if (EvdaniaObjekt.Hoch != value) {
    NotifyPropertyChangeStarted(nameof(Hoch));
    EvdaniaObjekt.Hoch = value;
    OnPropertyChanged(nameof(Hoch));
    NotifyPropertyChangeFinished(nameof(Hoch));
    }}}public System.Nullable<double> Hoehe { get => EvdaniaObjekt.Hoehe; set { if (EvdaniaObjekt.Hoehe != value) {
    NotifyPropertyChangeStarted(nameof(Hoehe));
    EvdaniaObjekt.Hoehe = value;
    OnPropertyChanged(nameof(Hoehe));
    NotifyPropertyChangeFinished(nameof(Hoehe));
    }}}public string Strang { get => EvdaniaObjekt.Strang; set { if (EvdaniaObjekt.Strang != value) {
    NotifyPropertyChangeStarted(nameof(Strang));
    EvdaniaObjekt.Strang = value;
    OnPropertyChanged(nameof(Strang));
    NotifyPropertyChangeFinished(nameof(Strang));
    }}}public Geometries.Point Geometry { get => EvdaniaObjekt.Geometry; set { if (EvdaniaObjekt.Geometry != value) {
    NotifyPropertyChangeStarted(nameof(Geometry));
    EvdaniaObjekt.Geometry = value;
    OnPropertyChanged(nameof(Geometry));
    NotifyPropertyChangeFinished(nameof(Geometry));
    }}}public System.Nullable<byte> Typ { get => EvdaniaObjekt.Typ; set { if (EvdaniaObjekt.Typ != value) {
    NotifyPropertyChangeStarted(nameof(Typ));
    EvdaniaObjekt.Typ = value;
    OnPropertyChanged(nameof(Typ));
    NotifyPropertyChangeFinished(nameof(Typ));
    }}}public System.Nullable<byte> IsyObjektart => EvdaniaObjekt.IsyObjektart;
    public string AlteObjektbez { get => EvdaniaObjekt.AlteObjektbez; set { if (EvdaniaObjekt.AlteObjektbez != value) {
    NotifyPropertyChangeStarted(nameof(AlteObjektbez));
    EvdaniaObjekt.AlteObjektbez = value;
    OnPropertyChanged(nameof(AlteObjektbez));
    NotifyPropertyChangeFinished(nameof(AlteObjektbez));
    }}}public string LISA_GUID { get => EvdaniaObjekt.LISA_GUID; set { if (EvdaniaObjekt.LISA_GUID != value) {
    NotifyPropertyChangeStarted(nameof(LISA_GUID));
    EvdaniaObjekt.LISA_GUID = value;
    OnPropertyChanged(nameof(LISA_GUID));
    NotifyPropertyChangeFinished(nameof(LISA_GUID));
    }}}public System.Nullable<int> ReihenfolgeID { get => EvdaniaObjekt.ReihenfolgeID; set { if (EvdaniaObjekt.ReihenfolgeID != value) {
    NotifyPropertyChangeStarted(nameof(ReihenfolgeID));
    EvdaniaObjekt.ReihenfolgeID = value;
    OnPropertyChanged(nameof(ReihenfolgeID));
    NotifyPropertyChangeFinished(nameof(ReihenfolgeID));
    }}}public System.Nullable<byte> Status { get => EvdaniaObjekt.Status; set { if (EvdaniaObjekt.Status != value) {
    NotifyPropertyChangeStarted(nameof(Status));
    EvdaniaObjekt.Status = value;
    OnPropertyChanged(nameof(Status));
    NotifyPropertyChangeFinished(nameof(Status));
    }}}public System.Nullable<short> Baujahr { get => EvdaniaObjekt.Baujahr; set { if (EvdaniaObjekt.Baujahr != value) {
    NotifyPropertyChangeStarted(nameof(Baujahr));
    EvdaniaObjekt.Baujahr = value;
    OnPropertyChanged(nameof(Baujahr));
    NotifyPropertyChangeFinished(nameof(Baujahr));
    }}}public string Entwaesserungsart { get => EvdaniaObjekt.Entwaesserungsart; set { if (EvdaniaObjekt.Entwaesserungsart != value) {
    NotifyPropertyChangeStarted(nameof(Entwaesserungsart));
    EvdaniaObjekt.Entwaesserungsart = value;
    OnPropertyChanged(nameof(Entwaesserungsart));
    NotifyPropertyChangeFinished(nameof(Entwaesserungsart));
    }}}public System.Nullable<short> Strassenschluessel { get => EvdaniaObjekt.Strassenschluessel; set { if (EvdaniaObjekt.Strassenschluessel != value) {
    NotifyPropertyChangeStarted(nameof(Strassenschluessel));
    EvdaniaObjekt.Strassenschluessel = value;
    OnPropertyChanged(nameof(Strassenschluessel));
    NotifyPropertyChangeFinished(nameof(Strassenschluessel));
    }}}public string Strassenname { get => EvdaniaObjekt.Strassenname; set { if (EvdaniaObjekt.Strassenname != value) {
    NotifyPropertyChangeStarted(nameof(Strassenname));
    EvdaniaObjekt.Strassenname = value;
    OnPropertyChanged(nameof(Strassenname));
    NotifyPropertyChangeFinished(nameof(Strassenname));
    }}}public System.Nullable<short> Ortsteilschluessel { get => EvdaniaObjekt.Ortsteilschluessel; set { if (EvdaniaObjekt.Ortsteilschluessel != value) {
    NotifyPropertyChangeStarted(nameof(Ortsteilschluessel));
    EvdaniaObjekt.Ortsteilschluessel = value;
    OnPropertyChanged(nameof(Ortsteilschluessel));
    NotifyPropertyChangeFinished(nameof(Ortsteilschluessel));
    }}}public string Ortsteilname { get => EvdaniaObjekt.Ortsteilname; set { if (EvdaniaObjekt.Ortsteilname != value) {
    NotifyPropertyChangeStarted(nameof(Ortsteilname));
    EvdaniaObjekt.Ortsteilname = value;
    OnPropertyChanged(nameof(Ortsteilname));
    NotifyPropertyChangeFinished(nameof(Ortsteilname));
    }}}public System.Nullable<byte> LageOberflaeche { get => EvdaniaObjekt.LageOberflaeche; set { if (EvdaniaObjekt.LageOberflaeche != value) {
    NotifyPropertyChangeStarted(nameof(LageOberflaeche));
    EvdaniaObjekt.LageOberflaeche = value;
    OnPropertyChanged(nameof(LageOberflaeche));
    NotifyPropertyChangeFinished(nameof(LageOberflaeche));
    }}}public string KommentarLage { get => EvdaniaObjekt.KommentarLage; set { if (EvdaniaObjekt.KommentarLage != value) {
    NotifyPropertyChangeStarted(nameof(KommentarLage));
    EvdaniaObjekt.KommentarLage = value;
    OnPropertyChanged(nameof(KommentarLage));
    NotifyPropertyChangeFinished(nameof(KommentarLage));
    }}}public bool UeberschwGebiet { get => EvdaniaObjekt.UeberschwGebiet; set { if (EvdaniaObjekt.UeberschwGebiet != value) {
    NotifyPropertyChangeStarted(nameof(UeberschwGebiet));
    EvdaniaObjekt.UeberschwGebiet = value;
    OnPropertyChanged(nameof(UeberschwGebiet));
    NotifyPropertyChangeFinished(nameof(UeberschwGebiet));
    }}}public System.Nullable<byte> Abwasserart { get => EvdaniaObjekt.Abwasserart; set { if (EvdaniaObjekt.Abwasserart != value) {
    NotifyPropertyChangeStarted(nameof(Abwasserart));
    EvdaniaObjekt.Abwasserart = value;
    OnPropertyChanged(nameof(Abwasserart));
    NotifyPropertyChangeFinished(nameof(Abwasserart));
    }}}public System.Nullable<byte> AbwasserartWGS { get => EvdaniaObjekt.AbwasserartWGS; set { if (EvdaniaObjekt.AbwasserartWGS != value) {
    NotifyPropertyChangeStarted(nameof(AbwasserartWGS));
    EvdaniaObjekt.AbwasserartWGS = value;
    OnPropertyChanged(nameof(AbwasserartWGS));
    NotifyPropertyChangeFinished(nameof(AbwasserartWGS));
    }}}public System.Nullable<byte> GWabstand { get => EvdaniaObjekt.GWabstand; set { if (EvdaniaObjekt.GWabstand != value) {
    NotifyPropertyChangeStarted(nameof(GWabstand));
    EvdaniaObjekt.GWabstand = value;
    OnPropertyChanged(nameof(GWabstand));
    NotifyPropertyChangeFinished(nameof(GWabstand));
    }}}public System.Nullable<byte> Wasserschutzzone { get => EvdaniaObjekt.Wasserschutzzone; set { if (EvdaniaObjekt.Wasserschutzzone != value) {
    NotifyPropertyChangeStarted(nameof(Wasserschutzzone));
    EvdaniaObjekt.Wasserschutzzone = value;
    OnPropertyChanged(nameof(Wasserschutzzone));
    NotifyPropertyChangeFinished(nameof(Wasserschutzzone));
    }}}public System.Nullable<byte> Bodenart { get => EvdaniaObjekt.Bodenart; set { if (EvdaniaObjekt.Bodenart != value) {
    NotifyPropertyChangeStarted(nameof(Bodenart));
    EvdaniaObjekt.Bodenart = value;
    OnPropertyChanged(nameof(Bodenart));
    NotifyPropertyChangeFinished(nameof(Bodenart));
    }}}public string GeomVorlBez { get => EvdaniaObjekt.GeomVorlBez; set { if (EvdaniaObjekt.GeomVorlBez != value) {
    NotifyPropertyChangeStarted(nameof(GeomVorlBez));
    EvdaniaObjekt.GeomVorlBez = value;
    OnPropertyChanged(nameof(GeomVorlBez));
    NotifyPropertyChangeFinished(nameof(GeomVorlBez));
    }}}public System.Nullable<short> GeoObjektart { get => EvdaniaObjekt.GeoObjektart; set { if (EvdaniaObjekt.GeoObjektart != value) {
    NotifyPropertyChangeStarted(nameof(GeoObjektart));
    EvdaniaObjekt.GeoObjektart = value;
    OnPropertyChanged(nameof(GeoObjektart));
    NotifyPropertyChangeFinished(nameof(GeoObjektart));
    }}}public System.Nullable<short> GeoObjekttyp { get => EvdaniaObjekt.GeoObjekttyp; set { if (EvdaniaObjekt.GeoObjekttyp != value) {
    NotifyPropertyChangeStarted(nameof(GeoObjekttyp));
    EvdaniaObjekt.GeoObjekttyp = value;
    OnPropertyChanged(nameof(GeoObjekttyp));
    NotifyPropertyChangeFinished(nameof(GeoObjekttyp));
    }}}public System.Nullable<short> GeomLageGenKl { get => EvdaniaObjekt.GeomLageGenKl; set { if (EvdaniaObjekt.GeomLageGenKl != value) {
    NotifyPropertyChangeStarted(nameof(GeomLageGenKl));
    EvdaniaObjekt.GeomLageGenKl = value;
    OnPropertyChanged(nameof(GeomLageGenKl));
    NotifyPropertyChangeFinished(nameof(GeomLageGenKl));
    }}}public System.Nullable<short> GeomHoehenGenKl { get => EvdaniaObjekt.GeomHoehenGenKl; set { if (EvdaniaObjekt.GeomHoehenGenKl != value) {
    NotifyPropertyChangeStarted(nameof(GeomHoehenGenKl));
    EvdaniaObjekt.GeomHoehenGenKl = value;
    OnPropertyChanged(nameof(GeomHoehenGenKl));
    NotifyPropertyChangeFinished(nameof(GeomHoehenGenKl));
    }}}public string GeomDtHerk { get => EvdaniaObjekt.GeomDtHerk; set { if (EvdaniaObjekt.GeomDtHerk != value) {
    NotifyPropertyChangeStarted(nameof(GeomDtHerk));
    EvdaniaObjekt.GeomDtHerk = value;
    OnPropertyChanged(nameof(GeomDtHerk));
    NotifyPropertyChangeFinished(nameof(GeomDtHerk));
    }}}public string GeomKommentar { get => EvdaniaObjekt.GeomKommentar; set { if (EvdaniaObjekt.GeomKommentar != value) {
    NotifyPropertyChangeStarted(nameof(GeomKommentar));
    EvdaniaObjekt.GeomKommentar = value;
    OnPropertyChanged(nameof(GeomKommentar));
    NotifyPropertyChangeFinished(nameof(GeomKommentar));
    }}}public bool HasGeometriedaten { get => EvdaniaObjekt.HasGeometriedaten; set { if (EvdaniaObjekt.HasGeometriedaten != value) {
    NotifyPropertyChangeStarted(nameof(HasGeometriedaten));
    EvdaniaObjekt.HasGeometriedaten = value;
    OnPropertyChanged(nameof(HasGeometriedaten));
    NotifyPropertyChangeFinished(nameof(HasGeometriedaten));
    }}}public string GeoObjekttypStr { get => EvdaniaObjekt.GeoObjekttypStr; set { if (EvdaniaObjekt.GeoObjekttypStr != value) {
    NotifyPropertyChangeStarted(nameof(GeoObjekttypStr));
    EvdaniaObjekt.GeoObjekttypStr = value;
    OnPropertyChanged(nameof(GeoObjekttypStr));
    NotifyPropertyChangeFinished(nameof(GeoObjekttypStr));
    }}}public string GeomLageGenKlStr { get => EvdaniaObjekt.GeomLageGenKlStr; set { if (EvdaniaObjekt.GeomLageGenKlStr != value) {
    NotifyPropertyChangeStarted(nameof(GeomLageGenKlStr));
    EvdaniaObjekt.GeomLageGenKlStr = value;
    OnPropertyChanged(nameof(GeomLageGenKlStr));
    NotifyPropertyChangeFinished(nameof(GeomLageGenKlStr));
    }}}public string GeomHoehenGenKlStr { get => EvdaniaObjekt.GeomHoehenGenKlStr; set { if (EvdaniaObjekt.GeomHoehenGenKlStr != value) {
    NotifyPropertyChangeStarted(nameof(GeomHoehenGenKlStr));
    EvdaniaObjekt.GeomHoehenGenKlStr = value;
    OnPropertyChanged(nameof(GeomHoehenGenKlStr));
    NotifyPropertyChangeFinished(nameof(GeomHoehenGenKlStr));
    }}}public string GeomCRSLage { get => EvdaniaObjekt.GeomCRSLage; set { if (EvdaniaObjekt.GeomCRSLage != value) {
    NotifyPropertyChangeStarted(nameof(GeomCRSLage));
    EvdaniaObjekt.GeomCRSLage = value;
    OnPropertyChanged(nameof(GeomCRSLage));
    NotifyPropertyChangeFinished(nameof(GeomCRSLage));
    }}}public System.Nullable<int> Strassenschluessel1 { get => EvdaniaObjekt.Strassenschluessel1; set { if (EvdaniaObjekt.Strassenschluessel1 != value) {
    NotifyPropertyChangeStarted(nameof(Strassenschluessel1));
    EvdaniaObjekt.Strassenschluessel1 = value;
    OnPropertyChanged(nameof(Strassenschluessel1));
    NotifyPropertyChangeFinished(nameof(Strassenschluessel1));
    }}}public System.Nullable<int> Color { get => EvdaniaObjekt.Color; set { if (EvdaniaObjekt.Color != value) {
    NotifyPropertyChangeStarted(nameof(Color));
    EvdaniaObjekt.Color = value;
    OnPropertyChanged(nameof(Color));
    NotifyPropertyChangeFinished(nameof(Color));
    }}}public System.Nullable<System.Drawing.Color> DisplayColor => EvdaniaObjekt.DisplayColor;
    public System.Nullable<short> ColorIndex { get => EvdaniaObjekt.ColorIndex; set { if (EvdaniaObjekt.ColorIndex != value) {
    NotifyPropertyChangeStarted(nameof(ColorIndex));
    EvdaniaObjekt.ColorIndex = value;
    OnPropertyChanged(nameof(ColorIndex));
    NotifyPropertyChangeFinished(nameof(ColorIndex));
    }}}public bool Visible { get => EvdaniaObjekt.Visible; set { if (EvdaniaObjekt.Visible != value) {
    NotifyPropertyChangeStarted(nameof(Visible));
    EvdaniaObjekt.Visible = value;
    OnPropertyChanged(nameof(Visible));
    NotifyPropertyChangeFinished(nameof(Visible));
    }}}public string ColorLayerName { get => EvdaniaObjekt.ColorLayerName; set { if (EvdaniaObjekt.ColorLayerName != value) {
    NotifyPropertyChangeStarted(nameof(ColorLayerName));
    EvdaniaObjekt.ColorLayerName = value;
    OnPropertyChanged(nameof(ColorLayerName));
    NotifyPropertyChangeFinished(nameof(ColorLayerName));
    }}}public DateTime LastModified { get => EvdaniaObjekt.LastModified; set { if (EvdaniaObjekt.LastModified != value) {
    NotifyPropertyChangeStarted(nameof(LastModified));
    EvdaniaObjekt.LastModified = value;
    OnPropertyChanged(nameof(LastModified));
    NotifyPropertyChangeFinished(nameof(LastModified));
    }}}public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;
    public string Objektart => EvdaniaObjekt.Objektart;
    public AcceptPendingChangeHandler PendingChange { get => EvdaniaObjekt.PendingChange; set { if (EvdaniaObjekt.PendingChange != value) {
    NotifyPropertyChangeStarted(nameof(PendingChange));
    EvdaniaObjekt.PendingChange = value;
    OnPropertyChanged(nameof(PendingChange));
    NotifyPropertyChangeFinished(nameof(PendingChange));
    }}}
}
