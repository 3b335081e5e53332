namespace evdania.Gui.Wpf.ViewModels.Objects;

using System;
using System.Drawing;

using Evdania.Business.Framework;
using System.CodeDom.Compiler;
using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;

[GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class IsyBauwerkViewModel : AbwassertechAnlageModelBase<IsyBauwerkDO> {
	public IsyBauwerkViewModel(EvdaniaSystem system, IsyBauwerkDO bauwerk) : base(system, bauwerk)
	{
		HeaderConfiguration.ShowCommentField = false;
		HeaderConfiguration.ShowNameField = false;
		HasPointGeometry = true;
		HasUmring = true;
		HasPolyline = false;
	}
	public override string HelpId => EvdaniaHelpTopicId_Gesamt.IsyLtg_Bauwerke;
	public long? GipsObjectExt_Handle
	{
	    get => EvdaniaObjekt.GipsObjectExt_Handle;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GipsObjectExt_Handle, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_Handle));
	            EvdaniaObjekt.GipsObjectExt_Handle = value;
	            OnPropertyChanged(nameof(GipsObjectExt_Handle));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_Handle));
	        }
	    }
	}
	public string? GipsObjectExt_Configuration => EvdaniaObjekt.GipsObjectExt_Configuration;
	public bool GipsObjectExt_Redraw
	{
	    get => EvdaniaObjekt.GipsObjectExt_Redraw;
	    set
	    {
	        if(!EvdaniaObjekt.GipsObjectExt_Redraw.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_Redraw));
	            EvdaniaObjekt.GipsObjectExt_Redraw = value;
	            OnPropertyChanged(nameof(GipsObjectExt_Redraw));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_Redraw));
	        }
	    }
	}
	public int? GipsObjectExt_ConfigurationId
	{
	    get => EvdaniaObjekt.GipsObjectExt_ConfigurationId;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GipsObjectExt_ConfigurationId, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationId));
	            EvdaniaObjekt.GipsObjectExt_ConfigurationId = value;
	            OnPropertyChanged(nameof(GipsObjectExt_ConfigurationId));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationId));
	        }
	    }
	}
	public GipsObjectConfigurationDO? GipsObjectExt_ConfigurationObj
	{
	    get => EvdaniaObjekt.GipsObjectExt_ConfigurationObj;
	    set
	    {
	        if(!ReferenceEquals(EvdaniaObjekt.GipsObjectExt_ConfigurationObj, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_ConfigurationObj));
	            EvdaniaObjekt.GipsObjectExt_ConfigurationObj = value;
	            OnPropertyChanged(nameof(GipsObjectExt_ConfigurationObj));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_ConfigurationObj));
	        }
	    }
	}
	public short? GipsObjectExt_ColorIndex
	{
	    get => EvdaniaObjekt.GipsObjectExt_ColorIndex;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GipsObjectExt_ColorIndex, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_ColorIndex));
	            EvdaniaObjekt.GipsObjectExt_ColorIndex = value;
	            OnPropertyChanged(nameof(GipsObjectExt_ColorIndex));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_ColorIndex));
	        }
	    }
	}
	public bool GipsObjectExt_ZusatzInfo
	{
	    get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo;
	    set
	    {
	        if(!EvdaniaObjekt.GipsObjectExt_ZusatzInfo.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo));
	            EvdaniaObjekt.GipsObjectExt_ZusatzInfo = value;
	            OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo));
	        }
	    }
	}
	public string? GipsObjectExt_ZusatzInfo2
	{
	    get => EvdaniaObjekt.GipsObjectExt_ZusatzInfo2;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GipsObjectExt_ZusatzInfo2, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_ZusatzInfo2));
	            EvdaniaObjekt.GipsObjectExt_ZusatzInfo2 = value;
	            OnPropertyChanged(nameof(GipsObjectExt_ZusatzInfo2));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_ZusatzInfo2));
	        }
	    }
	}
	public long? GipsObjectExt_LastHandle
	{
	    get => EvdaniaObjekt.GipsObjectExt_LastHandle;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GipsObjectExt_LastHandle, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GipsObjectExt_LastHandle));
	            EvdaniaObjekt.GipsObjectExt_LastHandle = value;
	            OnPropertyChanged(nameof(GipsObjectExt_LastHandle));
	            NotifyPropertyChangeFinished(nameof(GipsObjectExt_LastHandle));
	        }
	    }
	}
	public byte Bauwerkstyp
	{
	    get => EvdaniaObjekt.Bauwerkstyp;
	    set
	    {
	        if(!EvdaniaObjekt.Bauwerkstyp.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(Bauwerkstyp));
	            EvdaniaObjekt.Bauwerkstyp = value;
	            OnPropertyChanged(nameof(Bauwerkstyp));
	            NotifyPropertyChangeFinished(nameof(Bauwerkstyp));
	        }
	    }
	}
	public string? Hersteller_Typ
	{
	    get => EvdaniaObjekt.Hersteller_Typ;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Hersteller_Typ, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Hersteller_Typ));
	            EvdaniaObjekt.Hersteller_Typ = value;
	            OnPropertyChanged(nameof(Hersteller_Typ));
	            NotifyPropertyChangeFinished(nameof(Hersteller_Typ));
	        }
	    }
	}
	public string? Adresse_Hersteller
	{
	    get => EvdaniaObjekt.Adresse_Hersteller;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Adresse_Hersteller, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Adresse_Hersteller));
	            EvdaniaObjekt.Adresse_Hersteller = value;
	            OnPropertyChanged(nameof(Adresse_Hersteller));
	            NotifyPropertyChangeFinished(nameof(Adresse_Hersteller));
	        }
	    }
	}
	public int? UFIS_Baunummer
	{
	    get => EvdaniaObjekt.UFIS_Baunummer;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.UFIS_Baunummer, value))
	        {
	            NotifyPropertyChangeStarted(nameof(UFIS_Baunummer));
	            EvdaniaObjekt.UFIS_Baunummer = value;
	            OnPropertyChanged(nameof(UFIS_Baunummer));
	            NotifyPropertyChangeFinished(nameof(UFIS_Baunummer));
	        }
	    }
	}
	public bool? Uebergabebauwerk
	{
	    get => EvdaniaObjekt.Uebergabebauwerk;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Uebergabebauwerk, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Uebergabebauwerk));
	            EvdaniaObjekt.Uebergabebauwerk = value;
	            OnPropertyChanged(nameof(Uebergabebauwerk));
	            NotifyPropertyChangeFinished(nameof(Uebergabebauwerk));
	        }
	    }
	}
	public string? BauwerkKommentar
	{
	    get => EvdaniaObjekt.BauwerkKommentar;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.BauwerkKommentar, value))
	        {
	            NotifyPropertyChangeStarted(nameof(BauwerkKommentar));
	            EvdaniaObjekt.BauwerkKommentar = value;
	            OnPropertyChanged(nameof(BauwerkKommentar));
	            NotifyPropertyChangeFinished(nameof(BauwerkKommentar));
	        }
	    }
	}
	public bool Kombinationsanlage
	{
	    get => EvdaniaObjekt.Kombinationsanlage;
	    set
	    {
	        if(!EvdaniaObjekt.Kombinationsanlage.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(Kombinationsanlage));
	            EvdaniaObjekt.Kombinationsanlage = value;
	            OnPropertyChanged(nameof(Kombinationsanlage));
	            NotifyPropertyChangeFinished(nameof(Kombinationsanlage));
	        }
	    }
	}
	public string? Kombinationsart
	{
	    get => EvdaniaObjekt.Kombinationsart;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Kombinationsart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Kombinationsart));
	            EvdaniaObjekt.Kombinationsart = value;
	            OnPropertyChanged(nameof(Kombinationsart));
	            NotifyPropertyChangeFinished(nameof(Kombinationsart));
	        }
	    }
	}
	public byte? Anl1Behandlungsart
	{
	    get => EvdaniaObjekt.Anl1Behandlungsart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Anl1Behandlungsart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Anl1Behandlungsart));
	            EvdaniaObjekt.Anl1Behandlungsart = value;
	            OnPropertyChanged(nameof(Anl1Behandlungsart));
	            NotifyPropertyChangeFinished(nameof(Anl1Behandlungsart));
	        }
	    }
	}
	public byte? Anl2Behandlungsart
	{
	    get => EvdaniaObjekt.Anl2Behandlungsart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Anl2Behandlungsart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Anl2Behandlungsart));
	            EvdaniaObjekt.Anl2Behandlungsart = value;
	            OnPropertyChanged(nameof(Anl2Behandlungsart));
	            NotifyPropertyChangeFinished(nameof(Anl2Behandlungsart));
	        }
	    }
	}
	public byte? Anl3Behandlungsart
	{
	    get => EvdaniaObjekt.Anl3Behandlungsart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Anl3Behandlungsart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Anl3Behandlungsart));
	            EvdaniaObjekt.Anl3Behandlungsart = value;
	            OnPropertyChanged(nameof(Anl3Behandlungsart));
	            NotifyPropertyChangeFinished(nameof(Anl3Behandlungsart));
	        }
	    }
	}
	public byte? Anl4Behandlungsart
	{
	    get => EvdaniaObjekt.Anl4Behandlungsart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Anl4Behandlungsart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Anl4Behandlungsart));
	            EvdaniaObjekt.Anl4Behandlungsart = value;
	            OnPropertyChanged(nameof(Anl4Behandlungsart));
	            NotifyPropertyChangeFinished(nameof(Anl4Behandlungsart));
	        }
	    }
	}
	public byte? Versickanltyp
	{
	    get => EvdaniaObjekt.Versickanltyp;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Versickanltyp, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Versickanltyp));
	            EvdaniaObjekt.Versickanltyp = value;
	            OnPropertyChanged(nameof(Versickanltyp));
	            NotifyPropertyChangeFinished(nameof(Versickanltyp));
	        }
	    }
	}
	public NetTopologySuite.Geometries.MultiPolygon Geometry2
	{
	    get => EvdaniaObjekt.Geometry2;
	    set
	    {
	        if(EvdaniaObjekt.Geometry2 != value)
	        {
	            NotifyPropertyChangeStarted(nameof(Geometry2));
	            EvdaniaObjekt.Geometry2 = value;
	            OnPropertyChanged(nameof(Geometry2));
	            NotifyPropertyChangeFinished(nameof(Geometry2));
	        }
	    }
	}
	public byte? KnotenTyp => EvdaniaObjekt.KnotenTyp;
	public double? Rechts
	{
	    get => EvdaniaObjekt.Rechts;
	    set
	    {
	        if(EvdaniaObjekt.Rechts != value)
	        {
	            NotifyPropertyChangeStarted(nameof(Rechts));
	            EvdaniaObjekt.Rechts = value;
	            OnPropertyChanged(nameof(Rechts));
	            NotifyPropertyChangeFinished(nameof(Rechts));
	        }
	    }
	}
	public double? Hoch
	{
	    get => EvdaniaObjekt.Hoch;
	    set
	    {
	        if(EvdaniaObjekt.Hoch != value)
	        {
	            NotifyPropertyChangeStarted(nameof(Hoch));
	            EvdaniaObjekt.Hoch = value;
	            OnPropertyChanged(nameof(Hoch));
	            NotifyPropertyChangeFinished(nameof(Hoch));
	        }
	    }
	}
	public double? Hoehe
	{
	    get => EvdaniaObjekt.Hoehe;
	    set
	    {
	        if(EvdaniaObjekt.Hoehe != value)
	        {
	            NotifyPropertyChangeStarted(nameof(Hoehe));
	            EvdaniaObjekt.Hoehe = value;
	            OnPropertyChanged(nameof(Hoehe));
	            NotifyPropertyChangeFinished(nameof(Hoehe));
	        }
	    }
	}
	public string? Strang
	{
	    get => EvdaniaObjekt.Strang;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Strang, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Strang));
	            EvdaniaObjekt.Strang = value;
	            OnPropertyChanged(nameof(Strang));
	            NotifyPropertyChangeFinished(nameof(Strang));
	        }
	    }
	}
	public NetTopologySuite.Geometries.Point Geometry
	{
	    get => EvdaniaObjekt.Geometry;
	    set
	    {
	        if(EvdaniaObjekt.Geometry != value)
	        {
	            NotifyPropertyChangeStarted(nameof(Geometry));
	            EvdaniaObjekt.Geometry = value;
	            OnPropertyChanged(nameof(Geometry));
	            NotifyPropertyChangeFinished(nameof(Geometry));
	        }
	    }
	}
	public byte? Typ
	{
	    get => EvdaniaObjekt.Typ;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Typ, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Typ));
	            EvdaniaObjekt.Typ = value;
	            OnPropertyChanged(nameof(Typ));
	            NotifyPropertyChangeFinished(nameof(Typ));
	        }
	    }
	}
	public byte? IsyObjektart => EvdaniaObjekt.IsyObjektart;
	public string? AlteObjektbez
	{
	    get => EvdaniaObjekt.AlteObjektbez;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.AlteObjektbez, value))
	        {
	            NotifyPropertyChangeStarted(nameof(AlteObjektbez));
	            EvdaniaObjekt.AlteObjektbez = value;
	            OnPropertyChanged(nameof(AlteObjektbez));
	            NotifyPropertyChangeFinished(nameof(AlteObjektbez));
	        }
	    }
	}
	public string? LISA_GUID
	{
	    get => EvdaniaObjekt.LISA_GUID;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.LISA_GUID, value))
	        {
	            NotifyPropertyChangeStarted(nameof(LISA_GUID));
	            EvdaniaObjekt.LISA_GUID = value;
	            OnPropertyChanged(nameof(LISA_GUID));
	            NotifyPropertyChangeFinished(nameof(LISA_GUID));
	        }
	    }
	}
	public int? ReihenfolgeID
	{
	    get => EvdaniaObjekt.ReihenfolgeID;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.ReihenfolgeID, value))
	        {
	            NotifyPropertyChangeStarted(nameof(ReihenfolgeID));
	            EvdaniaObjekt.ReihenfolgeID = value;
	            OnPropertyChanged(nameof(ReihenfolgeID));
	            NotifyPropertyChangeFinished(nameof(ReihenfolgeID));
	        }
	    }
	}
	public byte? Status
	{
	    get => EvdaniaObjekt.Status;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Status, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Status));
	            EvdaniaObjekt.Status = value;
	            OnPropertyChanged(nameof(Status));
	            NotifyPropertyChangeFinished(nameof(Status));
	        }
	    }
	}
	public short? Baujahr
	{
	    get => EvdaniaObjekt.Baujahr;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Baujahr, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Baujahr));
	            EvdaniaObjekt.Baujahr = value;
	            OnPropertyChanged(nameof(Baujahr));
	            NotifyPropertyChangeFinished(nameof(Baujahr));
	        }
	    }
	}
	public string? Entwaesserungsart
	{
	    get => EvdaniaObjekt.Entwaesserungsart;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Entwaesserungsart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Entwaesserungsart));
	            EvdaniaObjekt.Entwaesserungsart = value;
	            OnPropertyChanged(nameof(Entwaesserungsart));
	            NotifyPropertyChangeFinished(nameof(Entwaesserungsart));
	        }
	    }
	}
	public short? Strassenschluessel
	{
	    get => EvdaniaObjekt.Strassenschluessel;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Strassenschluessel, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Strassenschluessel));
	            EvdaniaObjekt.Strassenschluessel = value;
	            OnPropertyChanged(nameof(Strassenschluessel));
	            NotifyPropertyChangeFinished(nameof(Strassenschluessel));
	        }
	    }
	}
	public string? Strassenname
	{
	    get => EvdaniaObjekt.Strassenname;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Strassenname, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Strassenname));
	            EvdaniaObjekt.Strassenname = value;
	            OnPropertyChanged(nameof(Strassenname));
	            NotifyPropertyChangeFinished(nameof(Strassenname));
	        }
	    }
	}
	public short? Ortsteilschluessel
	{
	    get => EvdaniaObjekt.Ortsteilschluessel;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Ortsteilschluessel, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Ortsteilschluessel));
	            EvdaniaObjekt.Ortsteilschluessel = value;
	            OnPropertyChanged(nameof(Ortsteilschluessel));
	            NotifyPropertyChangeFinished(nameof(Ortsteilschluessel));
	        }
	    }
	}
	public string? Ortsteilname
	{
	    get => EvdaniaObjekt.Ortsteilname;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.Ortsteilname, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Ortsteilname));
	            EvdaniaObjekt.Ortsteilname = value;
	            OnPropertyChanged(nameof(Ortsteilname));
	            NotifyPropertyChangeFinished(nameof(Ortsteilname));
	        }
	    }
	}
	public byte? LageOberflaeche
	{
	    get => EvdaniaObjekt.LageOberflaeche;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.LageOberflaeche, value))
	        {
	            NotifyPropertyChangeStarted(nameof(LageOberflaeche));
	            EvdaniaObjekt.LageOberflaeche = value;
	            OnPropertyChanged(nameof(LageOberflaeche));
	            NotifyPropertyChangeFinished(nameof(LageOberflaeche));
	        }
	    }
	}
	public string? KommentarLage
	{
	    get => EvdaniaObjekt.KommentarLage;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.KommentarLage, value))
	        {
	            NotifyPropertyChangeStarted(nameof(KommentarLage));
	            EvdaniaObjekt.KommentarLage = value;
	            OnPropertyChanged(nameof(KommentarLage));
	            NotifyPropertyChangeFinished(nameof(KommentarLage));
	        }
	    }
	}
	public bool UeberschwGebiet
	{
	    get => EvdaniaObjekt.UeberschwGebiet;
	    set
	    {
	        if(!EvdaniaObjekt.UeberschwGebiet.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(UeberschwGebiet));
	            EvdaniaObjekt.UeberschwGebiet = value;
	            OnPropertyChanged(nameof(UeberschwGebiet));
	            NotifyPropertyChangeFinished(nameof(UeberschwGebiet));
	        }
	    }
	}
	public byte? Abwasserart
	{
	    get => EvdaniaObjekt.Abwasserart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Abwasserart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Abwasserart));
	            EvdaniaObjekt.Abwasserart = value;
	            OnPropertyChanged(nameof(Abwasserart));
	            NotifyPropertyChangeFinished(nameof(Abwasserart));
	        }
	    }
	}
	public byte? AbwasserartWGS
	{
	    get => EvdaniaObjekt.AbwasserartWGS;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.AbwasserartWGS, value))
	        {
	            NotifyPropertyChangeStarted(nameof(AbwasserartWGS));
	            EvdaniaObjekt.AbwasserartWGS = value;
	            OnPropertyChanged(nameof(AbwasserartWGS));
	            NotifyPropertyChangeFinished(nameof(AbwasserartWGS));
	        }
	    }
	}
	public byte? GWabstand
	{
	    get => EvdaniaObjekt.GWabstand;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GWabstand, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GWabstand));
	            EvdaniaObjekt.GWabstand = value;
	            OnPropertyChanged(nameof(GWabstand));
	            NotifyPropertyChangeFinished(nameof(GWabstand));
	        }
	    }
	}
	public byte? Wasserschutzzone
	{
	    get => EvdaniaObjekt.Wasserschutzzone;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Wasserschutzzone, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Wasserschutzzone));
	            EvdaniaObjekt.Wasserschutzzone = value;
	            OnPropertyChanged(nameof(Wasserschutzzone));
	            NotifyPropertyChangeFinished(nameof(Wasserschutzzone));
	        }
	    }
	}
	public byte? Bodenart
	{
	    get => EvdaniaObjekt.Bodenart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Bodenart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Bodenart));
	            EvdaniaObjekt.Bodenart = value;
	            OnPropertyChanged(nameof(Bodenart));
	            NotifyPropertyChangeFinished(nameof(Bodenart));
	        }
	    }
	}
	public string? GeomVorlBez
	{
	    get => EvdaniaObjekt.GeomVorlBez;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeomVorlBez, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomVorlBez));
	            EvdaniaObjekt.GeomVorlBez = value;
	            OnPropertyChanged(nameof(GeomVorlBez));
	            NotifyPropertyChangeFinished(nameof(GeomVorlBez));
	        }
	    }
	}
	public short? GeoObjektart
	{
	    get => EvdaniaObjekt.GeoObjektart;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GeoObjektart, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeoObjektart));
	            EvdaniaObjekt.GeoObjektart = value;
	            OnPropertyChanged(nameof(GeoObjektart));
	            NotifyPropertyChangeFinished(nameof(GeoObjektart));
	        }
	    }
	}
	public short? GeoObjekttyp
	{
	    get => EvdaniaObjekt.GeoObjekttyp;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GeoObjekttyp, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeoObjekttyp));
	            EvdaniaObjekt.GeoObjekttyp = value;
	            OnPropertyChanged(nameof(GeoObjekttyp));
	            NotifyPropertyChangeFinished(nameof(GeoObjekttyp));
	        }
	    }
	}
	public short? GeomLageGenKl
	{
	    get => EvdaniaObjekt.GeomLageGenKl;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GeomLageGenKl, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomLageGenKl));
	            EvdaniaObjekt.GeomLageGenKl = value;
	            OnPropertyChanged(nameof(GeomLageGenKl));
	            NotifyPropertyChangeFinished(nameof(GeomLageGenKl));
	        }
	    }
	}
	public short? GeomHoehenGenKl
	{
	    get => EvdaniaObjekt.GeomHoehenGenKl;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.GeomHoehenGenKl, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomHoehenGenKl));
	            EvdaniaObjekt.GeomHoehenGenKl = value;
	            OnPropertyChanged(nameof(GeomHoehenGenKl));
	            NotifyPropertyChangeFinished(nameof(GeomHoehenGenKl));
	        }
	    }
	}
	public string? GeomDtHerk
	{
	    get => EvdaniaObjekt.GeomDtHerk;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeomDtHerk, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomDtHerk));
	            EvdaniaObjekt.GeomDtHerk = value;
	            OnPropertyChanged(nameof(GeomDtHerk));
	            NotifyPropertyChangeFinished(nameof(GeomDtHerk));
	        }
	    }
	}
	public string? GeomKommentar
	{
	    get => EvdaniaObjekt.GeomKommentar;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeomKommentar, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomKommentar));
	            EvdaniaObjekt.GeomKommentar = value;
	            OnPropertyChanged(nameof(GeomKommentar));
	            NotifyPropertyChangeFinished(nameof(GeomKommentar));
	        }
	    }
	}
	public bool HasGeometriedaten
	{
	    get => EvdaniaObjekt.HasGeometriedaten;
	    set
	    {
	        if(!EvdaniaObjekt.HasGeometriedaten.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(HasGeometriedaten));
	            EvdaniaObjekt.HasGeometriedaten = value;
	            OnPropertyChanged(nameof(HasGeometriedaten));
	            NotifyPropertyChangeFinished(nameof(HasGeometriedaten));
	        }
	    }
	}
	public string? GeoObjekttypStr
	{
	    get => EvdaniaObjekt.GeoObjekttypStr;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeoObjekttypStr, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeoObjekttypStr));
	            EvdaniaObjekt.GeoObjekttypStr = value;
	            OnPropertyChanged(nameof(GeoObjekttypStr));
	            NotifyPropertyChangeFinished(nameof(GeoObjekttypStr));
	        }
	    }
	}
	public string? GeomLageGenKlStr
	{
	    get => EvdaniaObjekt.GeomLageGenKlStr;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeomLageGenKlStr, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomLageGenKlStr));
	            EvdaniaObjekt.GeomLageGenKlStr = value;
	            OnPropertyChanged(nameof(GeomLageGenKlStr));
	            NotifyPropertyChangeFinished(nameof(GeomLageGenKlStr));
	        }
	    }
	}
	public string? GeomHoehenGenKlStr
	{
	    get => EvdaniaObjekt.GeomHoehenGenKlStr;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeomHoehenGenKlStr, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomHoehenGenKlStr));
	            EvdaniaObjekt.GeomHoehenGenKlStr = value;
	            OnPropertyChanged(nameof(GeomHoehenGenKlStr));
	            NotifyPropertyChangeFinished(nameof(GeomHoehenGenKlStr));
	        }
	    }
	}
	public string? GeomCRSLage
	{
	    get => EvdaniaObjekt.GeomCRSLage;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.GeomCRSLage, value))
	        {
	            NotifyPropertyChangeStarted(nameof(GeomCRSLage));
	            EvdaniaObjekt.GeomCRSLage = value;
	            OnPropertyChanged(nameof(GeomCRSLage));
	            NotifyPropertyChangeFinished(nameof(GeomCRSLage));
	        }
	    }
	}
	public int? Strassenschluessel1
	{
	    get => EvdaniaObjekt.Strassenschluessel1;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Strassenschluessel1, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Strassenschluessel1));
	            EvdaniaObjekt.Strassenschluessel1 = value;
	            OnPropertyChanged(nameof(Strassenschluessel1));
	            NotifyPropertyChangeFinished(nameof(Strassenschluessel1));
	        }
	    }
	}
	public int? Color
	{
	    get => EvdaniaObjekt.Color;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.Color, value))
	        {
	            NotifyPropertyChangeStarted(nameof(Color));
	            EvdaniaObjekt.Color = value;
	            OnPropertyChanged(nameof(Color));
	            NotifyPropertyChangeFinished(nameof(Color));
	        }
	    }
	}
	public Color? DisplayColor => EvdaniaObjekt.DisplayColor;
	public short? ColorIndex
	{
	    get => EvdaniaObjekt.ColorIndex;
	    set
	    {
	        if(!Nullable.Equals(EvdaniaObjekt.ColorIndex, value))
	        {
	            NotifyPropertyChangeStarted(nameof(ColorIndex));
	            EvdaniaObjekt.ColorIndex = value;
	            OnPropertyChanged(nameof(ColorIndex));
	            NotifyPropertyChangeFinished(nameof(ColorIndex));
	        }
	    }
	}
	public bool Visible
	{
	    get => EvdaniaObjekt.Visible;
	    set
	    {
	        if(!EvdaniaObjekt.Visible.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(Visible));
	            EvdaniaObjekt.Visible = value;
	            OnPropertyChanged(nameof(Visible));
	            NotifyPropertyChangeFinished(nameof(Visible));
	        }
	    }
	}
	public string? ColorLayerName
	{
	    get => EvdaniaObjekt.ColorLayerName;
	    set
	    {
	        if(!string.Equals(EvdaniaObjekt.ColorLayerName, value))
	        {
	            NotifyPropertyChangeStarted(nameof(ColorLayerName));
	            EvdaniaObjekt.ColorLayerName = value;
	            OnPropertyChanged(nameof(ColorLayerName));
	            NotifyPropertyChangeFinished(nameof(ColorLayerName));
	        }
	    }
	}
	public DateTime LastModified
	{
	    get => EvdaniaObjekt.LastModified;
	    set
	    {
	        if(!EvdaniaObjekt.LastModified.Equals(value))
	        {
	            NotifyPropertyChangeStarted(nameof(LastModified));
	            EvdaniaObjekt.LastModified = value;
	            OnPropertyChanged(nameof(LastModified));
	            NotifyPropertyChangeFinished(nameof(LastModified));
	        }
	    }
	}
	public BaseEntity.ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;
	public string Objektart => EvdaniaObjekt.Objektart;
	public AcceptPendingChangeHandler? PendingChange
	{
	    get => EvdaniaObjekt.PendingChange;
	    set
	    {
	        if(!Equals(EvdaniaObjekt.PendingChange, value))
	        {
	            NotifyPropertyChangeStarted(nameof(PendingChange));
	            EvdaniaObjekt.PendingChange = value;
	            OnPropertyChanged(nameof(PendingChange));
	            NotifyPropertyChangeFinished(nameof(PendingChange));
	        }
	    }
	}
}
