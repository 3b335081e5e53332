/*
 * Models an abstract storage basin node, described by a height-to-surface table (Tabelle) plus
 * fill height, full volume, overflow area and evaporation values. Most setters compare the new
 * value, call SetModified on a change and raise started/changed/finished notifications; the
 * Tabelle and NameTabelle setters skip SetModified. Long-term values live in a SchachtLangzeitExt
 * that the wrapper properties read from a shared StandardObjekt until the first write creates an
 * own instance. Static validation rules check the table against Sohlhoehe and Gelaendehoehe. They
 * run from the Tabelle and Ueberstauflaeche setters and from Validate. Helper methods can align
 * Gelaendehoehe to the table top or build a simple table from a volume.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;
using Evdania.Extran.Data;
using Evdania.Extran.Database;
using System.Xml.Serialization;
using Evdania.Business.Framework;
using Evdania.Basestructures.Enums;
using Evdania.Basestructures;

namespace Evdania.Extran.Data.DataObjects
{
   	/// <summary>
	///<para>Die von SpeicherbauwerkDO abgeleiteten Objekte stellen alle im jeweiligen Kanalnetz zur Verfuegung stehenden Becken dar. Die notwendigen Eigenschaften eines Beckens, das Beckenvolumen und die Ueberstauflaeche, sind im Speicherbauwerk zusammengefasst.
	///</para>
	/// </summary>
	 [HEConnect(true)]
	[Description("")]
	[Serializable()]
	public abstract class SpeicherbauwerkDO : KnotenMitAussengebietDO, ITabelle, ISchachtLangzeitExt, Evdania.Business.Framework.IExtendedObject
	{
		// Filling "SchachtLangzeitExt" infrastructure	  from Asset "SpeicherbauwerkDO"
		protected SchachtLangzeitExt m_SchachtLangzeitExt;
		/// <summary>
		/// Keys are heights above the bottom and values are surfaces. The checks below treat the
		/// first entry as the bottom (key 0) and the last entry as the top of the basin, so entries
		/// are expected in ascending key order.
		/// </summary>
		protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_Tabelle;
		protected FullyObservableCollection<EvdaniaKeyValuePair<double, double>> m_TabelleOld;
		/// <summary>
		/// Six table checks, each returning true when the table passes. Failing max height,
		/// ordering, negative surface or reaching ground level is an error. A first height other
		/// than 0 or a surface below 1 is only a warning. The rule is evaluated against the Tabelle
		/// property.
		/// </summary>
		public static ValidationRule<SpeicherbauwerkDO> ruleSpeicherbauwerkTabelle = new ValidationRule<SpeicherbauwerkDO>(
			entity => ruleSpeicherbauwerkTabelle.Validate(entity, entity.Tabelle),
			new CheckElement[]{
			new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckMaxHoehe(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_Tabelle_ConditionValidator1"), Typ = ValidationType.Error, Category = "Extran"}, 
			new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckHoehen(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_Tabelle_ConditionValidator2"), Typ = ValidationType.Error, Category = "Extran"}, 
			new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckOberflaechen(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_Tabelle_ConditionValidator3"), Typ = ValidationType.Error, Category = "Extran"}, 
			new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckMinHoehe(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_Tabelle_ConditionValidator4"), Typ = ValidationType.Warning, Category = "Extran"}, 
			new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckHoehenBisGOK(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_Tabelle_ConditionValidator5"), Typ = ValidationType.Error, Category = "Extran"}, 
			new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckOberflaechenWarn(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_Tabelle_ConditionValidator6"), Typ = ValidationType.Warning, Category = "Extran"}}, 
			"ruleSpeicherbauwerkTabelle".GetHashCode(), "Tabelle"); 
		protected string m_NameTabelle;
		protected double m_HoeheVollfuellung;
		protected double m_HoeheVollfuellungOld;
		protected bool m_Absetzwirkung;
		protected bool m_AbsetzwirkungOld;
		protected double? m_VolumenVollfuellung;
		protected double? m_VolumenVollfuellungOld;
		protected double? m_Ueberstauflaeche;
		protected double? m_UeberstauflaecheOld;

		/// <summary>
		/// Overflow area must be at least 0, with 0 itself allowed; a breach is reported as an
		/// error.
		/// </summary>
		public static ValidationRule<SpeicherbauwerkDO> ruleSpeicherbauwerkUeberstauflaeche = new ValidationRule<SpeicherbauwerkDO>(
			entity => ruleSpeicherbauwerkUeberstauflaeche.Validate(entity, entity.Ueberstauflaeche), 
			new CheckElement[]{new CheckDouble(){Lower = 0, IncludeBoundaries = true, Typ = ValidationType.Error, Category = "EXTRAN"}}, 
			"ruleSpeicherbauwerkUeberstauflaeche".GetHashCode(), "Ueberstauflaeche"); 
		protected double? m_Verdunstungsfaktor;
		protected double? m_VerdunstungsfaktorOld;
		protected double m_VerdunstungsVerlust;
		protected double? m_MaxVolumen;
		protected double m_VolumenTrocken;

		/// <summary>
		/// Class-level rule that fails as an error when the table has no entries. Validate and
		/// ValidateClass both run it.
		/// </summary>
		public static ValidationRule<SpeicherbauwerkDO> ruleSpeicherbauwerk = new ValidationRule<SpeicherbauwerkDO>(
			entity => ruleSpeicherbauwerk.Validate(entity, entity.Name),
			new CheckElement[]{new CheckCondition<SpeicherbauwerkDO>(){Condition = Me => Me.CheckTabWerteVorhanden(), Message = SpeicherbauwerkDO.GetResourceString("SpeicherbauwerkDO_CV_ConditionClassValidator1"), Typ = ValidationType.Error, Category = "EXTRAN"}}, 
			"ruleSpeicherbauwerk".GetHashCode(), "");

		/// <summary>
		/// The base extensions are filled first. The long-term extension is replaced only when the
		/// SchachtLangzeitExt table holds a row for this Id; otherwise the current extension stays
		/// as it is.
		/// </summary>
		public override void FillExtensionsFromDB(Dictionary<string, Dictionary<int, DataRow>> myExtTables)
		{
			base.FillExtensionsFromDB(myExtTables);
			if (myExtTables.ContainsKey("SchachtLangzeitExt")
				&& myExtTables["SchachtLangzeitExt"].ContainsKey(Id))
			{
				DataRow record = myExtTables["SchachtLangzeitExt"][Id];
				// Drops the old instance from Extensions before it is replaced, so the list does
				// not keep a stale extension for this node.
				if (m_SchachtLangzeitExt != null)
				{
                    Extensions.Remove(m_SchachtLangzeitExt);
				}
				m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
                // A null row leaves the new extension with whatever its constructor set.
                if (record != null)
				{
                    m_SchachtLangzeitExt.ReadFromDataRow<DBModelAttribute>(record);
				}
			}
		}
		/// <summary>
		/// Swaps the extension object and keeps Extensions in step. Passing the instance already
		/// held removes it and adds it back, so it ends up in the list exactly once.
		/// </summary>
		public void SetSchachtLangzeitExt(SchachtLangzeitExt ext)
		{
			if (m_SchachtLangzeitExt != null && Extensions.Contains(m_SchachtLangzeitExt))
            {
                Extensions.Remove(m_SchachtLangzeitExt);
			}
			if (!Extensions.Contains(ext))
			{
				Extensions.Add(ext);
			}
			m_SchachtLangzeitExt = ext;
		}
		[Description("Zulässiges Überstauvolumen gemäß Arbeitshilfe Abwasser")]
		[EvdaniaMetaData("SchachtLangzeitExt_ZulUeberstauvolumen", 3, true, true, false, false, false, -1, true)]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		public double? SchachtLangzeitExt_ZulUeberstauvolumen
		{
			get
			{
				// Reading never creates a per-node instance. The field is pointed at the shared
				// StandardObjekt, so an unset node reports the default values.
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.ZulUeberstauvolumen;
			}
			set
			{
				// Writing first gives the node its own instance, so a write never changes the
				// shared StandardObjekt that other nodes read. This replacement happens even when
				// the value turns out to be unchanged.
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				// Only a real change marks the object modified.
				if (m_SchachtLangzeitExt.ZulUeberstauvolumen != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.ZulUeberstauvolumen = value;
                    // PropertyChanged is raised only when the system is an ExtranSystem with
                    // IsGips set; otherwise the change is stored silently.
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_ZulUeberstauvolumen");
                    }
                }
			}
		}
		[Description("Zulässige Überflutungshäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser")]
		[EvdaniaMetaData("SchachtLangzeitExt_ZulUeberflutungshaeufigkeit", 3, true, true, true, false, false, -1, true)]
		[Unit("Häufigkeit", "1/a", "")]
		public double? SchachtLangzeitExt_ZulUeberflutungshaeufigkeit
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.ZulUeberflutungshaeufigkeit;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				// Same default-on-read and own-instance-on-write pattern as the surrounding
				// long-term properties.
				if (m_SchachtLangzeitExt.ZulUeberflutungshaeufigkeit != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.ZulUeberflutungshaeufigkeit = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_ZulUeberflutungshaeufigkeit");
                    }
                }
			}
		}
		[Description("Zulässige Überstauhäufigkeit gemäß DWA Arbeitsblatt 118 und Arbeitshilfe Abwasser")]
		[EvdaniaMetaData("SchachtLangzeitExt_ZulUeberstauhaeufigkeit", 3, true, true, true, false, false, -1, true)]
		[Unit("Häufigkeit", "1/a", "")]
		public double? SchachtLangzeitExt_ZulUeberstauhaeufigkeit
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.ZulUeberstauhaeufigkeit;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				if (m_SchachtLangzeitExt.ZulUeberstauhaeufigkeit != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.ZulUeberstauhaeufigkeit = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_ZulUeberstauhaeufigkeit");
                    }
                }
			}
		}
		[Description("")]
		[EvdaniaMetaData("SchachtLangzeitExt_Bebauungsklasse", -1, false, false, false, false, false, -1, true)]
		public EBebauungsklasse SchachtLangzeitExt_Bebauungsklasse
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.Bebauungsklasse;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				if (m_SchachtLangzeitExt.Bebauungsklasse != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.Bebauungsklasse = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_Bebauungsklasse");
                    }
                }
			}
		}
		/// <summary>
		/// Plain int, so an unset node reads the default object's class rather than null.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("SchachtLangzeitExt_HydrZustandsklasse", -1, false, true, false, false, false, -1, true)]
		public int SchachtLangzeitExt_HydrZustandsklasse
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.HydrZustandsklasse;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				if (m_SchachtLangzeitExt.HydrZustandsklasse != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.HydrZustandsklasse = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_HydrZustandsklasse");
                    }
                }
			}
		}
		[Description("")]
		[EvdaniaMetaData("SchachtLangzeitExt_Bezugsniveau", 3, true, true, false, false, false, -1, true)]
		[Unit("m_NN", "m NN", "Meter über Normalnull ")]
		public double? SchachtLangzeitExt_Bezugsniveau
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.Bezugsniveau;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				// Nullable comparison: null to null counts as no change, and null to any number
				// counts as a change.
				if (m_SchachtLangzeitExt.Bezugsniveau != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.Bezugsniveau = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_Bezugsniveau");
                    }
                }
			}
		}
		[Description("")]
		[EvdaniaMetaData("SchachtLangzeitExt_Bagatellgrenze", 3, true, true, false, false, false, -1, true)]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		public double? SchachtLangzeitExt_Bagatellgrenze
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.Bagatellgrenze;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				if (m_SchachtLangzeitExt.Bagatellgrenze != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.Bagatellgrenze = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_Bagatellgrenze");
                    }
                }
			}
		}
		[Description("")]
		[EvdaniaMetaData("SchachtLangzeitExt_Risikoklasse", -1, true, true, false, false, true, -1, true)]
		public string SchachtLangzeitExt_Risikoklasse
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.Risikoklasse;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				// String inequality compares content, so assigning an equal string does not mark
				// the object modified.
				if (m_SchachtLangzeitExt.Risikoklasse != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.Risikoklasse = value;
                    if ((EvdaniaSystem as ExtranSystem)?.IsGips ?? false)
                    {
                        NotifyPropertyChanged("SchachtLangzeitExt_Risikoklasse");
                    }
                }
			}
		}
        /// <summary>
        /// Gibt die Datenbankhilfe Id zurück.
        /// </summary>
        public override int GetHelpId()
        {
            // Always 0 for this type.
            return 0; 
        }

		protected SpeicherbauwerkDO() : 
				base()
		{
			// Assigning through the setter runs the table rule once on the empty table. Every
			// check in that rule returns true for an empty table.
			Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>();
		}

		[Description("Key: Höhe(ab Sohle) [m], Value: Oberfläche [m²]")]
		[EvdaniaMetaData("SpeicherbauwerkDO_Tabelle", -1, false, true, false, false, false, -1, true)]
		public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> Tabelle
		{
			get
			{
				return m_Tabelle;
			}
			set
			{
				var changed = false;
				// Reference comparison: only assigning a different collection counts as a change.
				// Editing entries inside the current collection does not pass through this setter.
				if (value != m_Tabelle)
				{
					m_Tabelle = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("Tabelle");
				}
                                // Runs on every assignment, even an unchanged one, and its result
                                // is discarded here. No SetModified call is made for a new table.
                                ruleSpeicherbauwerkTabelle.IsValid(this);
                                if (changed)
                                {
                                        NotifyPropertyChanged("Tabelle");
                                        NotifyPropertyChangedFinished("Tabelle");
                                }
			}
		}

		/// <summary>
		/// Name der Tabelle.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("SpeicherbauwerkDO_NameTabelle", -1, false, false, false, false, false, -1, true)]
		public string NameTabelle
		{
			get
			{
				return m_NameTabelle;
			}
			set
			{
				var changed = false;
				if (value != m_NameTabelle)
				{
					m_NameTabelle = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("NameTabelle");
				}
				if (changed)
				{
					NotifyPropertyChanged("NameTabelle");
                    NotifyPropertyChangedFinished("NameTabelle");
				}
			}
		}

		/// <summary>
		/// Höhe bei Vollfüllung
		/// </summary>
		[Description("Höhe bei Vollfüllung")]
		[Unit("m_NN", "m NN", "Meter über Normalnull ")]
		[ResultOutput("double")]
		[DBModel("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_HoeheVollfuellung", 3, false, true, true, false, false, -1, true)]
		public double HoeheVollfuellung
		{
			get
			{
				return m_HoeheVollfuellung;
			}
			set
			{
				var changed = false;
				// Rounded to 3 decimals before comparing. With 12.345 stored, assigning 12.3454
				// rounds to 12.345 and is treated as no change.
				value = Math.Round(value, 3);
				if (value != m_HoeheVollfuellung)
				{
					this.SetModified(); 
					m_HoeheVollfuellung = Math.Round(value, 3);
					changed = true;
				}
				if (changed)
				{
				    NotifyPropertyChangedStarted("HoeheVollfuellung");
				}
				if (changed)
				{
					NotifyPropertyChanged("HoeheVollfuellung");
                    NotifyPropertyChangedFinished("HoeheVollfuellung");
				}
			}
		}

		/// <summary>
		/// Absetzwirkung.
		/// </summary>
		[Description("Absetzwirkung")]
		[ResultOutput("bool")]
		[DBModel("bool")]
		[EvdaniaMetaData("SpeicherbauwerkDO_Absetzwirkung", -1, false, true, false, false, false, -1, true)]
		public bool Absetzwirkung
		{
			get
			{
				return m_Absetzwirkung;
			}
			set
			{
				var changed = false;
				if (value != m_Absetzwirkung)
				{
					this.SetModified(); 
					m_Absetzwirkung = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("Absetzwirkung");
				}
				if (changed)
				{
					NotifyPropertyChanged("Absetzwirkung");
                    NotifyPropertyChangedFinished("Absetzwirkung");
				}
			}
		}

		/// <summary>
		/// Volumen bei Vollfüllung
		/// </summary>
		[Description("Volumen bei Vollfüllung")]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		[ResultOutput("double")]
		[DBModel("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_VolumenVollfuellung", 3, true, true, true, false, false, -1, true)]
		public double? VolumenVollfuellung
		{
			get
			{
				return m_VolumenVollfuellung;
			}
			set
			{
				var changed = false;
				// Null skips rounding and is stored as is; null over null is no change.
				if (value != null)
				{
					value = Math.Round(value.Value, 3);
				}
				if (value != m_VolumenVollfuellung)
				{
					this.SetModified(); 
					m_VolumenVollfuellung = value == null ? value : Math.Round(value.Value, 3);
					changed = true;
				}
				if (changed)
				{
				    NotifyPropertyChangedStarted("VolumenVollfuellung");
				}
				if (changed)
				{
					NotifyPropertyChanged("VolumenVollfuellung");
                    NotifyPropertyChangedFinished("VolumenVollfuellung");
				}
			}
		}

		/// <summary>
		/// Überstaufläche, d.h. Fläche, die für überstauendes Wasser zur Verfügung steht
		/// </summary>
		[Description("Überstaufläche, d.h. Fläche, die für überstauendes Wasser zur Verfügung steht")]
		[Unit("qm", "qm", "Quadratmeter")]
		[ResultOutput("double")]
		[DBModel("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_Ueberstauflaeche", -1, true, true, false, false, false, -1, true)]
		public double? Ueberstauflaeche
		{
			get
			{
				return m_Ueberstauflaeche;
			}
			set
			{
				var changed = false;
				if (value != m_Ueberstauflaeche)
				{
					this.SetModified(); 
					m_Ueberstauflaeche = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("Ueberstauflaeche");
				}
				// Checks the non-negative rule on every assignment, changed or not.
				ruleSpeicherbauwerkUeberstauflaeche.IsValid(this);
				if (changed)
				{
					NotifyPropertyChanged("Ueberstauflaeche");
                    NotifyPropertyChangedFinished("Ueberstauflaeche");
				}
			}
		}

		/// <summary>
		/// Verdunstungsfaktor.
		/// </summary>
		[Description("Verdunstungsfaktor")]
		[ResultOutput("double")]
		[DBModel("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_Verdunstungsfaktor", -1, true, true, false, false, false, -1, true)]
		public double? Verdunstungsfaktor
		{
			get
			{
				return m_Verdunstungsfaktor;
			}
			set
			{
				var changed = false;
				// Unlike the fill values, this factor is stored without rounding.
				if (value != m_Verdunstungsfaktor)
				{
					this.SetModified(); 
					m_Verdunstungsfaktor = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("Verdunstungsfaktor");
				}
				if (changed)
				{
					NotifyPropertyChanged("Verdunstungsfaktor");
                    NotifyPropertyChangedFinished("Verdunstungsfaktor");
				}
			}
		}

		/// <summary>
		/// Kalkulierter Verlust des Volumens durch Verdunstung im Becken.
		/// </summary>
		[Description("")]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		[ResultOutput("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_VerdunstungsVerlust", -1, false, true, false, false, false, -1, true)]
		public double VerdunstungsVerlust
		{
			get
			{
				return m_VerdunstungsVerlust;
			}
			set
			{
				var changed = false;
				// Exact double comparison, so tiny differences from repeated calculations still
				// count as a change and mark the object modified.
				if (value != m_VerdunstungsVerlust)
				{
					this.SetModified(); 
					m_VerdunstungsVerlust = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("VerdunstungsVerlust");
				}
				if (changed)
				{
					NotifyPropertyChanged("VerdunstungsVerlust");
                    NotifyPropertyChangedFinished("VerdunstungsVerlust");
				}
			}
		}

		/// <summary>
		/// Max Volumen im Becken. 
		/// </summary>
		[Description("Maximales Volumen")]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		[ResultOutput("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_MaxVolumen", -1, true, false, false, false, false, -1, true)]
		public double? MaxVolumen
		{
			get
			{
				return m_MaxVolumen;
			}
			set
			{
				var changed = false;
				if (value != m_MaxVolumen)
				{
					this.SetModified(); 
					m_MaxVolumen = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("MaxVolumen");
				}
				if (changed)
				{
					NotifyPropertyChanged("MaxVolumen");
                    NotifyPropertyChangedFinished("MaxVolumen");
				}
			}
		}

		/// <summary>
		/// Becken trockenfallend. 
		/// </summary>
		[Description("")]
		[Unit("cbm", "cbm", "Kubikmeter ")]
		[ResultOutput("double")]
		[EvdaniaMetaData("SpeicherbauwerkDO_VolumenTrocken", -1, false, false, false, false, false, -1, true)]
		public double VolumenTrocken
		{
			get
			{
				return m_VolumenTrocken;
			}
			set
			{
				var changed = false;
				if (value != m_VolumenTrocken)
				{
					this.SetModified(); 
					m_VolumenTrocken = value;
					changed = true;
				}
				if (changed)
				{
					NotifyPropertyChangedStarted("VolumenTrocken");
				}
				if (changed)
				{
					NotifyPropertyChanged("VolumenTrocken");
                    NotifyPropertyChangedFinished("VolumenTrocken");
				}
			}
		}

		public bool CheckMaxHoehe()
		{
			if (m_Tabelle == null || m_Tabelle.Count == 0)
			{
				return true;
			}
			var maxHoehe = this.m_Tabelle[this.m_Tabelle.Count - 1].Key;
			// The top of the table in absolute height is Sohlhoehe plus the last key. Example:
			// Sohlhoehe 100, last key 3.5, Gelaendehoehe 103.2 gives 103.5 > 103.2, so the check
			// fails.
			if (Math.Round(maxHoehe + this.Sohlhoehe, 3) > Gelaendehoehe)
			{
				return false;
			}
			return true;
		}

                /// <summary>
                /// This type reports no result output, no model output and an empty result table
                /// name to the base class.
                /// </summary>
                protected override bool ResultOutput { get { return false; }}

        private void ExecuteDbCommandResult(DbCommand command)
		{ }
        protected override bool ModelOutput { get { return false; }}

        private void ExecuteDbCommandStamm(DbCommand command)
		{ }
                protected override string ResultTable { get { return string.Empty; }}

		/// <summary>
		/// Fails as soon as any surface is below 1. A value of 0.5 raises only this warning,
		/// because CheckOberflaechen accepts it.
		/// </summary>
		public bool CheckOberflaechenWarn()
		{
			if (m_Tabelle == null || m_Tabelle.Count == 0)
			{
				return true;
			}
			for (var i = 0; i < this.Tabelle.Count; i++)
			{
				if (this.Tabelle[i].Value < 1)
				{
					return false;
				}
			}
            return true;
        }
		/// <summary>
		/// The &amp;= operator does not short-circuit, so every rule is evaluated and records its
		/// outcome even after an earlier one has failed.
		/// </summary>
		public override bool Validate()
		{
			var isvalid1 = base.Validate();
			isvalid1 &= ruleSpeicherbauwerkTabelle.IsValid(this);
			isvalid1 &= ruleSpeicherbauwerkUeberstauflaeche.IsValid(this);
			isvalid1 &= ruleSpeicherbauwerk.IsValid(this);

			return isvalid1;
		}

		/// <summary>
		/// Only the class-level rule runs here, not the table or overflow-area rules.
		/// </summary>
		public override bool ValidateClass()
		{
			var isvalid1 = base.ValidateClass();
			isvalid1 &= ruleSpeicherbauwerk.IsValid(this);

			return isvalid1;
		}
		/// <summary>
		/// Heights must be non-negative and non-decreasing. Equal neighbours pass, such as the
		/// repeated height CreateVolumenTabelle writes when the surface steps down to 0.
		/// </summary>
		public bool CheckHoehen()
		{
			if (m_Tabelle == null)
			{
				return true;
			}
			if (this.m_Tabelle.Count == 0)
			{
				return true;
			}
			// The first entry is tested on its own because the loop starts at index 1.
			if (this.Tabelle[0].Key < 0)
			{
				return false;
			}
			for (int i = 1; i < this.Tabelle.Count; i++)
			{
				if (this.Tabelle[i].Key < this.Tabelle[i - 1].Key)
				{
					return false;
				}
				if (this.Tabelle[i].Key < 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Only negative surfaces fail; 0 is allowed.
		/// </summary>
		public bool CheckOberflaechen()
		{
			if (m_Tabelle == null || m_Tabelle.Count == 0)
			{
				return true;
			}
			for (int i = 0; i < this.Tabelle.Count; i++)
			{
				if (this.Tabelle[i].Value < 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Shifts the reference level by the same difference as the node's heights. A null
		/// Bezugsniveau stays null, because nullable addition yields null.
		/// </summary>
		public override void TransformHeigth(double heigthdiff)
		{
		    SchachtLangzeitExt_Bezugsniveau = SchachtLangzeitExt_Bezugsniveau + heigthdiff;
			base.TransformHeigth(heigthdiff);
		}

		public bool CheckMinHoehe()
		{
			if (m_Tabelle == null || m_Tabelle.Count == 0)
			{
				return true;
			}
			var minHoehe = this.m_Tabelle[0].Key;
			// The bottom entry must round to 0 at 3 decimals. Example: 0.0004 passes, while 0.001
			// fails and raises the warning.
			if (Math.Round(minHoehe, 3) != 0)
			{
				return false;
			}
			return true;
		}

		public bool CheckHoehenBisGOK()
		{
			if (m_Tabelle == null || m_Tabelle.Count == 0)
			{
				return true;
			}
			var maxHoehe = this.m_Tabelle[this.m_Tabelle.Count - 1].Key;
			// Together with CheckMaxHoehe, this means the table top must equal Gelaendehoehe at 3
			// decimals. Example: Sohlhoehe 100, last key 3.0, Gelaendehoehe 103.2 gives -0.2,
			// which fails here.
			maxHoehe = this.m_Tabelle[this.m_Tabelle.Count - 1].Key + Sohlhoehe;
			if (Math.Round(maxHoehe - Gelaendehoehe, 3) < 0)
			{
				return false;
			}
			return true;
		}


		/// <summary>
		/// Überprüft, ob die Tabelle belegt ist und gibt in diesem Fall true zurück
		/// </summary>
		/// <returns>true - Tabelle hat Werte, false - Tabelle hat keine Werte</returns>
		public virtual bool CheckTabWerteVorhanden()
		{
			if (Tabelle == null)
			{
				return false;
			}
			if (this.Tabelle.Count == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Moves ground level to the table top when the two differ at 3 decimals, and returns true
		/// only in that case. An empty or null table returns false and changes nothing.
		/// </summary>
		public bool SetGelaendehoehe()
		{
			if (m_Tabelle == null || m_Tabelle.Count == 0)
			{
				return false;
			}
			var maxHoehe = this.m_Tabelle[this.m_Tabelle.Count - 1].Key;
			var check = Math.Round(maxHoehe + this.Sohlhoehe, 3);

			// Example: Sohlhoehe 100, last key 3.5, Gelaendehoehe 103.2 gives 103.5, so
			// Gelaendehoehe becomes 103.5 and both height-to-ground checks then pass. The stored
			// value is the unrounded sum, while the comparison uses the rounded one.
			if (check > Gelaendehoehe || check < Gelaendehoehe)
			{
				Gelaendehoehe = maxHoehe + this.Sohlhoehe;
				return true;
			}

			return false;
		}
        /// <summary>
        /// Builds a table with a constant surface so that surface times height equals the given
        /// volume. The result is returned and not assigned to Tabelle.
        /// </summary>
        public FullyObservableCollection<EvdaniaKeyValuePair<double, double>> CreateVolumenTabelle(double volumen, double? volumenBisHoeheRelativ = null)
		{
			double maxHoehe = 0;
			if (!volumenBisHoeheRelativ.HasValue)
			{
				maxHoehe = Gelaendehoehe - Sohlhoehe;
			}
			else
			{
				maxHoehe = volumenBisHoeheRelativ.Value;
			}
			// A zero or negative height, for example ground at or below the bottom, returns null
			// instead of dividing by zero.
			if (maxHoehe <= 0)
			{
				return null;
			}
			// Example: volume 600, Sohlhoehe 100, Gelaendehoehe 105. Without a relative height the
			// height is 5 and the surface 120, giving (0,120),(5,120).
			var oberflaeche = volumen / maxHoehe;
			var liste = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>{new EvdaniaKeyValuePair<double, double>(0, oberflaeche), new EvdaniaKeyValuePair<double, double>(maxHoehe, oberflaeche)};
			// With a relative height of 3 for the same volume, the surface is 200. The table gets
			// (3,0) and (5,0) appended, so above the storage height the surface is 0 up to ground
			// level: (0,200),(3,200),(3,0),(5,0).
			if (maxHoehe < Gelaendehoehe - Sohlhoehe)
			{
				liste.Add(new EvdaniaKeyValuePair<double, double>(maxHoehe, 0));
				liste.Add(new EvdaniaKeyValuePair<double, double>(Gelaendehoehe - Sohlhoehe, 0));
			}
			return liste;
		}
        /// <summary>
        /// Entries are matched by position only and carry no substance identifier, so their order
        /// must follow the substance list that Startkonzentration sorts.
        /// </summary>
        public List<double> FrachtTrockenwetter { get; } = new List<double>();

        /// <summary>
        /// Anfangsinhalt des Speichers an einem Stoff (Trockenwetterfracht bei Simulationsbeginn);
        /// FrachtTrockenwetter steht in der Reihenfolge der Stoffliste der Simulation (nach Namen).
        /// </summary>
        public double Startkonzentration(int stoffId)
        {
            // All substances are re-read and sorted by name on every call.
            List<StoffgroesseDO> stoffe = System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(EvdaniaSystem.GetEnum<StoffgroesseDO>(), s => s.Name));
            int position = stoffe.FindIndex(s => s.Id == stoffId);
            // Returns 0 for an unknown id, or when FrachtTrockenwetter has fewer entries. Example:
            // substances A (Id 7) and B (Id 3) give Id 3 position 1, which reads
            // FrachtTrockenwetter[1], or 0 if only one value is stored.
            return position >= 0 && position < FrachtTrockenwetter.Count ? FrachtTrockenwetter[position] : 0;
        }

        public RisikoklasseDO SchachtLangzeitExt_RisikoklasseRef
		{
			get
			{
				if (m_SchachtLangzeitExt == null)
				{
					m_SchachtLangzeitExt = SchachtLangzeitExt.StandardObjekt;
				}
				return m_SchachtLangzeitExt.RisikoklasseRef;
			}
			set
			{
				if (m_SchachtLangzeitExt == null || m_SchachtLangzeitExt == SchachtLangzeitExt.StandardObjekt)
				{
					m_SchachtLangzeitExt = new SchachtLangzeitExt(this);
				}
				// Same own-instance-on-write pattern, but PropertyChanged is raised on every
				// change without the IsGips condition. No started or finished notifications are
				// sent.
				if (m_SchachtLangzeitExt.RisikoklasseRef != value)
				{
					this.SetModified();
					m_SchachtLangzeitExt.RisikoklasseRef = value;
					NotifyPropertyChanged("SchachtLangzeitExt_RisikoklasseRef");
				}
			}
		}
    }
}
