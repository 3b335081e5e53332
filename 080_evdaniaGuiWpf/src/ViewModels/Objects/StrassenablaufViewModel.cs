using CommunityToolkit.Mvvm.ComponentModel;
using Evdania.Business.Framework;
using static Evdania.Business.Framework.BaseEntity;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using NetTopologySuite.Geometries;
using System;
using System.Drawing;



namespace evdania.Gui.Wpf.ViewModels.Objects;


/// <summary>
/// Strassenablauf-Klasse (DefaultObjectsViewModel).
/// [default description of data object]
/// Design time: schema: allgemein/03_modellobjekte/punktgeometrische_objekte/schema_strassenablauf.png
///              class: ExtranDataObjects::StrassenablaufDO
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("Evdania.Gui.SourceGenerator", "1.0.0")]
internal class StrassenablaufViewModel : ObjectsViewModelBase<StrassenablaufDO>
{
	/// <summary>
	/// Initializes a new instance of the <see cref="T:StrassenablaufViewModel"/> class.
	/// [default description of data object]
	/// Design time: schema: allgemein/03_modellobjekte/punktgeometrische_objekte/schema_strassenablauf.png
	/// </summary>
	public StrassenablaufViewModel(EvdaniaSystem system, StrassenablaufDO evdaniaObjekt) : base(system, evdaniaObjekt)
	{
	}
	/// <summary>
	/// Gets the HelpId.
	/// </summary>
	public override string HelpId => EvdaniaHelpTopicId_HystemExtran.StrassenablaufDefinieren;
	protected override void StartAssignment(string propertyName)
    {
        //Auto-generated
        if (propertyName == nameof(EvdaniaObjekt.Anschlussschacht))
            CustomActions.StartAssignment<KnotenDO>(entity => EvdaniaObjekt.AnschlussschachtRef = entity);
    }

    /// <summary>
    /// Gets or sets the Geometry.
    /// </summary>
	public  NetTopologySuite.Geometries.Point Geometry
	{
		get => EvdaniaObjekt.Geometry;
		set
		{
			if (EvdaniaObjekt.Geometry != value)
			{
				NotifyPropertyChangeStarted(nameof(Geometry));
				{
					EvdaniaObjekt.Geometry = value;
					OnPropertyChanged(nameof(Geometry));
				}
				NotifyPropertyChangeFinished(nameof(Geometry));
			}
		}
	}

    /// <summary>
    /// Gets or sets the Oberflaeche.
    /// [unit: qm]
    /// </summary>
	public  System.Nullable<double> Oberflaeche
	{
		get => EvdaniaObjekt.Oberflaeche;
		set
		{
			if (EvdaniaObjekt.Oberflaeche != value)
			{
				NotifyPropertyChangeStarted(nameof(Oberflaeche));
				{
					EvdaniaObjekt.Oberflaeche = value;
					OnPropertyChanged(nameof(Oberflaeche));
				}
				NotifyPropertyChangeFinished(nameof(Oberflaeche));
			}
		}
	}

    /// <summary>
    /// Gets or sets the Schluckvermoegen.
    /// [unit: m3/s]
    /// </summary>
	public  System.Nullable<double> Schluckvermoegen
	{
		get => EvdaniaObjekt.Schluckvermoegen;
		set
		{
			if (EvdaniaObjekt.Schluckvermoegen != value)
			{
				NotifyPropertyChangeStarted(nameof(Schluckvermoegen));
				{
					EvdaniaObjekt.Schluckvermoegen = value;
					OnPropertyChanged(nameof(Schluckvermoegen));
				}
				NotifyPropertyChangeFinished(nameof(Schluckvermoegen));
			}
		}
	}

    /// <summary>
    /// Gets or sets the Anschlussschacht.
    /// Geometry Point
    /// geometrischer Punkt, der das Einlaufbauwerk repräsentiert und an den ein Strang angeschlossen werden kann
    /// </summary>
	public  string Anschlussschacht
	{
		get => EvdaniaObjekt.Anschlussschacht;
		set
		{
			if (EvdaniaObjekt.Anschlussschacht != value)
			{
				NotifyPropertyChangeStarted(nameof(Anschlussschacht));
				{
					EvdaniaObjekt.Anschlussschacht = value;
					OnPropertyChanged(nameof(Anschlussschacht));
				}
				NotifyPropertyChangeFinished(nameof(Anschlussschacht));
			}
		}
	}

    /// <summary>
    /// Gets or sets the AnschlussschachtRef.
    /// </summary>
	public  KnotenDO AnschlussschachtRef
	{
		get => EvdaniaObjekt.AnschlussschachtRef;
		set
		{
			if (EvdaniaObjekt.AnschlussschachtRef != value)
			{
				NotifyPropertyChangeStarted(nameof(AnschlussschachtRef));
				{
					EvdaniaObjekt.AnschlussschachtRef = value;
					OnPropertyChanged(nameof(AnschlussschachtRef));
				}
				NotifyPropertyChangeFinished(nameof(AnschlussschachtRef));
			}
		}
	}

    /// <summary>
    /// Gets or sets the Strasse.
    /// eindeutiger Name der Strasse
    /// </summary>
	public  string Strasse
	{
		get => EvdaniaObjekt.Strasse;
		set
		{
			if (EvdaniaObjekt.Strasse != value)
			{
				NotifyPropertyChangeStarted(nameof(Strasse));
				{
					EvdaniaObjekt.Strasse = value;
					OnPropertyChanged(nameof(Strasse));
				}
				NotifyPropertyChangeFinished(nameof(Strasse));
			}
		}
	}

    /// <summary>
    /// Gets or sets the StrasseRef.
    /// </summary>
	public  StrasseDO StrasseRef
	{
		get => EvdaniaObjekt.StrasseRef;
		set
		{
			if (EvdaniaObjekt.StrasseRef != value)
			{
				NotifyPropertyChangeStarted(nameof(StrasseRef));
				{
					EvdaniaObjekt.StrasseRef = value;
					OnPropertyChanged(nameof(StrasseRef));
				}
				NotifyPropertyChangeFinished(nameof(StrasseRef));
			}
		}
	}

    /// <summary>
    /// Gets or sets the XKoordinate.
    /// Rechtswert-Koordinate im Bezugssystem des Arbeitsvolumens.
    /// [unit: m]
    /// </summary>
	public  System.Nullable<double> XKoordinate
	{
		get => EvdaniaObjekt.XKoordinate;
		set
		{
			if (EvdaniaObjekt.XKoordinate != value)
			{
				NotifyPropertyChangeStarted(nameof(XKoordinate));
				{
					EvdaniaObjekt.XKoordinate = value;
					OnPropertyChanged(nameof(XKoordinate));
				}
				NotifyPropertyChangeFinished(nameof(XKoordinate));
			}
		}
	}

    /// <summary>
    /// Gets or sets the YKoordinate.
    /// Hochwert-Koordinate im Bezugssystem des Arbeitsvolumens.
    /// [unit: m]
    /// </summary>
	public  System.Nullable<double> YKoordinate
	{
		get => EvdaniaObjekt.YKoordinate;
		set
		{
			if (EvdaniaObjekt.YKoordinate != value)
			{
				NotifyPropertyChangeStarted(nameof(YKoordinate));
				{
					EvdaniaObjekt.YKoordinate = value;
					OnPropertyChanged(nameof(YKoordinate));
				}
				NotifyPropertyChangeFinished(nameof(YKoordinate));
			}
		}
	}

    /// <summary>
    /// Gets or sets the Color.
    /// </summary>
	public  System.Nullable<Int32> Color
	{
		get => EvdaniaObjekt.Color;
		set
		{
			if (EvdaniaObjekt.Color != value)
			{
				NotifyPropertyChangeStarted(nameof(Color));
				{
					EvdaniaObjekt.Color = value;
					OnPropertyChanged(nameof(Color));
				}
				NotifyPropertyChangeFinished(nameof(Color));
			}
		}
	}

    /// <summary>
    /// Gets the DisplayColor.
    /// </summary>
	public  System.Nullable<System.Drawing.Color> DisplayColor => EvdaniaObjekt.DisplayColor;
    /// <summary>
    /// Gets or sets the ColorIndex.
    /// PSWColorIndex (1-255)
    /// </summary>
	public  System.Nullable<Int16> ColorIndex
	{
		get => EvdaniaObjekt.ColorIndex;
		set
		{
			if ((int?)EvdaniaObjekt.ColorIndex != (int?)value)
			{
				NotifyPropertyChangeStarted(nameof(ColorIndex));
				{
					EvdaniaObjekt.ColorIndex = value;
					OnPropertyChanged(nameof(ColorIndex));
				}
				NotifyPropertyChangeFinished(nameof(ColorIndex));
			}
		}
	}

    /// <summary>
    /// Gets or sets the Visible.
    /// </summary>
	public  Boolean Visible
	{
		get => EvdaniaObjekt.Visible;
		set
		{
			if (EvdaniaObjekt.Visible != value)
			{
				NotifyPropertyChangeStarted(nameof(Visible));
				{
					EvdaniaObjekt.Visible = value;
					OnPropertyChanged(nameof(Visible));
				}
				NotifyPropertyChangeFinished(nameof(Visible));
			}
		}
	}

    /// <summary>
    /// Gets or sets the ColorLayerName.
    /// </summary>
	public  string ColorLayerName
	{
		get => EvdaniaObjekt.ColorLayerName;
		set
		{
			if (EvdaniaObjekt.ColorLayerName != value)
			{
				NotifyPropertyChangeStarted(nameof(ColorLayerName));
				{
					EvdaniaObjekt.ColorLayerName = value;
					OnPropertyChanged(nameof(ColorLayerName));
				}
				NotifyPropertyChangeFinished(nameof(ColorLayerName));
			}
		}
	}

    /// <summary>
    /// Gets or sets the LastModified.
    /// </summary>
	public  DateTime LastModified
	{
		get => EvdaniaObjekt.LastModified;
		set
		{
			if (EvdaniaObjekt.LastModified != value)
			{
				NotifyPropertyChangeStarted(nameof(LastModified));
				{
					EvdaniaObjekt.LastModified = value;
					OnPropertyChanged(nameof(LastModified));
				}
				NotifyPropertyChangeFinished(nameof(LastModified));
			}
		}
	}

    /// <summary>
    /// Gets the StateModelDB.
    /// </summary>
	public  ERecordState StateModelDB => EvdaniaObjekt.StateModelDB;
    /// <summary>
    /// Gets the Objektart.
    /// Gibt die Objektart der aktuellen Instanz zurück.
    /// </summary>
	public  string Objektart => EvdaniaObjekt.Objektart;
    /// <summary>
    /// Gets or sets the PendingChange.
    /// </summary>
	public  AcceptPendingChangeHandler PendingChange
	{
		get => EvdaniaObjekt.PendingChange;
		set
		{
			if (EvdaniaObjekt.PendingChange != value)
			{
				NotifyPropertyChangeStarted(nameof(PendingChange));
				{
					EvdaniaObjekt.PendingChange = value;
					OnPropertyChanged(nameof(PendingChange));
				}
				NotifyPropertyChangeFinished(nameof(PendingChange));
			}
		}
	}
}
