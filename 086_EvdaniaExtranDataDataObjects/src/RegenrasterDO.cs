/*
 * Describes one rain raster data set, read from a directory of raster files, and stores it in the
 * model and result database tables. It holds the grid origin, cell size, row and column counts,
 * time period, manual shift, time offset and the rain statistics, and it validates the directory
 * and the raster data. A repository object is built lazily from the path, repository type and
 * offset, and GetRepositoryInfo copies the grid geometry from it into the properties.
 * GetBoundingBox turns the extent of the project's nodes, areas, rain gauges and outer catchments
 * into row and column bounds, which Extension widens into a read window. ErzeugeZellen reads that
 * window, assigns project objects to cells, fills each cell's rain series and computes the
 * statistics, so the repository geometry must be known before the bounds and cells are used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System.ComponentModel;
using Evdania.Extran.Data.DataObjects.Properties;
using System.IO;
using NetTopologySuite.Geometries;
using System.Drawing;
using Evdania.Gis.Base;
using NetTopologySuite.Index.Quadtree;
using Evdania.Extran.Data.HECDataObjects;
using NodaTime;
using NodaTime.Extensions;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Beschreibung der Klasse RegenrasterDO
    /// <para>
    /// Das Regenrater identifiziert Regenereignisse die aus Rastern der Grösse Spalte/Reihe bestehen 
    /// und definierten Flächen oder Aussengebieten zugeordnet sind. Regenereignisse sind nicht 
    /// Instanzen dieser Tabelle, mehrere Regenereignisse gehören zu einem Regenraster. Ein Regenraster
    /// kommt an verschiedenen Stellen in Simulationen zu Einsatz. Ist ein Regenraster einem Hyspar im 
    /// Typen HystemParametersatzDO.ModellverkopplungTyp==ModellverkopplungTyp.NA zugeordnet, dann ist dies
    /// eine RegenrasterSimulation. Ist ein Regenraster einem Hypsar im Typen HystemParametersatzDO.ModellverkopplungTyp==ModellverkopplungTyp.iRIS
    /// zugeordnet, dann ist dieses Raster eines der beiden zu simulierenden Rasters bei 2DRaster
    /// </para>
    /// </summary>
    [ResultOutput("Regenraster", true)]
    [DBModel("Regenraster", true)]
    [Serializable()]
    [Description("")]
    public class RegenrasterDO : EvdaniaObjektDO
    {
      /// <summary>
      /// Returns 0 as the help id; no raster-specific help entry is given here.
      /// </summary>
      public override int GetHelpId()
      {
        return 0;
      }

        #region Properties

        #region private fields

    /// <summary>
    /// Stored directory path, relative to the model database directory once InternalPropertyChanged
    /// has converted it; the ...Old fields in this class hold the snapshot taken by Copy2Old.
    /// </summary>
    protected String m_Verzeichnispfad;
    protected String m_VerzeichnispfadOld;
    /// <summary>
    /// location of radar files (X_HHMM.ASC)
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Verzeichnispfad", -1, false, true, false, false, false, 256, true)]
    [ResultOutput(256), DBModel(256)]
    [Description("")]
    public String Verzeichnispfad
    {
      get
      {
        return m_Verzeichnispfad;
      }
      set
      {
        // Only a real change marks the object modified and raises notifications, but the path rule
        // below is evaluated on every assignment, even an unchanged one, and sits between the
        // Started and the final change notifications.
        bool boNotify = false;
        if ( (value != this.m_Verzeichnispfad) )
        {
          SetModified();
          this.m_Verzeichnispfad = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Verzeichnispfad");
        }
          ruleRegenrasterVerzeichnispfad.IsValid(this);
        if (boNotify)
        {
            NotifyPropertyChanged("Verzeichnispfad");
            NotifyPropertyChangedFinished("Verzeichnispfad");
        }
      }
    }
    /// <summary>
    /// Path rule: the checks run in the order listed (directory exists, at most 256 characters,
    /// HDF5 files present, ASCII files present, exactly one HDF5 file, no invalid subdirectories).
    /// The lambda calls Validate on this same static field, so the rule reports against the
    /// Verzeichnispfad value of the entity.
    /// </summary>
    public static ValidationRule<RegenrasterDO> ruleRegenrasterVerzeichnispfad = new ValidationRule<RegenrasterDO>(
entity => ruleRegenrasterVerzeichnispfad.Validate(entity, entity.Verzeichnispfad),
    new CheckElement[] {
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckPathValid();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_Verzeichnispfad_ConditionValidator1"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckLength{ Laenge = (int)256 ,
				Typ=ValidationType.Error,
				Category="Regenraster"},
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    // The HDF5 and ASCII checks return true when the path itself is invalid, so a
                    // bad path is reported once, by the first condition.
                    return Me.CheckHDF5FilesPresent();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_Verzeichnispfad_ConditionValidator2"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckASCIIFilesPresent();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_Verzeichnispfad_ConditionValidator3"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    // Fails for zero HDF5 files too, so an empty HDF5 directory gets both this
                    // message and the one for missing files.
                    return Me.CheckHDF5RepoTooManyFiles();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_Verzeichnispfad_ConditionValidator4"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckSubdirectories();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_Verzeichnispfad_ConditionValidator5"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            }
        },"ruleRegenrasterVerzeichnispfad".GetHashCode(),@"Verzeichnispfad");

    
    protected Double m_Y_Koordinate;
    protected Double m_Y_KoordinateOld;
    /// <summary>
    /// y-coordinate of lower left corner of cell [0,0]
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Y_Koordinate", 4, false, true, true, false, false, -1, true)]
    [ResultOutput("double"), DBModel("double")]
    [Description("")]
    [Unit("m", "m", "Meter ")]
    public Double Y_Koordinate
    {
      get
      {
        return m_Y_Koordinate;
      }
      set
      {
        bool boNotify = false;
        // The value is rounded to four decimals before the comparison, so assigning 1.23456 over a
        // stored 1.2346 counts as no change and neither marks the object modified nor notifies.
        value = Math.Round(value, 4);
        if ( (value != this.m_Y_Koordinate) )
        {
          SetModified();
          this.m_Y_Koordinate = Math.Round(value, 4);
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Y_Koordinate");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Y_Koordinate");
            NotifyPropertyChangedFinished("Y_Koordinate");
        }
      }
    }

    
    protected Double m_X_Koordinate;
    protected Double m_X_KoordinateOld;
    /// <summary>
    /// x-coordinate of lower left corner of cell [0,0]
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_X_Koordinate", 4, false, true, true, false, false, -1, true)]
    [ResultOutput("double"), DBModel("double")]
    [Description("")]
    [Unit("m", "m", "Meter ")]
    public Double X_Koordinate
    {
      get
      {
        return m_X_Koordinate;
      }
      set
      {
        bool boNotify = false;
        // Same four-decimal rounding as Y_Koordinate; the X origin is the lower left corner of
        // column 0.
        value = Math.Round(value, 4);
        if ( (value != this.m_X_Koordinate) )
        {
          SetModified();
          this.m_X_Koordinate = Math.Round(value, 4);
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("X_Koordinate");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("X_Koordinate");
            NotifyPropertyChangedFinished("X_Koordinate");
        }
      }
    }

    
    /// <summary>
    /// Cell edge length in metres; 0 means no geometry is known, and GetBoundingBox, GetCellIndex
    /// and Ext treat that case specially.
    /// </summary>
    protected Double m_Zellengroesse;
    protected Double m_ZellengroesseOld;
    [EvdaniaMetaData("RegenrasterDO_Zellengroesse", -1, false, true, true, false, false, -1, true)]
    [ResultOutput("double"), DBModel("double")]
    [Description("")]
    [Unit("m", "m", "Meter ")]
    public Double Zellengroesse
    {
      get
      {
        return m_Zellengroesse;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Zellengroesse) )
        {
          SetModified();
          this.m_Zellengroesse = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Zellengroesse");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Zellengroesse");
            NotifyPropertyChangedFinished("Zellengroesse");
        }
      }
    }

    
    /// <summary>
    /// Grid row count from the repository; rows count upwards from Y_Koordinate, so row 0 is the
    /// southern edge.
    /// </summary>
    protected int m_Reihen;
    protected int m_ReihenOld;
    [EvdaniaMetaData("RegenrasterDO_Reihen", -1, false, true, true, false, false, -1, false)]
    [ResultOutput("int"), DBModel("int")]
    [Description("")]
    public int Reihen
    {
      get
      {
        return m_Reihen;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Reihen) )
        {
          SetModified();
          this.m_Reihen = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Reihen");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Reihen");
            NotifyPropertyChangedFinished("Reihen");
        }
      }
    }

    
    protected int m_Spalten;
    protected int m_SpaltenOld;
    [EvdaniaMetaData("RegenrasterDO_Spalten", -1, false, true, true, false, false, -1, false)]
    [ResultOutput("int"), DBModel("int")]
    [Description("")]
    public int Spalten
    {
      get
      {
        return m_Spalten;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Spalten) )
        {
          SetModified();
          this.m_Spalten = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Spalten");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Spalten");
            NotifyPropertyChangedFinished("Spalten");
        }
      }
    }

    /// <summary>
    /// Start of the repository period as reported by the repository; GetRepositoryInfo sets it to
    /// DateTime.MinValue when the repository cannot be read.
    /// </summary>
    protected DateTime m_Beginn;
    protected DateTime m_BeginnOld;
    [EvdaniaMetaData("RegenrasterDO_Beginn", -1, false, true, true, false, false, -1, true)]
    [ResultOutput("DateTime"), DBModel("DateTime")]
    [Description("")]
    public DateTime Beginn
    {
      get
      {
        return m_Beginn;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Beginn) )
        {
          SetModified();
          this.m_Beginn = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Beginn");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Beginn");
            NotifyPropertyChangedFinished("Beginn");
        }
      }
    }


    protected DateTime m_Ende;
    protected DateTime m_EndeOld;
    [EvdaniaMetaData("RegenrasterDO_Ende", -1, false, true, true, false, false, -1, true)]
    [ResultOutput("DateTime"), DBModel("DateTime")]
    [Description("")]
    public DateTime Ende
    {
      get
      {
        return m_Ende;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Ende) )
        {
          SetModified();
          this.m_Ende = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Ende");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Ende");
            NotifyPropertyChangedFinished("Ende");
        }
      }
    }

    
    protected String m_Koordinatenreferenzsystem;
    protected String m_KoordinatenreferenzsystemOld;
    /// <summary>
    /// Koordinatenreferenzsystem
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Koordinatenreferenzsystem", -1, false, true, true, false, false, -1, true)]
    [ResultOutput("string"), DBModel("string")]
    [Description(@"Koordinatenreferenzsystem")]
    public String Koordinatenreferenzsystem
    {
      get
      {
        return m_Koordinatenreferenzsystem;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Koordinatenreferenzsystem) )
        {
          SetModified();
          this.m_Koordinatenreferenzsystem = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Koordinatenreferenzsystem");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Koordinatenreferenzsystem");
            NotifyPropertyChangedFinished("Koordinatenreferenzsystem");
        }
      }
    }

    /// <summary>
    /// Only one raster may carry true at a time: InternalPropertyChanged clears the flag on every
    /// other raster when this one is set.
    /// </summary>
    protected bool m_DisplayRegenraster;
    protected bool m_DisplayRegenrasterOld;
    /// <summary>
    /// Bei TRUE wird dieses Regenraster in der Netzansicht dargestellt. Es wird nur ein Regenraster in der Netzansicht dargestellt.
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_DisplayRegenraster", -1, false, true, false, false, false, -1, false)]
    [DBModel("bool")]
    [Description(@"Bei TRUE wird dieses Regenraster in der Netzansicht dargestellt. Es wird nur ein Regenraster in der Netzansicht dargestellt.")]
    public bool DisplayRegenraster
    {
      get
      {
        return m_DisplayRegenraster;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_DisplayRegenraster) )
        {
          SetModified();
          this.m_DisplayRegenraster = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("DisplayRegenraster");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("DisplayRegenraster");
            NotifyPropertyChangedFinished("DisplayRegenraster");
        }
      }
    }

    protected short m_ExtensionOld;
    /// <summary>
    /// Default widening of 10 km; Ext converts it into a cell count using Zellengroesse.
    /// </summary>
    protected Int16 m_Extension = 10;
    /// <summary>
    /// Vergrößerung des Ausschnitts des Rasters
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Extension", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("short"), DBModel("short")]
    [Description("Vergrößerung des Ausschnitts des Rasters")]
    [Unit("km", "km", "Kilometer")]
    public Int16 Extension
    {
      get
      {
        return m_Extension;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Extension) )
        {
          SetModified();
          this.m_Extension = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Extension");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Extension");
            NotifyPropertyChangedFinished("Extension");
        }
      }
    }

    protected short m_KlassenanzahlOld;
    protected Int16 m_Klassenanzahl = 17;
    /// <summary>
    /// Anzahl der Klassen in den Rasterbilder
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Klassenanzahl", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("short"), DBModel("short")]
    [Description("Anzahl der Klassen in den Rasterbilder")]
    public Int16 Klassenanzahl
    {
      get
      {
        return m_Klassenanzahl;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Klassenanzahl) )
        {
          SetModified();
          this.m_Klassenanzahl = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Klassenanzahl");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Klassenanzahl");
            NotifyPropertyChangedFinished("Klassenanzahl");
        }
      }
    }

    
    protected Double m_X_Verschiebung;
    protected Double m_X_VerschiebungOld;
    /// <summary>
    ///  Verschiebung der Lage des Rasters X Koordinate
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_X_Verschiebung", 4, false, true, false, false, false, -1, true)]
    [ResultOutput("double"), DBModel("double")]
    [Description(@"Verschiebung der Lage des Rasters X Koordinate")]
    [Unit("m", "m", "Meter ")]
    public Double X_Verschiebung
    {
      get
      {
        return m_X_Verschiebung;
      }
      set
      {
        bool boNotify = false;
        // Four-decimal rounding as for the coordinates; a change here also recomputes the bounding
        // box and deletes the stored raster images through InternalPropertyChanged.
        value = Math.Round(value, 4);
        if ( (value != this.m_X_Verschiebung) )
        {
          SetModified();
          this.m_X_Verschiebung = Math.Round(value, 4);
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("X_Verschiebung");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("X_Verschiebung");
            NotifyPropertyChangedFinished("X_Verschiebung");
        }
      }
    }

    
    protected Double m_Y_Verschiebung;
    protected Double m_Y_VerschiebungOld;
    /// <summary>
    /// Verschiebung der Lage des Rasters Y Koordinate
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Y_Verschiebung", 4, false, true, false, false, false, -1, true)]
    [ResultOutput("double"), DBModel("double")]
    [Description(@"Verschiebung der Lage des Rasters Y Koordinate")]
    [Unit("m", "m", "Meter ")]
    public Double Y_Verschiebung
    {
      get
      {
        return m_Y_Verschiebung;
      }
      set
      {
        bool boNotify = false;
        value = Math.Round(value, 4);
        if ( (value != this.m_Y_Verschiebung) )
        {
          SetModified();
          this.m_Y_Verschiebung = Math.Round(value, 4);
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Y_Verschiebung");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Y_Verschiebung");
            NotifyPropertyChangedFinished("Y_Verschiebung");
        }
      }
    }

    
    /// <summary>
    /// Statistic written by ErzeugeZellen; it has no ...Old field, so Copy2Old and CopyFromOld
    /// leave it out, and it is written only to the result table.
    /// </summary>
    protected Double m_RegensummeMax;
    /// <summary>
    /// max. Regensumme aller Radarzellen mit Flächen oder Außengebieten
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_RegensummeMax", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("double")]
    [Description(@"max. Regensumme aller Radarzellen mit Flächen oder Außengebieten")]
    [Unit("mm", "mm", "Millimeter ")]
    public Double RegensummeMax
    {
      get
      {
        return m_RegensummeMax;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_RegensummeMax) )
        {
          SetModified();
          this.m_RegensummeMax = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("RegensummeMax");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("RegensummeMax");
            NotifyPropertyChangedFinished("RegensummeMax");
        }
      }
    }

    
    protected Double m_RegensummeMittel;
    /// <summary>
    /// mittlere Regensumme aller Radarzellen (arithmetrisches Mittel) mit Flächen oder Außengebieten
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_RegensummeMittel", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("double")]
    [Description(@"mittlere Regensumme aller Radarzellen (arithmetrisches Mittel) mit Flächen oder Außengebieten")]
    [Unit("mm", "mm", "Millimeter ")]
    public Double RegensummeMittel
    {
      get
      {
        return m_RegensummeMittel;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_RegensummeMittel) )
        {
          SetModified();
          this.m_RegensummeMittel = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("RegensummeMittel");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("RegensummeMittel");
            NotifyPropertyChangedFinished("RegensummeMittel");
        }
      }
    }

    
    protected Double m_RegensummeGewMittel;
    /// <summary>
    /// mittlere Regensumme aller Radarzellen (flächengewichtetes Mittel) mit Flächen oder Außengebieten
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_RegensummeGewMittel", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("double")]
    [Description(@"mittlere Regensumme aller Radarzellen (flächengewichtetes Mittel) mit Flächen oder Außengebieten")]
    [Unit("mm", "mm", "Millimeter ")]
    public Double RegensummeGewMittel
    {
      get
      {
        return m_RegensummeGewMittel;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_RegensummeGewMittel) )
        {
          SetModified();
          this.m_RegensummeGewMittel = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("RegensummeGewMittel");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("RegensummeGewMittel");
            NotifyPropertyChangedFinished("RegensummeGewMittel");
        }
      }
    }

    
    protected String m_Radarstandort;
    protected String m_RadarstandortOld;
    /// <summary>
    /// Radarstandort
    /// </summary>
    [EvdaniaMetaData("RegenrasterDO_Radarstandort", -1, false, true, true, false, false, -1, true)]
    [DBModel("string")]
    [Description(@"Radarstandort")]
    public String Radarstandort
    {
      get
      {
        return m_Radarstandort;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Radarstandort) )
        {
          SetModified();
          this.m_Radarstandort = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Radarstandort");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("Radarstandort");
            NotifyPropertyChangedFinished("Radarstandort");
        }
      }
    }

    
    /// <summary>
    /// Selects the repository implementation (for example Hdf5 or Ascii); changing it drops the
    /// cached repository so the next access builds a new one.
    /// </summary>
    protected ERegenrasterRepoType m_RepoType;
    protected ERegenrasterRepoType m_RepoTypeOld;
    [EvdaniaMetaData("RegenrasterDO_RepoType", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("ERegenrasterRepoType"), DBModel("ERegenrasterRepoType")]
    [Description("")]
    public ERegenrasterRepoType RepoType
    {
      get
      {
        return m_RepoType;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_RepoType) )
        {
          SetModified();
          this.m_RepoType = value;
            boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("RepoType");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("RepoType");
            NotifyPropertyChangedFinished("RepoType");
        }
      }
    }

    protected TimeSpan m_OffsetToUTCOld;
    /// <summary>
    /// Offset of the raster timestamps to UTC; it is saved as total minutes and edited as text
    /// through OffsetToUTCHHMM.
    /// </summary>
    protected TimeSpan m_OffsetToUTC = new TimeSpan(0, 0, 0);
    [EvdaniaMetaData("RegenrasterDO_OffsetToUTC", -1, false, true, false, false, false, -1, true)]
    [ResultOutput("TimeSpan"), DBModel("TimeSpan")]
    [Description("")]
    public TimeSpan OffsetToUTC
    {
      get
      {
        return m_OffsetToUTC;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_OffsetToUTC) )
        {
          SetModified();
          this.m_OffsetToUTC = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("OffsetToUTC");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("OffsetToUTC");
            NotifyPropertyChangedFinished("OffsetToUTC");
        }
      }
    }
    
    protected ERegenrasterHerkunft m_Datenherkunft;
    protected ERegenrasterHerkunft m_DatenherkunftOld;
    [EvdaniaMetaData("RegenrasterDO_Datenherkunft", -1, false, false, false, false, false, -1, false)]
    [ResultOutput("ERegenrasterHerkunft"), DBModel("ERegenrasterHerkunft")]
    [Description("")]
    public ERegenrasterHerkunft Datenherkunft
    {
      get
      {
        return m_Datenherkunft;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_Datenherkunft) )
        {
          SetModified();
          this.m_Datenherkunft = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("Datenherkunft");
        }
          // As with the path, the origin rule is evaluated on every assignment, changed or not.
          ruleRegenrasterDatenherkunft.IsValid(this);
        if (boNotify)
        {
            NotifyPropertyChanged("Datenherkunft");
            NotifyPropertyChangedFinished("Datenherkunft");
        }
      }
    }
    /// <summary>
    /// Information-level rule only: CheckRadolan fails for the DWD RADOLAN origin, so that source
    /// produces a note rather than an error.
    /// </summary>
    public static ValidationRule<RegenrasterDO> ruleRegenrasterDatenherkunft = new ValidationRule<RegenrasterDO>(
entity => ruleRegenrasterDatenherkunft.Validate(entity, entity.Datenherkunft),
    new CheckElement[] {
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckRadolan();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_Datenherkunft_ConditionValidator1"),
				Typ=ValidationType.Information
            }
        },"ruleRegenrasterDatenherkunft".GetHashCode(),@"Datenherkunft");

    
    /// <summary>
    /// Nullable factor; with the lifted comparison, switching between null and a value counts as a
    /// change.
    /// </summary>
    protected Double? m_FaktorRegenhoehen;
    protected Double? m_FaktorRegenhoehenOld;
    [EvdaniaMetaData("RegenrasterDO_FaktorRegenhoehen", -1, true, false, false, false, false, -1, false)]
    [ResultOutput("double"), DBModel("double")]
    [Description("")]
    public Double? FaktorRegenhoehen
    {
      get
      {
        return m_FaktorRegenhoehen;
      }
      set
      {
        bool boNotify = false;
        if ( (value != this.m_FaktorRegenhoehen) )
        {
          SetModified();
          this.m_FaktorRegenhoehen = value;
          boNotify = true;
        }
        if (boNotify)
        {
            NotifyPropertyChangedStarted("FaktorRegenhoehen");
        }
          
        if (boNotify)
        {
            NotifyPropertyChanged("FaktorRegenhoehen");
            NotifyPropertyChangedFinished("FaktorRegenhoehen");
        }
      }
    }


        #endregion private fields

        #region Konstruktoren

        /// <summary>
        /// Initialisiert ein neues Objekt von RegenrasterDO. Durch wiederholten Aufruf entstehen neue
        /// unabhängige Objekte. Das Objekt ist nicht einem übergeordneten System hinzugefügt worden.
        /// </summary>
        public RegenrasterDO() : base()
        {
            // Row and column bounds start at 0 until GetBoundingBox or GetRepositoryInfo sets
            // them.
            this.MinSpalte = 0;
            this.MaxSpalte = 0;
            this.MinReihe = 0;
            this.MaxReihe = 0;
        }

        #endregion Konstruktoren

        #endregion Properties

        #region Datenbankzugriff
        /// <summary>
        /// Marks the object for writing to the result output; ResultTable names the target table.
        /// </summary>
        protected override Boolean ResultOutput
        {
            get
            {
                return true;
            }
        }

        protected override String ResultTable
        {
            get
            {
                return "Regenraster";
            }
        }

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			// Result-table write: unlike ExecuteDbCommandStamm it has no DisplayRegenraster and no
			// Radarstandort, but it does carry the three rain statistics, matching the
			// ResultOutput attributes on the properties.
			command.Parameters["@Verzeichnispfad"].Value = this.Verzeichnispfad;
			command.Parameters["@Y_Koordinate"].Value = this.Y_Koordinate;
			command.Parameters["@X_Koordinate"].Value = this.X_Koordinate;
			command.Parameters["@Zellengroesse"].Value = this.Zellengroesse;
			command.Parameters["@Reihen"].Value = this.Reihen;
			command.Parameters["@Spalten"].Value = this.Spalten;
            // Date values pass through EvdaniaDateTimeConverter, which receives the command and so
            // can pick the form the target database needs.
            command.Parameters["@Beginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Beginn);
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Ende);
			command.Parameters["@Koordinatenreferenzsystem"].Value = this.Koordinatenreferenzsystem;
			command.Parameters["@Extension"].Value = this.Extension;
			command.Parameters["@Klassenanzahl"].Value = this.Klassenanzahl;
			command.Parameters["@X_Verschiebung"].Value = this.X_Verschiebung;
			command.Parameters["@Y_Verschiebung"].Value = this.Y_Verschiebung;
			command.Parameters["@RegensummeMax"].Value = this.RegensummeMax;
			command.Parameters["@RegensummeMittel"].Value = this.RegensummeMittel;
			command.Parameters["@RegensummeGewMittel"].Value = this.RegensummeGewMittel;
			command.Parameters["@RepoType"].Value = this.RepoType;
			// The offset is written as total minutes, for example -1:30 becomes -90.
			command.Parameters["@OffsetToUTC"].Value = this.OffsetToUTC.TotalMinutes;
			command.Parameters["@Datenherkunft"].Value = this.Datenherkunft;
			command.Parameters["@FaktorRegenhoehen"].Value = this.FaktorRegenhoehen;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
        command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Only commands that declare @Original_Id (such as updates keyed on the old id) get it
            // set; other commands skip it instead of failing on the lookup.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}
        protected override Boolean ModelOutput
        {
            get
            {
                return true;
            }
        }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			// Model-table write: it carries DisplayRegenraster and Radarstandort, but not the
			// statistics, which are only result data.
			command.Parameters["@Verzeichnispfad"].Value = this.Verzeichnispfad;
			command.Parameters["@Y_Koordinate"].Value = this.Y_Koordinate;
			command.Parameters["@X_Koordinate"].Value = this.X_Koordinate;
			command.Parameters["@Zellengroesse"].Value = this.Zellengroesse;
			command.Parameters["@Reihen"].Value = this.Reihen;
			command.Parameters["@Spalten"].Value = this.Spalten;
            command.Parameters["@Beginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Beginn);
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, this.Ende);
			command.Parameters["@Koordinatenreferenzsystem"].Value = this.Koordinatenreferenzsystem;
			command.Parameters["@DisplayRegenraster"].Value = this.DisplayRegenraster;
			command.Parameters["@Extension"].Value = this.Extension;
			command.Parameters["@Klassenanzahl"].Value = this.Klassenanzahl;
			command.Parameters["@X_Verschiebung"].Value = this.X_Verschiebung;
			command.Parameters["@Y_Verschiebung"].Value = this.Y_Verschiebung;
			command.Parameters["@Radarstandort"].Value = this.Radarstandort;
			command.Parameters["@RepoType"].Value = this.RepoType;
			command.Parameters["@OffsetToUTC"].Value = this.OffsetToUTC.TotalMinutes;
			command.Parameters["@Datenherkunft"].Value = this.Datenherkunft;
			command.Parameters["@FaktorRegenhoehen"].Value = this.FaktorRegenhoehen;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = this.Id;
			command.ExecuteNonQuery();
		}
		protected override void Copy2Old()
        {
			// Snapshot for CopyFromOld; the computed statistics and the bounds are not part of it.
			this.m_VerzeichnispfadOld = this.m_Verzeichnispfad;
			this.m_Y_KoordinateOld = this.m_Y_Koordinate;
			this.m_X_KoordinateOld = this.m_X_Koordinate;
			this.m_ZellengroesseOld = this.m_Zellengroesse;
			this.m_ReihenOld = this.m_Reihen;
			this.m_SpaltenOld = this.m_Spalten;
			this.m_BeginnOld = this.m_Beginn;
			this.m_EndeOld = this.m_Ende;
			this.m_KoordinatenreferenzsystemOld = this.m_Koordinatenreferenzsystem;
			this.m_DisplayRegenrasterOld = this.m_DisplayRegenraster;
			this.m_ExtensionOld = this.m_Extension;
			this.m_KlassenanzahlOld = this.m_Klassenanzahl;
			this.m_X_VerschiebungOld = this.m_X_Verschiebung;
			this.m_Y_VerschiebungOld = this.m_Y_Verschiebung;
			this.m_RadarstandortOld = this.m_Radarstandort;
			this.m_RepoTypeOld = this.m_RepoType;
			this.m_OffsetToUTCOld = this.m_OffsetToUTC;
			this.m_DatenherkunftOld = this.m_Datenherkunft;
			this.m_FaktorRegenhoehenOld = this.m_FaktorRegenhoehen;
			this.m_NameOld = this.m_Name;
			this.m_KommentarOld = this.m_Kommentar;
		}

		protected override void CopyFromOld()
        {
			// The restore goes through the public setters, so each restored value that differs
			// raises notifications and reruns the setter validations and InternalPropertyChanged
			// handling.
			this.Verzeichnispfad = this.m_VerzeichnispfadOld;
			this.Y_Koordinate = this.m_Y_KoordinateOld;
			this.X_Koordinate = this.m_X_KoordinateOld;
			this.Zellengroesse = this.m_ZellengroesseOld;
			this.Reihen = this.m_ReihenOld;
			this.Spalten = this.m_SpaltenOld;
			this.Beginn = this.m_BeginnOld;
			this.Ende = this.m_EndeOld;
			this.Koordinatenreferenzsystem = this.m_KoordinatenreferenzsystemOld;
			this.DisplayRegenraster = this.m_DisplayRegenrasterOld;
			this.Extension = this.m_ExtensionOld;
			this.Klassenanzahl = this.m_KlassenanzahlOld;
			this.X_Verschiebung = this.m_X_VerschiebungOld;
			this.Y_Verschiebung = this.m_Y_VerschiebungOld;
			this.Radarstandort = this.m_RadarstandortOld;
			this.RepoType = this.m_RepoTypeOld;
			this.OffsetToUTC = this.m_OffsetToUTCOld;
			this.Datenherkunft = this.m_DatenherkunftOld;
			this.FaktorRegenhoehen = this.m_FaktorRegenhoehenOld;
			this.Name = this.m_NameOld;
			this.Kommentar = this.m_KommentarOld;
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			// The generic type argument selects the table: ResultOutputAttribute writes the result
			// columns, and any other attribute type writes the model columns.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
			}
			else
			{
				ExecuteDbCommandStamm(command);
			}
		}

        #endregion

        public override bool Validate()
        {
            // The &= operator does not short-circuit, so every rule runs and reports its failures
            // even after an earlier one has failed.
            bool result = base.Validate();
      result &= ruleRegenrasterVerzeichnispfad.IsValid(this);
      result &= ruleRegenrasterDatenherkunft.IsValid(this);
      result &= ruleRegenraster.IsValid(this);
            return result;
        }

        public override bool ValidateClass()
        {
            bool result = base.ValidateClass();
      result &= ruleRegenraster.IsValid(this);
            return result;
        }

    /// <summary>
    /// Class-level rule. The two messages "Me.CheckHeaders()" and "Me.CheckZeitschritt()" are keys
    /// that ValidationFailed replaces with a formatted text, so they must stay identical to the
    /// strings compared there.
    /// </summary>
    public static ValidationRule<RegenrasterDO> ruleRegenraster = new ValidationRule<RegenrasterDO>(
entity => ruleRegenraster.Validate(entity, entity.Name),
    new CheckElement[] {
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckHeaders();
                },
                Message = "Me.CheckHeaders()",
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckZeitschritt();
                },
                Message = "Me.CheckZeitschritt()",
				Typ=ValidationType.Warning,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckLage();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_CV_ConditionClassValidator3"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckData();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_CV_ConditionClassValidator4"),
				Typ=ValidationType.Error,
				Category="Regenraster"
            },
            new CheckCondition<RegenrasterDO>
            {
                Condition = delegate(RegenrasterDO Me)
                {
                    return Me.CheckProjektZeitbezug();
                },
                Message = EvdaniaObjektDO.GetResourceString("RegenrasterDO_CV_ConditionClassValidator5"),
				Typ=ValidationType.Information
            }
        },"ruleRegenraster".GetHashCode(),@"");

		/// <summary>
		/// Within this class it is read only in ErzeugeZellen, where true skips creating the summed
		/// background raster.
		/// </summary>
		public bool IsHeOnlineSim // wenn true wird ein Teil der Informationsbeschaffung übersprungen
		{
			get;
			set;
		}

        /// <summary>
        /// Liefert das Regenraster, das in der Netzansicht dargestellt wird
        /// </summary>
        public static RegenrasterDO GetRegenraster4Netzansicht(EvdaniaSystem evdaniaSystem)
        {
            // An empty list gives null. A single raster is flagged for display and returned, which
            // also marks it modified. With several rasters the first one flagged is returned, or
            // null if none is flagged.
            List<RegenrasterDO> rasterList = evdaniaSystem.GetList<RegenrasterDO>();
            if (rasterList.Count == 0)
                return null;
            if (rasterList.Count == 1)
            {
                RegenrasterDO raster = rasterList.First();
                raster.DisplayRegenraster = true;
                return raster;
            }
            foreach (RegenrasterDO raster in rasterList)
            {
                if (raster.DisplayRegenraster)
                    return raster;
            }
            return null;
        }

        public override string GetUnit(string property)
        {
            // OffsetToUTCHHMM is a computed text property, so its unit is given here rather than
            // from metadata.
            if (property == "OffsetToUTCHHMM")
                return "hh:mm";
            return base.GetUnit(property);
        }

        /// <summary>
        /// Versatz zu UTC im Format hh:mm
        /// </summary>
        [EvdaniaMetaData("RegenrasterDO_OffsetToUTCHHMM", -1, false, false, false, false, false, -1, true)]
        public string OffsetToUTCHHMM
        {
            get
            {
                // Hours include whole days and keep the sign, while minutes are shown unsigned;
                // -90 minutes gives Hours -1 and Minutes -30 and prints "-01:30".
                return string.Format("{0:00}:{1:00}", OffsetToUTC.Days * 24 + OffsetToUTC.Hours, Math.Abs(OffsetToUTC.Minutes));
            }
            set
            {
                int stunden, minuten;
                // The value must not be null, since the parser calls Trim on it.
                bool ok = TryParseOffsetToUTC(value, out stunden, out minuten);
                if (ok)
                {
                    // With negative hours the minutes are subtracted, so "-1:30" gives -60 - 30 =
                    // -90 minutes; "2:15" gives 2 h 15 min.
                    if (Math.Sign(stunden) < 0)
                        OffsetToUTC = new TimeSpan(0, stunden * 60 - minuten, 0);
                    else
                        OffsetToUTC = new TimeSpan(stunden, minuten, 0);
                    // The project's zone, or the system default from the TZDB provider, gives its
                    // current UTC offset. The difference to the entered offset is converted to a
                    // NodaTime Offset only as a check: the result is discarded, and an exception
                    // resets the value.
                    try
                    {
                        DateTimeZone zone = (evdaniaSystem as ExtranSystem)?.Zeitbezugssystem ?? DateTimeZoneProviders.Tzdb.GetSystemDefault();
                        Offset offset = zone.GetUtcOffset(DateTime.Now.ToUniversalTime().ToInstant());
                        new TimeSpan(OffsetToUTC.Ticks - offset.Ticks).ToOffset();
                    }
                    catch
                    {
                        ok = false;
                    }
                }
                // Unparsable text or a failed check sets the offset to zero instead of keeping the
                // previous value.
                if (!ok)
                    OffsetToUTC = TimeSpan.Zero;
            }
        }

        private bool TryParseOffsetToUTC(string offs, out int std, out int min)
        {
            // Accepts "h" or "h:m"; "3" and "3:" give 3 h 0 min, while "3:x" or "x" fail. Parts
            // after a second colon are ignored.
            string trimmed = offs.Trim();
            std = 0;
            min = 0;
            string[] parts = trimmed.Split(':');
            bool ok = false;
            if (parts.Length != 0)
            {
                ok = int.TryParse(parts[0], out std);
                if (ok && parts.Length > 1 && !string.IsNullOrEmpty(parts[1]))
                    ok = int.TryParse(parts[1], out min);
            }
            return ok;
        }

        public override string ToString()
        {
            return Name;
        }
        private string BasisVerzeichnis
        {
            get
            {
                // The base for relative raster paths is the directory that contains the model
                // database file.
                return Path.GetDirectoryName(this.evdaniaSystem.ModelDatabase.DatabaseName);
            }
        }

        /// <summary>
        /// der absolute verzeichnispfad
        /// </summary>
        public string AbsoluterVerzeichnisPfad
        {
            get
            {
                // A rooted path is returned unchanged and a null or empty one gives null. Any
                // other path gets a trailing separator and is resolved against BasisVerzeichnis.
                if (Path.IsPathRooted(Verzeichnispfad))
                    return Verzeichnispfad;
                else if (String.IsNullOrEmpty(Verzeichnispfad))
                    return null;
                else
                {
                    String translatedVerzeichnispfad = Verzeichnispfad;
                    if (!Verzeichnispfad.EndsWith(new String(System.IO.Path.DirectorySeparatorChar, 1)))
                        translatedVerzeichnispfad = translatedVerzeichnispfad + System.IO.Path.DirectorySeparatorChar;
                    return Evdania.Extran.Database.HelperClass.GetAbsolutpfad(BasisVerzeichnis, translatedVerzeichnispfad);
                }
            }
        }

    /// <summary>
    /// Returns false and leaves begin and end untouched when no raster has that name.
    /// </summary>
    public static bool GetTimeSpan(EvdaniaSystem evdaniaSystem, String name, ref DateTime begin, ref DateTime end)
    {
      bool valuesRead = false;
      RegenrasterDO raster = evdaniaSystem.GetByName<RegenrasterDO>(name);
      if (raster != null)
      {
        valuesRead = true;
        begin = raster.Beginn;
        end = raster.Ende;
      }
      return valuesRead;
    }


    /// <summary>
    /// wird die Bounding Box bereits berechnet?
    /// </summary>
    private bool boundingBox = false;
    /// <summary>
    /// Zeitpunkt des Fehlers
    /// </summary>
    private DateTime? zeitpunktFehler = null;

    /// <summary>
    /// bei true ist die Zeitschrittweite ok
    /// </summary>
    private bool zeitschrittOK = true;

    /// <summary>
    /// bei true sind die Kopfdaten der Rasterdateien ok
    /// </summary>
    private bool headersOK = true;

    
    #region Bounding Box 
    
    /// <summary>
    /// Reacts to property changes after the base handling. The branches are tested in order, and
    /// the Contains tests match both X_ and Y_Verschiebung.
    /// </summary>
    protected override void InternalPropertyChanged(string property)
    {
      base.InternalPropertyChanged(property);

      if (property.Equals("DisplayRegenraster"))
      {
        // Clearing the flag on the other rasters passes through this handler for them as well, but
        // it acts only when the flag becomes true, so the clearing stops there.
        if (this.DisplayRegenraster)
        { // nur das an Ist ist an 
          foreach (RegenrasterDO value in base.EvdaniaSystem.GetList<RegenrasterDO>())
          {
            if (value != this)
            {
              if (value.DisplayRegenraster)
                value.DisplayRegenraster = false;
            }
          }
        }
      }
      else if (property.Contains("Verschiebung"))
      {
        // A shift moves the grid over the project, so the cell bounds are recomputed and all
        // stored raster images are deleted, since they belong to the old position.
        GetBoundingBox(true);
        // gelöschte Bilder updaten
        base.EvdaniaSystem.DeleteAll<RegenrasterBildDO>();
      }
      else if (property.Contains("Verzeichnispfad"))
      {
          // Convert absolute pathname names to relative ones
          if (Directory.Exists(this.EvdaniaSystem.ModelDatabase.DatabaseDirectory) && Path.IsPathRooted(Verzeichnispfad))
          {
              // The path is replaced only when the relative form is really relative; a path that
              // cannot be made relative (for example on another drive) stays absolute.
              var relativpfad = HelperClass.GetRelativpfad(EvdaniaSystem.ModelDatabase.DatabaseDirectory, Verzeichnispfad);
              if (!Path.IsPathRooted(relativpfad))
                  Verzeichnispfad = relativpfad;
          }
          // Any path change drops the cached repository so it is rebuilt from the new directory.
          this.ResetRepo();
      }
      else if (property == "RepoType")
      {
          this.ResetRepo();
      }
      else if (property == "OffsetToUTC" && Repository != null)
      {
          // An offset change is pushed into the existing repository and the repository info is
          // re-read; without a repository nothing happens until it is created with the new offset.
          this.Repository.OffsetToUtc = this.OffsetToUTC;
          this.GetRepositoryInfo();
      }
    }
    protected bool CheckPathValid()
    {
        // The directory is checked only when the project's error criteria ask for it; otherwise
        // the path is accepted as is.
        if ((evdaniaSystem as ExtranSystem).Fehlerkriterien.FehlerRegenrasterPfad)
        {
            if (String.IsNullOrEmpty(Verzeichnispfad))
                return false;
            return Directory.Exists(AbsoluterVerzeichnisPfad);
        }
        return true;
    }

    protected bool CheckSubdirectories()
    {
        // Only ASCII repositories are checked; any other type, or no repository, passes.
        var rr = Repository as RegenrasterRepositoryASCII;
        return rr == null || !rr.ContainsInvalidSubdirectories;
    }
    
    public override void ValidationFailed(ValidateResult result)
    {
      base.ValidationFailed(result);
      // Replaces the placeholder messages of ruleRegenraster with resource texts that include
      // zeitpunktFehler, the first time found faulty by GetRepositoryInfo.
      if (result.Message == "Me.CheckZeitschritt()")
      {
        result.Message = string.Format(Resources.FehlerRegenrasterInterval, zeitpunktFehler);
      }
      else
      if (result.Message == "Me.CheckHeaders()")
      {
        result.Message = string.Format(Resources.FehlerRegenrasterHeader, zeitpunktFehler);
      }
    }

    /// <summary>
    /// Cached repository; null until first accessed, and reset whenever path or type changes.
    /// </summary>
    private RegenrasterRepository repo = null;    

    private RegenrasterRepository Repository
    {
        get
        {
            // The repository is created only when an absolute path can be formed; otherwise the
            // property stays null and callers have to handle that.
            if (repo == null)
            {
                if (this.AbsoluterVerzeichnisPfad != null)
                    repo = RegenrasterRepositoryFactory.Instance.CreateRepository(this.AbsoluterVerzeichnisPfad,
                      this.RepoType, this.OffsetToUTC,
                      (this.evdaniaSystem as ExtranSystem).Zeitbezugssystem);
            }
            return repo;
        }
    }

    private void ResetRepo()
    {
        repo = null;
    }

    /// <summary>
    /// Injects a repository from outside; it stays in use until the next ResetRepo caused by a path
    /// or type change.
    /// </summary>
    public void SetRepo(RegenrasterRepository repo)
    {
        this.repo = repo;
    }

    public RegenrasterRepository GetRepo()
    {
        return Repository;
    }

    /// <summary>
    /// Prüft ob zitschrittOK = true ist
    /// </summary>
    /// <returns></returns>
    public bool CheckZeitschritt()
    {
      // Reflects the last GetRepositoryInfo call made with both begin and end; it stays true until
      // then.
      return zeitschrittOK;
    }
    /// <summary>
    /// Prüft ob der Headerteil der Rasterdateien OK ist, z.B. die Radarstationd übereinstimmen
    /// </summary>
    public bool CheckHeaders()
    {
      return headersOK;
    }

    public void TryGuessRepoType()
    {
        // HDF5 is tested first, so a directory with HDF5 files becomes an HDF5 repository even if
        // it might also be read as ASCII.
        if (PathContainsHDF5Rasterfiles(AbsoluterVerzeichnisPfad))
        {
            RepoType = ERegenrasterRepoType.Hdf5;
        }
        else if (PathContainsASCIIRasterFiles(AbsoluterVerzeichnisPfad))
        {
            RepoType = ERegenrasterRepoType.Ascii;
        }
    }

    public bool CheckRadolan()
    {
        return Datenherkunft != ERegenrasterHerkunft.DwdRADOLAN;
    }

    /// <summary>
    /// Prüft ob das Raster mit einer Rasterdatei überhaupt gelesen werden kann
    /// </summary>
    public bool CheckData()
    {
        // An exception while creating the repository counts as unreadable data. Rows and columns
        // must also be positive, which holds only after a successful GetRepositoryInfo.
        try
        {
            if (Repository == null) return false;
        }
        catch (Exception)
        {
            return false;
        }
        return this.Reihen > 0 && this.Spalten > 0;
    }

    public bool CheckLage()
    {
        // Without a path there is nothing to locate, so the check passes.
        if (string.IsNullOrEmpty(Verzeichnispfad))
            return true;
        // Uses the cached box when there is one, so the result reflects the last forced
        // computation.
        GetBoundingBox();
        // The upper bounds require an index below Reihen/Spalten, inside the last cell.
        return MinReihe >= 0 &&
          MaxReihe >= 0 &&
          MinSpalte >= 0 &&
          MaxSpalte >= 0 &&
          MinReihe < Reihen &&
          MaxReihe < Reihen &&
          MinSpalte < Spalten &&
          MaxSpalte < Spalten &&
          MinReihe <= MaxReihe &&
          MinSpalte <= MaxSpalte;
    }

    /// <summary>
    /// Prüft beim HDF5 Repo, dass ein Setupfile oder wenigstens ein Regenraster im Verzeichnis liegt.
    /// </summary>
    public bool CheckHDF5FilesPresent()
    {
        // An invalid path or another repository type passes here, so only the fitting checks
        // report.
        if (!CheckPathValid()) return true;
        if (RepoType != ERegenrasterRepoType.Hdf5)
            return true;

        return PathContainsHDF5Rasterfiles(AbsoluterVerzeichnisPfad);
    }

    private static bool PathContainsHDF5Rasterfiles(string absolutePath)
    {
        try
        {
            // Only the top directory is searched, and extensions are compared including their dot
            // against the factory's HDF5 list. Any error, including a null path or a missing
            // directory, yields false.
            return Directory.EnumerateFiles(absolutePath, "*.*", SearchOption.TopDirectoryOnly)
                .Any(filename => RegenrasterRepositoryFactory.hdf_ext.Contains(Path.GetExtension(filename)));
        }
        catch (UnauthorizedAccessException)
        {
            // Handle unauthorized access gracefully (just ignore the directory)
            return false;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Prüft beim HDF5 Repo, dass nicht mehr als 1 Datei im Folder ist (==Setupfile)
    /// </summary>
    public bool CheckHDF5RepoTooManyFiles()
    {
        if (!CheckPathValid()) return true;
        if (RepoType != ERegenrasterRepoType.Hdf5)
            return true;
        try
        {
            string[] files = Directory.EnumerateFiles(AbsoluterVerzeichnisPfad, "*.*", SearchOption.TopDirectoryOnly)
                .Where(filename => RegenrasterRepositoryFactory.hdf_ext.Contains(Path.GetExtension(filename))).ToArray();
            // Exactly one HDF5 file is accepted; both none and several fail.
            return files.Length == 1;
        }
        catch (Exception)
        {
            return false;
        }
    }

    private static bool PathContainsASCIIRasterFiles(string absolutePath)
    {

        return true;
    }

    public bool CheckASCIIFilesPresent()
    {
        if (!CheckPathValid()) return true;
        if (RepoType != ERegenrasterRepoType.Ascii)
            return true;

        return PathContainsASCIIRasterFiles(AbsoluterVerzeichnisPfad);
    }

    public bool CheckProjektZeitbezug()
    {
        // Projects that are not an ExtranSystem pass; otherwise a time reference system must be
        // set.
        var es = this.evdaniaSystem as ExtranSystem;
        if (es == null) return true;
        return es.Zeitbezugssystem != null;
    }
    
    /// <summary>
    /// belese Repository und setze Variablen
    /// </summary>
    public bool GetRepositoryInfo(DateTime? begin = null, DateTime? end = null, bool updateComment = true)
    {
        // The project's time reference system and the offset are pushed into the repository before
        // it is read, so the timestamps are interpreted with the current settings.
        if (Repository != null)
        {
            this.Repository.Zeitbezugssystem = (this.evdaniaSystem as ExtranSystem)?.Zeitbezugssystem;
            this.Repository.OffsetToUtc = this.OffsetToUTC;
        }
        if (Repository != null && Repository.GetRepositoryInfo())
        {
            // Time steps and headers are checked only when both dates are given, and headers only
            // when the time steps are consistent. Otherwise the earlier flags remain, and
            // zeitpunktFehler keeps the first faulty time for the messages.
            if (begin.HasValue && end.HasValue)
            {
                zeitpunktFehler = Repository.CheckTimesteps(begin, end);
                zeitschrittOK = !zeitpunktFehler.HasValue;
                if (zeitschrittOK)
                {
                    zeitpunktFehler = Repository.CheckHeaders(begin, end);
                    headersOK = !zeitpunktFehler.HasValue;
                }
            }
            this.Beginn = Repository.RepositoryBegin;
            this.Ende = Repository.RepositoryEnd;
            this.X_Koordinate = Repository.X;
            this.Y_Koordinate = Repository.Y;
            this.Zellengroesse = Repository.CellSize;
            // The maximum row and column are first set to the counts themselves; the forced
            // GetBoundingBox below then replaces them with the bounds of the project extent.
            this.MaxReihe = this.Reihen = Repository.RowCount;
            this.MaxSpalte = this.Spalten = Repository.ColCount;
            this.Koordinatenreferenzsystem = Repository.Koordinatenreferenzsystem;
            this.Radarstandort = Repository.Radarstandort;
            // The repository comment overwrites the user comment only when requested and not
            // empty.
            if (updateComment && !String.IsNullOrEmpty(Repository.Kommentar))
                this.Kommentar = Repository.Kommentar;
            
            GetBoundingBox(true);
            return true;
        }
        else
        {
            // On failure the period and geometry are reset to their empty values, which makes
            // CheckData and HasGeographicalData fail; coordinate system and radar site keep their
            // old values.
            this.Beginn = DateTime.MinValue;
            this.Ende = DateTime.MinValue;
            this.X_Koordinate = 0;
            this.Y_Koordinate = 0;
            this.Zellengroesse = 0;
            this.Reihen = 0;
            this.Spalten = 0;
            return false;
        }
    }

    public PointF GetBoundingBox(bool force = false)
    {
        // With a cached box and no force, an empty point (0,0) is returned and the bounds stay as
        // they are, so callers that need the centre pass force.
        if (boundingBox && !force) return new PointF();
        List<KnotenDO> knotenList = evdaniaSystem.GetList<KnotenDO>();
        var minx = Double.MaxValue;
        var maxx = Double.MinValue;
        var miny = Double.MaxValue;
        var maxy = Double.MinValue;
        // The extent covers every object with both coordinates: nodes, area centroids, rain
        // gauges, and outer catchments, which use their own coordinates or else those of their
        // referenced shaft.
        foreach (KnotenDO kno in knotenList)
        {
            if (kno.XKoordinate != null && kno.YKoordinate != null)
            {
                minx = Math.Min(minx, kno.XKoordinate.GetValueOrDefault());
                maxx = Math.Max(maxx, kno.XKoordinate.GetValueOrDefault());

                miny = Math.Min(miny, kno.YKoordinate.GetValueOrDefault());
                maxy = Math.Max(maxy, kno.YKoordinate.GetValueOrDefault());
                
            }
        }
        var fl_list = evdaniaSystem.GetList<FlaecheDO>();
        foreach (FlaecheDO fl in fl_list)
        {
            if (fl.SchwerpunktXKoordinate != null && fl.SchwerpunktYKoordinate != null)
            {
                minx = Math.Min(minx, fl.SchwerpunktXKoordinate.GetValueOrDefault());
                maxx = Math.Max(maxx, fl.SchwerpunktXKoordinate.GetValueOrDefault());

                miny = Math.Min(miny, fl.SchwerpunktYKoordinate.GetValueOrDefault());
                maxy = Math.Max(maxy, fl.SchwerpunktYKoordinate.GetValueOrDefault());

            }
        }
        var rs_list = evdaniaSystem.GetList<RegenschreiberDO>();
        foreach (RegenschreiberDO rs in rs_list)
        {
            if (rs.XKoordinate != null && rs.YKoordinate != null)
            {
                minx = Math.Min(minx, rs.XKoordinate.GetValueOrDefault());
                maxx = Math.Max(maxx, rs.XKoordinate.GetValueOrDefault());

                miny = Math.Min(miny, rs.YKoordinate.GetValueOrDefault());
                maxy = Math.Max(maxy, rs.YKoordinate.GetValueOrDefault());
            }
        }
        var ag_list = evdaniaSystem.GetList<AussengebietDO>();
        foreach (AussengebietDO ag in ag_list)
        {
            if (ag.XKoordinate != null && ag.YKoordinate != null)
            {
                minx = Math.Min(minx, ag.XKoordinate.GetValueOrDefault());
                maxx = Math.Max(maxx, ag.XKoordinate.GetValueOrDefault());

                miny = Math.Min(miny, ag.YKoordinate.GetValueOrDefault());
                maxy = Math.Max(maxy, ag.YKoordinate.GetValueOrDefault());
            }
            else if (ag.SchachtRef != null)
            {
                if (ag.SchachtRef.XKoordinate != null && ag.SchachtRef.YKoordinate != null)
                {
                    minx = Math.Min(minx, ag.SchachtRef.XKoordinate.GetValueOrDefault());
                    maxx = Math.Max(maxx, ag.SchachtRef.XKoordinate.GetValueOrDefault());

                    miny = Math.Min(miny, ag.SchachtRef.YKoordinate.GetValueOrDefault());
                    maxy = Math.Max(maxy, ag.SchachtRef.YKoordinate.GetValueOrDefault());
                }
            }
        }
        // Without a cell size no index can be computed; the bounds and the cache flag stay
        // unchanged.
        if (Zellengroesse == 0) return new PointF();
        // Index = floor((coordinate - (origin + shift)) / cell size); with origin 3500000, shift 0
        // and cell 1000, x = 3512345.6 gives column 12. Values left of the origin give negative
        // indices, which CheckLage rejects.
        MinSpalte = (int)Math.Floor((minx - (X_Koordinate + X_Verschiebung)) / Zellengroesse);
        MaxSpalte = (int)Math.Floor((maxx - (X_Koordinate + X_Verschiebung)) / Zellengroesse);

        MinReihe = (int)Math.Floor((miny - (Y_Koordinate + Y_Verschiebung)) / Zellengroesse);
        MaxReihe = (int)Math.Floor((maxy - (Y_Koordinate + Y_Verschiebung)) / Zellengroesse);
        boundingBox = true;
        // Returns the centre of the extent, used by Verschiebe to place the grid.
        return new PointF((float)(minx + (maxx - minx) / 2), (float)(miny + (maxy - miny) / 2));
    }

    private bool FlaecheInZelle(FlaecheDO fl, double minx, double maxx, double miny, double maxy)
    {
        // Only areas that are connected or in 2D runoff mode, and that have a parameter set,
        // receive raster rain. A missing centroid coordinate is taken as 0.
        if (!(fl.IstVerbunden || fl.IstInModusAbflussbildung2D))
            return false;
        if (fl.ParametersatzRef == null)
            return false;
        double x = fl.SchwerpunktXKoordinate!= null ? fl.SchwerpunktXKoordinate.GetValueOrDefault() : 0;
        double y = fl.SchwerpunktYKoordinate!= null ? fl.SchwerpunktYKoordinate.GetValueOrDefault() : 0;
        // The lower edges are inclusive and the upper edges exclusive, so a centroid on a shared
        // cell edge belongs to exactly one cell.
        return
            x >= minx &&
            x < maxx &&
            y >= miny &&
            y < maxy;
    }

    /// <summary>
    /// Uses the outer catchment's own coordinates if both are set, otherwise its shaft's, where a
    /// missing value counts as 0; with neither it is never in a cell.
    /// </summary>
    private bool AussengebietInZelle(AussengebietDO ag, double minx, double maxx, double miny, double maxy)
    {
        if (ag.XKoordinate != null && ag.YKoordinate != null)
        {
            return
                ag.XKoordinate.GetValueOrDefault() >= minx &&
                ag.XKoordinate.GetValueOrDefault() < maxx &&
                ag.YKoordinate.GetValueOrDefault() >= miny &&
                ag.YKoordinate.GetValueOrDefault() < maxy;
        }
        else if (ag.SchachtRef != null)
        {
            return
                ag.SchachtRef.XKoordinate.GetValueOrDefault() >= minx &&
                ag.SchachtRef.XKoordinate.GetValueOrDefault() < maxx &&
                ag.SchachtRef.YKoordinate.GetValueOrDefault() >= miny &&
                ag.SchachtRef.YKoordinate.GetValueOrDefault() < maxy;
        }
        else
            return false;
    }

    /// <summary>
    /// Rain gauges without both coordinates are never in a cell; the half-open test matches
    /// FlaecheInZelle.
    /// </summary>
    private bool RegenschreiberInZelle(RegenschreiberDO rs, double minx, double maxx, double miny, double maxy)
    {
        if (rs.XKoordinate != null && rs.YKoordinate != null)
        {
            return
                rs.XKoordinate.GetValueOrDefault() >= minx &&
                rs.XKoordinate.GetValueOrDefault() < maxx &&
                rs.YKoordinate.GetValueOrDefault() >= miny &&
                rs.YKoordinate.GetValueOrDefault() < maxy;
        }
        else
            return false;
    }

    public bool GetCellIndex(Coordinate coordinate, out (int row, int col) cellIndices) 
    {
        cellIndices = default;
        // A cell size of 0 gives false with default indices; for x = 3512345 with origin 3500000
        // and cell 1000 the column is 12.
        if (Math.Abs(Zellengroesse) > 0)
        {
            var reihe = (int)Math.Floor((coordinate.Y - Y_Koordinate - Y_Verschiebung) / Zellengroesse);
            var spalte = (int)Math.Floor((coordinate.X - X_Koordinate - X_Verschiebung) / Zellengroesse);
            // Only cells inside the extended window are accepted, because only that part of the
            // repository is read in ErzeugeZellen and GetEvdaniaRaster.
            if (reihe >= MinReiheExt && reihe <= MaxReiheExt && spalte >= MinSpalteExt && spalte <= MaxSpalteExt)
            {
                cellIndices = (reihe, spalte);
                return true;
            }
        }
        return false;
    }

    public Envelope GetCellEnvelope(int col, int row)
    {
        // Envelope of one cell in project coordinates: column 12 with cell 1000 spans from origin
        // + shift + 12000 to + 13000.
        var minx = X_Koordinate + X_Verschiebung + col * Zellengroesse;
        var maxx = minx + Zellengroesse;
        var miny = Y_Koordinate + Y_Verschiebung + row * Zellengroesse;
        var maxy = miny + Zellengroesse;
        return new Envelope(minx, maxx, miny, maxy);
    }

    public void Verschiebe(double x, double y)
    {
        // Chooses the shift so that origin plus shift lies x and y before the centre of the
        // project extent: with centre 3512000, origin 3500000 and x = 5000, the shift becomes 7000
        // and the grid starts at 3507000. The bounds are then recomputed.
        var pt = GetBoundingBox(true);
        X_Verschiebung = pt.X - X_Koordinate - x;
        Y_Verschiebung = pt.Y - Y_Koordinate - y;
        GetBoundingBox(true);
    }

    #endregion   
    #region Hintergrundraster

    /// <summary>
    /// Erzeugt aus dem kumulierten Raster des Regenrasterrepositorys ein EvdaniaRaster
    /// mit dem Koordinatenbezugssystem des Projekts
    /// </summary>
    private EvdaniaRaster ErzeugeHintergrundRasterAlsEvdaniaRaster(RegenrasterRepository repository)
    {
        // Works on whatever the repository has read last, so a Read must come first. Null means no
        // values were read and ends the operation with an exception.
        var rasterComplete = repository.GetCumulativeRaster();
        if (rasterComplete == null)
        {
            throw new InvalidDataException(Resources.RegenrasterKeineWerte);
        }
        var raster = rasterComplete.ToEvdaniaRaster(X_Verschiebung, Y_Verschiebung);
        raster.DotSpatialRaster.Projection = ((ExtranSystem)evdaniaSystem).Koordinatenbezugssystem;
        return raster;
    }

    private void ErzeugeRegenrasterSumme(RegenrasterRepository repository)
        {
            // Existing sums are deleted first, so the project keeps only one sum raster.
            evdaniaSystem.DeleteAll<RegenrasterSummeDO>();
            var rasterComplete = repository.GetCumulativeRaster();
            if (rasterComplete == null)
            {
                throw new InvalidDataException(Resources.RegenrasterKeineWerte);
            }
            var regSum = BaseEntity.CreateEntity<RegenrasterSummeDO>();
            regSum.Name = Resources.RasterbildSumme;
            var raster = rasterComplete.ToEvdaniaRaster(X_Verschiebung, Y_Verschiebung);
            // The raster is stored as Esri ASCII bytes; MinCol and MinRow place this partial
            // window inside the full grid.
            regSum.Inhalt = raster.ToEsriAscii().ToArray();
            regSum.MinCol = raster.MinCol;
            regSum.MinRow = raster.MinRow;
            evdaniaSystem.AddNew(regSum);
        }

        public Bitmap ErzeugeHintergrundRasterBitmap(DateTime beginTime, DateTime endTime)
        {
            if (!Directory.Exists(AbsoluterVerzeichnisPfad))
            {
                throw new DirectoryNotFoundException(string.Format(Resources.RegenrasterVerzeichnisExistiertNicht,
                    AbsoluterVerzeichnisPfad));

            }
            GetBoundingBox();
            // Unlike GetEvdaniaRaster, this reads the whole grid and does not force the box to be
            // recomputed.
            Repository.Read(beginTime, endTime);
            var rasterComplete = Repository.GetCumulativeRaster();
            if (rasterComplete == null)
            {
                throw new InvalidDataException(Resources.RegenrasterKeineWerte);
            }
            return rasterComplete.GenerateBitmap();
        }

        /// <summary>
        /// Forces fresh bounds, reads only the extended window and returns the cumulative raster in
        /// the project's coordinate system.
        /// </summary>
        public EvdaniaRaster GetEvdaniaRaster(DateTime beginTime, DateTime endTime)
        {
            if (!Directory.Exists(AbsoluterVerzeichnisPfad))
            {
                throw new DirectoryNotFoundException(string.Format(Resources.RegenrasterVerzeichnisExistiertNicht,
                    AbsoluterVerzeichnisPfad));
            }
            GetBoundingBox(true);
            Repository.Read(beginTime, endTime, MinSpalteExt, MaxSpalteExt, MinReiheExt, MaxReiheExt);
            return ErzeugeHintergrundRasterAlsEvdaniaRaster(Repository);
        }

        /// <summary>
        /// Reads the same extended window as GetEvdaniaRaster and returns the rain data the
        /// repository collected for it.
        /// </summary>
        public List<RegenrasterRepository.RainData> GetMaxValues(DateTime beginTime, DateTime endTime)
        {
            if (!Directory.Exists(AbsoluterVerzeichnisPfad))
            {
                throw new DirectoryNotFoundException(string.Format(Resources.RegenrasterVerzeichnisExistiertNicht,
                    AbsoluterVerzeichnisPfad));
            }
            GetBoundingBox(true);
            Repository.Read(beginTime, endTime, MinSpalteExt, MaxSpalteExt, MinReiheExt, MaxReiheExt);
            return Repository.GetAllRainData();
        }

    #endregion

    #region Regenrasterzellen

    /// <summary>
    /// Cells of the last ErzeugeZellen call; each call replaces the list.
    /// </summary>
    private List<Regenrasterzelle> zellen = null;

    public void ErzeugeZellen(HystemParametersatzDO hyspar, bool mitHintergrundraster = true)
    {
        // Uses the period of the parameter set itself.
        ErzeugeZellen(hyspar.SimulationAnfang, hyspar.SimulationEnde, hyspar, mitHintergrundraster);
    }
   
    public void ErzeugeZellen(DateTime beginTime, DateTime endTime, HystemParametersatzDO hyspar, bool mitHintergrundraster = true)
    {
        // The import start notification is paired with NotifyImportBeendet in the finally block.
        evdaniaSystem.NotifyImportStartet();
        // The simulation period of the hyspar is replaced temporarily for the cell construction
        // and restored at the end, also if an exception occurs in between.
        DateTime tempBegin = hyspar.SimulationAnfang, tempEnd = hyspar.SimulationEnde;
        hyspar.SimulationAnfang = beginTime;
        hyspar.SimulationEnde = endTime;
        try
        {
        zellen = new List<Regenrasterzelle>();
        // Uses the cached bounds if present; the read is limited to the extended window.
        GetBoundingBox();
        Repository.Read(beginTime, endTime, MinSpalteExt, MaxSpalteExt, MinReiheExt, MaxReiheExt);            

        // Areas are indexed by their centroid as point envelopes, missing coordinates as 0. The
        // quadtree query only yields candidates, and FlaecheInZelle makes the exact test.
        var TreeFl = new Quadtree<FlaecheDO>();
        foreach (FlaecheDO fl in evdaniaSystem.GetEnum<FlaecheDO>())
        {
            Envelope env = new Envelope(fl.SchwerpunktXKoordinate.GetValueOrDefault(), fl.SchwerpunktXKoordinate.GetValueOrDefault(), fl.SchwerpunktYKoordinate.GetValueOrDefault(), fl.SchwerpunktYKoordinate.GetValueOrDefault());
            TreeFl.Insert(env, fl);
        }

        Quadtree<AussengebietDO> TreeAg = new Quadtree<AussengebietDO>();
        foreach (AussengebietDO ag in evdaniaSystem.GetEnum<AussengebietDO>())
        {
            // An outer catchment without its own coordinates stops the whole cell construction
            // with an exception.
            if (!ag.XKoordinate.HasValue || !ag.YKoordinate.HasValue)
                throw new EvdaniaNoCoordinatsException(string.Format(Resources.AgKeineKoordRasterKeinRasterZellen, ag.Name));
            else
            {
                Envelope env = new Envelope(ag.XKoordinate.Value, ag.XKoordinate.Value, ag.YKoordinate.Value, ag.YKoordinate.Value);
                TreeAg.Insert(env, ag);
            }
        }

        Quadtree<RegenschreiberDO> TreeRs = new Quadtree<RegenschreiberDO>();
        foreach (RegenschreiberDO rs in evdaniaSystem.GetEnum<RegenschreiberDO>())
        {
            // Rain gauges without coordinates are left out of the index and so never assigned.
            if (rs.XKoordinate != null && rs.YKoordinate != null)
            {
                Envelope env = new Envelope(rs.XKoordinate.Value, rs.XKoordinate.Value, rs.YKoordinate.Value, rs.YKoordinate.Value);
                TreeRs.Insert(env, rs);
            }
        }

        // Only the core bounds are scanned, not the extended window; both ends are inclusive.
        for (int col = MinSpalte; col <= MaxSpalte; col++)
        {
            for (int row = MinReihe; row <= MaxReihe; row++)
            {
                var env = GetCellEnvelope(col, row);
                List<FlaecheDO> Fl = TreeFl.Query(env).ToList();
                List<AussengebietDO> Ag = TreeAg.Query(env).ToList();
                List<RegenschreiberDO> Rs = TreeRs.Query(env).ToList();
                var Fl2 = Fl.Where(f => this.FlaecheInZelle(f, env.MinX, env.MaxX, env.MinY, env.MaxY)).ToList();
                var Ag2 = Ag.Where(a => this.AussengebietInZelle(a, env.MinX, env.MaxX, env.MinY, env.MaxY)).ToList();
                var Rs2 = Rs.Where(r => this.RegenschreiberInZelle(r, env.MinX, env.MaxX, env.MinY, env.MaxY)).ToList();

                // Cells containing no area, outer catchment or rain gauge are skipped and get no
                // rain series.
                if (Fl2.Any() || Ag2.Any() || Rs2.Any())
                {
                    // The cell point is the cell centre: column 12 with cell 1000 lies at origin +
                    // shift + 12500.
                    var rgz = new Regenrasterzelle(this.evdaniaSystem, beginTime, endTime, Repository.Interval, Fl2, Ag2,
                      X_Koordinate + X_Verschiebung + (col * Zellengroesse + 0.5 * Zellengroesse),
                      Y_Koordinate + Y_Verschiebung + (row * Zellengroesse + 0.5 * Zellengroesse),
                      col, row, hyspar);
                    Repository.FillRain(col, row, rgz.regenreihe);
                    zellen.Add(rgz);
                }
            }
        }
        if (zellen.Any())
        {
            List<KeyValuePair<double, double>> data = new List<KeyValuePair<double, double>>();

            foreach (Regenrasterzelle rgz in zellen)
            {
                // Each cell contributes the sum of its rain values (missing values count as 0)
                // together with its area size as weight.
                data.Add(new KeyValuePair<double, double>(rgz.regenreihe.Niederschlag.Sum(n => n.Value.GetValueOrDefault()), rgz.Flaechengroesse));
            }

            // Two cells with 10 and 20 mm and areas 1 and 3 give Max 20, mean 15 and weighted mean
            // (10 + 60) / 4 = 17.5. A total area of 0 gives a weighted mean of 0, and without
            // cells the statistics stay unchanged.
            RegensummeMax = data.Max(n => n.Key);
            RegensummeMittel = data.Sum(n => n.Key) / data.Count;
            double summeFlaechengroesse = data.Sum(k => k.Value);
            RegensummeGewMittel = Math.Abs(summeFlaechengroesse) > 0 ? data.Sum(n => n.Key * n.Value) / (summeFlaechengroesse) : 0;
            if (mitHintergrundraster && !IsHeOnlineSim)
            {
                ErzeugeRegenrasterSumme(Repository);
            }
        }

        }
        finally
        {
            // Restores the parameter set's period and closes the import notification, even after
            // an exception such as a missing coordinate.
            hyspar.SimulationAnfang = tempBegin;
            hyspar.SimulationEnde = tempEnd;
            evdaniaSystem.NotifyImportBeendet(true);
        }
    }

    #endregion


        #region Rasterinformation

        /// <summary>
        /// Label of row first, then column, built from the localized abbreviations.
        /// </summary>
        public static String GetLabelText(int reihe, int spalte)
        {
            return String.Format("{0}{1}_{2}{3}", Resources.ZeileAbk, reihe, Resources.SpalteAbk, spalte);
        }

        int Ext
        {
            get
            {
                // Extension is in kilometres and the cell size in metres: 10 km with 1000 m cells
                // gives 10 cells, truncated to int. A cell size of 0 gives 0.
                return (int)(Math.Abs(Zellengroesse) > 0 ? 1000 * Extension / Zellengroesse : 0);
            }
        }
        /// <summary>
        /// die Grenzen des sichtbaren Bereichs mit Sichtbereich in Spalte, Reihe
        /// </summary>
        public Int32 MinSpalte { get; private set; }
        public Int32 MaxSpalte { get; private set; }
        public Int32 MinReihe { get; private set; }
        public Int32 MaxReihe { get; private set; }
        /// <summary>
        /// The extended bounds are clamped to the grid: MinSpalte 5 with Ext 10 gives 0, and
        /// MaxSpalte 895 with Ext 10 and 900 columns gives 899. With zero columns the upper bound
        /// becomes -1.
        /// </summary>
        public Int32 MinSpalteExt
        {
            get
            {
                int minSpalteExt = MinSpalte - Ext;
                if (minSpalteExt < 0) return 0;
                return minSpalteExt;
            }
        }
        public Int32 MaxSpalteExt
        {
            get
            {
                int maxSpalteExt = MaxSpalte + Ext;
                if (maxSpalteExt >= Spalten) return Spalten - 1;
                return maxSpalteExt;
            }
        }
        public Int32 MinReiheExt
        {
            get
            {
                int minReiheExt = MinReihe - Ext;
                if (minReiheExt < 0) return 0;
                return minReiheExt;
            }
        }
        public Int32 MaxReiheExt
        {
            get
            {
                int maxReiheExt = MaxReihe + Ext;
                if (maxReiheExt >= Reihen) return Reihen - 1;
                return maxReiheExt;
            }
        }



        #endregion


    #region Projekt
    public bool HasGeographicalData
    {
      get
      {
        // An origin with X or Y exactly 0 counts as no geographic data, as do a cell size or grid
        // count that is not positive.
        return X_Koordinate != 0 && Y_Koordinate != 0 && Zellengroesse > 0 && Reihen > 0 && Spalten > 0;
      }
    }

    #endregion

    public RegenreiheDO CreateRegenreihe(int zeile, int spalte)
    {
      // Row and column numbers below 1 yield null without touching the repository.
      if (zeile < 1 || spalte < 1)
      {
        return null;
      }
      var regreihe = new RegenreiheDO();
      regreihe.Name = string.Format("Z{0}_S{1}", zeile, spalte);
      regreihe.Datenreihe = new List<EvdaniaKeyValuePair<DateTime, double?>>();
      // The full period is read only if the repository holds no rasters yet; otherwise the rasters
      // already read, possibly only a window, are used.
      if (!Repository.HasRasters)
      {
        Repository.Read(Beginn, Ende);
      }
      regreihe.PrepareAddDatensatz();
      // The repository takes column first, then row.
      Repository.FillRain(spalte, zeile, regreihe);
      if (regreihe.Datenreihe.Count > 1)
      {
        // Intervall
        TimeSpan ts = regreihe.Datenreihe[1].Key - regreihe.Datenreihe[0].Key;
        // The interval is the gap between the first two timestamps (10:00 and 10:05 give 5
        // minutes). With fewer than two values, interval, start and end stay unset.
        regreihe.Intervallbreite = (int)ts.TotalMinutes;
        regreihe.Regenbeginn = regreihe.Datenreihe[0].Key;
        regreihe.Regenende = regreihe.Datenreihe[regreihe.Datenreihe.Count - 1].Key;

      }
      return regreihe;
    }



  }
}
