using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{

	#region Klassendefinition
	/// <summary>
	/// Basisklasse <c>LFZFlaeche</c> für Datenbankobjekt <c>LFZFlaeche</c> der Datenbank Projekt.
	/// </summary>
	[System.Serializable]

	[Description("")]
    [ResultOutput("LFZFlaeche", true)]
	
	public class LFZFlaeche : DatabaseEntity
	{

		#region Klassenattribute

		/// <summary>
		/// Das Feld Name repräsentiert die Datenbankspalte Name im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  string	   m_Name;
		/// <summary>
		/// Das Feld RegenBrutto repräsentiert die Datenbankspalte RegenBrutto im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_RegenBrutto;
		/// <summary>
		/// Das Feld RegenNetto repräsentiert die Datenbankspalte RegenNetto im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_RegenNetto;
		/// <summary>
		/// Das Feld Versickerung repräsentiert die Datenbankspalte Versickerung im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_Versickerung;
		/// <summary>
		/// Das Feld Verdunstung repräsentiert die Datenbankspalte Verdunstung im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_Verdunstung;
		/// <summary>
		/// Das Feld SonstigeVerluste repräsentiert die Datenbankspalte SonstigeVerluste im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_SonstigeVerluste;
		/// <summary>
		/// Das Feld Ablussbeiwert repräsentiert die Datenbankspalte Ablussbeiwert im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_Ablussbeiwert;
		/// <summary>
		/// Das Feld RegenBruttoN repräsentiert die Datenbankspalte RegenBruttoN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_RegenBruttoN;
		/// <summary>
		/// Das Feld RegenNettoN repräsentiert die Datenbankspalte RegenNettoN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_RegenNettoN;
		/// <summary>
		/// Das Feld VersickerungN repräsentiert die Datenbankspalte VersickerungN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_VersickerungN;
		/// <summary>
		/// Das Feld VerdunstungN repräsentiert die Datenbankspalte VerdunstungN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_VerdunstungN;
		/// <summary>
		/// Das Feld SonstigeVerlusteN repräsentiert die Datenbankspalte SonstigeVerlusteN im Datenbankobjekt
		/// LFZFlaeche
		/// </summary>
		protected  double	   m_SonstigeVerlusteN;
		/// <summary>
		/// Das Feld DiffN repräsentiert die Datenbankspalte DiffN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_DiffN;
		/// <summary>
		/// Das Feld Restvolumen repräsentiert die Datenbankspalte Restvolumen im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_Restvolumen;
		/// <summary>
		/// Das Feld RestvolumenN repräsentiert die Datenbankspalte RestvolumenN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_RestvolumenN;
		/// <summary>
		/// Das Feld Startvolumen repräsentiert die Datenbankspalte Startvolumen im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_Startvolumen;
		/// <summary>
		/// Das Feld StartvolumenN repräsentiert die Datenbankspalte StartvolumenN im Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_StartvolumenN;
		/// <summary>
		/// Das Feld SchneeEntferntVolumen repräsentiert die Datenbankspalte SchneeEntferntVolumen im
		/// Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_SchneeEntferntVolumen;
		/// <summary>
		/// Das Feld SchneeEntferntVolumenN repräsentiert die Datenbankspalte SchneeEntferntVolumenN im
		/// Datenbankobjekt LFZFlaeche
		/// </summary>
		protected  double	   m_SchneeEntferntVolumenN;
		/// <summary>
		/// Das Feld SchneeRestVolumen repräsentiert die Datenbankspalte SchneeRestVolumen im Datenbankobjekt
		/// LFZFlaeche
		/// </summary>
		protected  double	   m_SchneeRestVolumen;
		/// <summary>
		/// Das Feld SchneeRestVolumenN repräsentiert die Datenbankspalte SchneeRestVolumenN im Datenbankobjekt
		/// LFZFlaeche
		/// </summary>
		protected  double	   m_SchneeRestVolumenN;

		#endregion Klassenattribute

		#region Konstruktoren

		/// <summary>
		/// Builds the result record for one surface. The constructor also sets this instance as the
		/// surface's LFZFlaecheWerte, so the surface and its result stay linked both ways. Only
		/// name, id, size and surface type are copied here. All balance values start at zero and
		/// are filled in by the simulation.
		/// </summary>
		public LFZFlaeche(FlaecheDO flaeche)

		{
			flaeche.LFZFlaecheWerte = this;
			Name = flaeche.Name;
			// The id is read through BaseEntity, so the result row has the same key as the surface
			// it belongs to.
			Id = flaeche.Id;
			Groesse = flaeche.Groesse;
			// The type is set only here and FlaechenArt has no setter. HelperVerlustBilanz.Add
			// relies on this type to sort a surface into the paved or unpaved sums.
			m_FlaechenArt = flaeche.Typ;



		}
		public ETypFlaechenArt2 FlaechenArt
		{
			get { return this.m_FlaechenArt; }
		}
		/// <summary>
		/// Stays undefiniert until the constructor sets it. A surface of any type other than
		/// befestigt or unbefestigt only goes into the overall totals of HelperVerlustBilanz.
		/// </summary>
		ETypFlaechenArt2 m_FlaechenArt = ETypFlaechenArt2.NichtGesetzt;
		/// <summary>
		/// Turns the volumes (cbm) into depths (mm) and then works out the balance remainder DiffN.
		/// Call it only after all volumes are set. Nothing is recomputed by itself when a volume
		/// changes later.
		/// </summary>
		public void BerRegenWerte()
		{
			// With zero or negative size nothing is computed, and the mm values keep what they
			// held before. This avoids a division by zero.
			if (Groesse > 0.0)
			{
				// 1 mm of water over 1 ha is 10 cbm, so depth = volume / (Groesse * 10), with
				// Groesse in hectares. Example: 50 cbm on 2 ha gives 50 / 20 = 2.5 mm.
				double faktor = 10.0;
				// Reads the backing fields of the cbm values, which the setters have already
				// rounded to 2 decimals.
				RegenNettoN = m_RegenNetto / (Groesse * faktor);
				VerdunstungN = m_Verdunstung / (Groesse * faktor);
				VersickerungN = m_Versickerung / (Groesse * faktor);
				RestvolumenN = m_Restvolumen / (Groesse * faktor);
				StartvolumenN = m_Startvolumen / (Groesse * faktor);
				SonstigeVerlusteN = m_SonstigeVerluste / (Groesse * faktor);
				// The SchneeEntferntVolumenN setter rounds its result to 2 decimals. The other mm
				// results here are kept unrounded.
				SchneeRestVolumenN = m_SchneeRestVolumen / (Groesse * faktor);
				SchneeEntferntVolumenN = m_SchneeEntferntVolumen / (Groesse * faktor);
				// Water still held at the end is the remaining volume plus the snow left over plus
				// the snow cleared away. All three are taken out of the balance together.
				double restvolumenEndeSimulation = m_RestvolumenN + m_SchneeRestVolumenN + m_SchneeEntferntVolumenN;
				// Balance remainder in mm: gross rain plus start volume, minus what is held at the
				// end, minus net rain, evaporation, infiltration and other losses. Example: 10 + 1
				// - 2 - (5 + 2 + 1 + 0.5) = 0.5 mm. RegenBruttoN is not computed here, so it has
				// to be set before this method runs.
				DiffN = m_RegenBruttoN + m_StartvolumenN - restvolumenEndeSimulation - (m_RegenNettoN + m_VerdunstungN + m_VersickerungN + m_SonstigeVerlusteN);

			}

		}
		/// <summary>
		/// Area in hectares, as the factor 10 in BerRegenWerte assumes. It is plain state, with no
		/// change tracking and no notification.
		/// </summary>
		public double Groesse
		{ get; set; }

		/// <summary>
		/// Area times depth (ha·mm). HelperVerlustBilanz adds these products up and divides by the
		/// summed area, which gives an area-weighted mean depth.
		/// </summary>
		public double ProduktFlaecheBruttoNiederschlag
		{
			get
			{
				return Groesse * RegenBruttoN;
			}
		}
		public double ProduktFlaecheVersickerung
		{
			get
			{
				return this.Groesse * this.VersickerungN;
			}
		}
		public double ProduktFlaecheVerdunstung
		{
			get
			{
				return this.Groesse * this.VerdunstungN;
			}
		}
		public double ProduktSchneeEntferntVolumen
		{
			get
			{
				return this.Groesse * this.SchneeEntferntVolumenN;
			}
		}



		public double ProduktFlaecheSonstVerluste
		{
			get
			{
				return this.Groesse * this.SonstigeVerlusteN;
			}
		}


		#region Identitätsanfage
		/// <summary>
		/// Rückgabe der HelpId bzw. UI-Id für die Objekt-ID
		/// </summary>
		/// <returns></returns>
		override public int GetHelpId()
		{
			// Zero means this result object has no help or UI id.
			return 0;
		}

		#endregion Identitätsanfage

		#endregion Konstruktoren

		#region Felder

		/// <summary>
		/// Das Feld Name repräsentiert die Datenbankspalte Name im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("string")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
    [EvdaniaMetaData("LFZFlaeche_Name", -1, true, true, false, false, false, -1, true)]
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				// The same pattern holds for every property below. Only a real change marks the
				// entity modified and raises the notifications, in this order: Started, then
				// Changed, then Finished.
				bool shouldNotify = false;
				if( value != this.m_Name )
				{
					this.SetModified();
					m_Name = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("Name");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("Name");
					NotifyPropertyChangedFinished("Name");
				}
			}
		}


		/// <summary>
		/// Das Feld RegenBrutto repräsentiert die Datenbankspalte RegenBrutto im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_RegenBrutto", 2, false)]
		public double RegenBrutto
		{
			get
			{
				return m_RegenBrutto;
			}
			set
			{
				bool shouldNotify = false;
				// Rounds to 2 decimals before comparing, so a difference below 0.005 cbm neither
				// marks the entity modified nor raises a notification. The stored value is always
				// rounded.
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_RegenBrutto )
				{
					this.SetModified();
					m_RegenBrutto = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("RegenBrutto");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("RegenBrutto");
					NotifyPropertyChangedFinished("RegenBrutto");
				}
			}
		}


		/// <summary>
		/// Das Feld RegenNetto repräsentiert die Datenbankspalte RegenNetto im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_RegenNetto", 2, false)]
		public double RegenNetto
		{
			get
			{
				return m_RegenNetto;
			}
			set
			{
				bool shouldNotify = false;
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_RegenNetto )
				{
					this.SetModified();
					m_RegenNetto = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("RegenNetto");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("RegenNetto");
					NotifyPropertyChangedFinished("RegenNetto");
				}
			}
		}


		/// <summary>
		/// Das Feld Versickerung repräsentiert die Datenbankspalte Versickerung im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_Versickerung", 2, false)]
		public double Versickerung
		{
			get
			{
				return m_Versickerung;
			}
			set
			{
				bool shouldNotify = false;
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_Versickerung )
				{
					this.SetModified();
					m_Versickerung = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("Versickerung");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("Versickerung");
					NotifyPropertyChangedFinished("Versickerung");
				}
			}
		}


		/// <summary>
		/// Das Feld Verdunstung repräsentiert die Datenbankspalte Verdunstung im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_Verdunstung", 2, false)]
		public double Verdunstung
		{
			get
			{
				return m_Verdunstung;
			}
			set
			{
				bool shouldNotify = false;
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_Verdunstung )
				{
					this.SetModified();
					m_Verdunstung = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("Verdunstung");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("Verdunstung");
					NotifyPropertyChangedFinished("Verdunstung");
				}
			}
		}


		/// <summary>
		/// Das Feld SonstigeVerluste repräsentiert die Datenbankspalte SonstigeVerluste im Datenbankobjekt
		/// LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_SonstigeVerluste", 2, false)]
		public double SonstigeVerluste
		{
			get
			{
				return m_SonstigeVerluste;
			}
			set
			{
				bool shouldNotify = false;
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_SonstigeVerluste )
				{
					this.SetModified();
					m_SonstigeVerluste = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("SonstigeVerluste");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("SonstigeVerluste");
					NotifyPropertyChangedFinished("SonstigeVerluste");
				}
			}
		}


		/// <summary>
		/// Das Feld Ablussbeiwert repräsentiert die Datenbankspalte Ablussbeiwert im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
        [EvdaniaMetaData("LFZFlaeche_Ablussbeiwert", -1, false)]
		public double Ablussbeiwert
		{
			get
			{
				return m_Ablussbeiwert;
			}
			set
			{
				bool shouldNotify = false;
				// Unlike the cbm rain and loss values, this and the mm values below are stored
				// without rounding. Any change in a double counts as a change.
				if( value != this.m_Ablussbeiwert )
				{
					this.SetModified();
					m_Ablussbeiwert = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("Ablussbeiwert");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("Ablussbeiwert");
					NotifyPropertyChangedFinished("Ablussbeiwert");
				}
			}
		}


		/// <summary>
		/// Das Feld RegenBruttoN repräsentiert die Datenbankspalte RegenBruttoN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_RegenBruttoN", -1, false)]
		public double RegenBruttoN
		{
			get
			{
				return m_RegenBruttoN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_RegenBruttoN )
				{
					this.SetModified();
					m_RegenBruttoN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("RegenBruttoN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("RegenBruttoN");
					NotifyPropertyChangedFinished("RegenBruttoN");
				}
			}
		}


		/// <summary>
		/// Das Feld RegenNettoN repräsentiert die Datenbankspalte RegenNettoN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_RegenNettoN", -1, false)]
		public double RegenNettoN
		{
			get
			{
				return m_RegenNettoN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_RegenNettoN )
				{
					this.SetModified();
					m_RegenNettoN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("RegenNettoN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("RegenNettoN");
					NotifyPropertyChangedFinished("RegenNettoN");
				}
			}
		}


		/// <summary>
		/// Das Feld VersickerungN repräsentiert die Datenbankspalte VersickerungN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_VersickerungN", -1, false)]
		public double VersickerungN
		{
			get
			{
				return m_VersickerungN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_VersickerungN )
				{
					this.SetModified();
					m_VersickerungN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("VersickerungN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("VersickerungN");
					NotifyPropertyChangedFinished("VersickerungN");
				}
			}
		}


		/// <summary>
		/// Das Feld VerdunstungN repräsentiert die Datenbankspalte VerdunstungN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_VerdunstungN", -1, false)]
		public double VerdunstungN
		{
			get
			{
				return m_VerdunstungN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_VerdunstungN )
				{
					this.SetModified();
					m_VerdunstungN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("VerdunstungN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("VerdunstungN");
					NotifyPropertyChangedFinished("VerdunstungN");
				}
			}
		}


		/// <summary>
		/// Das Feld SonstigeVerlusteN repräsentiert die Datenbankspalte SonstigeVerlusteN im Datenbankobjekt
		/// LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_SonstigeVerlusteN", -1, false)]
		public double SonstigeVerlusteN
		{
			get
			{
				return m_SonstigeVerlusteN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_SonstigeVerlusteN )
				{
					this.SetModified();
					m_SonstigeVerlusteN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("SonstigeVerlusteN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("SonstigeVerlusteN");
					NotifyPropertyChangedFinished("SonstigeVerlusteN");
				}
			}
		}


		/// <summary>
		/// Das Feld DiffN repräsentiert die Datenbankspalte DiffN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_DiffN", -1, false)]
		public double DiffN
		{
			get
			{
				return m_DiffN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_DiffN )
				{
					this.SetModified();
					m_DiffN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("DiffN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("DiffN");
					NotifyPropertyChangedFinished("DiffN");
				}
			}
		}


		/// <summary>
		/// Das Feld Restvolumen repräsentiert die Datenbankspalte Restvolumen im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_Restvolumen", -1, false)]
		public double Restvolumen
		{
			get
			{
				return m_Restvolumen;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_Restvolumen )
				{
					this.SetModified();
					m_Restvolumen = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("Restvolumen");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("Restvolumen");
					NotifyPropertyChangedFinished("Restvolumen");
				}
			}
		}


		/// <summary>
		/// Das Feld RestvolumenN repräsentiert die Datenbankspalte RestvolumenN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_RestvolumenN", -1, false)]
		public double RestvolumenN
		{
			get
			{
				return m_RestvolumenN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_RestvolumenN )
				{
					this.SetModified();
					m_RestvolumenN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("RestvolumenN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("RestvolumenN");
					NotifyPropertyChangedFinished("RestvolumenN");
				}
			}
		}


		/// <summary>
		/// Das Feld Startvolumen repräsentiert die Datenbankspalte Startvolumen im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_Startvolumen", -1, false)]
		public double Startvolumen
		{
			get
			{
				return m_Startvolumen;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_Startvolumen )
				{
					this.SetModified();
					m_Startvolumen = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("Startvolumen");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("Startvolumen");
					NotifyPropertyChangedFinished("Startvolumen");
				}
			}
		}


		/// <summary>
		/// Das Feld StartvolumenN repräsentiert die Datenbankspalte StartvolumenN im Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_StartvolumenN", -1, false)]
		public double StartvolumenN
		{
			get
			{
				return m_StartvolumenN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_StartvolumenN )
				{
					this.SetModified();
					m_StartvolumenN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("StartvolumenN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("StartvolumenN");
					NotifyPropertyChangedFinished("StartvolumenN");
				}
			}
		}


		/// <summary>
		/// Das Feld SchneeEntferntVolumen repräsentiert die Datenbankspalte SchneeEntferntVolumen im
		/// Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("Schnee durch Räumung aus System entfernt")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_SchneeEntferntVolumen", 2, false)]
		public double SchneeEntferntVolumen
		{
			get
			{
				return m_SchneeEntferntVolumen;
			}
			set
			{
				bool shouldNotify = false;
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_SchneeEntferntVolumen )
				{
					this.SetModified();
					m_SchneeEntferntVolumen = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("SchneeEntferntVolumen");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("SchneeEntferntVolumen");
					NotifyPropertyChangedFinished("SchneeEntferntVolumen");
				}
			}
		}


		/// <summary>
		/// Das Feld SchneeEntferntVolumenN repräsentiert die Datenbankspalte SchneeEntferntVolumenN im
		/// Datenbankobjekt LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("Schnee durch Räumung aus System entfernt")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_SchneeEntferntVolumenN", 2, false)]
		public double SchneeEntferntVolumenN
		{
			get
			{
				return m_SchneeEntferntVolumenN;
			}
			set
			{
				bool shouldNotify = false;
				value =	(double)System.Math.Round(value, 2);

				if( value != this.m_SchneeEntferntVolumenN )
				{
					this.SetModified();
					m_SchneeEntferntVolumenN = System.Math.Round(value, 2);
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("SchneeEntferntVolumenN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("SchneeEntferntVolumenN");
					NotifyPropertyChangedFinished("SchneeEntferntVolumenN");
				}
			}
		}


		/// <summary>
		/// Das Feld SchneeRestVolumen repräsentiert die Datenbankspalte SchneeRestVolumen im Datenbankobjekt
		/// LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LFZFlaeche_SchneeRestVolumen", -1, false)]
		public double SchneeRestVolumen
		{
			get
			{
				return m_SchneeRestVolumen;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_SchneeRestVolumen )
				{
					this.SetModified();
					m_SchneeRestVolumen = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("SchneeRestVolumen");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("SchneeRestVolumen");
					NotifyPropertyChangedFinished("SchneeRestVolumen");
				}
			}
		}


		/// <summary>
		/// Das Feld SchneeRestVolumenN repräsentiert die Datenbankspalte SchneeRestVolumenN im Datenbankobjekt
		/// LFZFlaeche.
		/// </summary>
		[ResultOutput("double")] 
		
		[Description("")]
		[Unit("mm", "mm", "")]
        [EvdaniaMetaData("LFZFlaeche_SchneeRestVolumenN", -1, false)]
		public double SchneeRestVolumenN
		{
			get
			{
				return m_SchneeRestVolumenN;
			}
			set
			{
				bool shouldNotify = false;
				if( value != this.m_SchneeRestVolumenN )
				{
					this.SetModified();
					m_SchneeRestVolumenN = value;
					shouldNotify = true;
				}

				if(shouldNotify)
				{
					NotifyPropertyChangedStarted("SchneeRestVolumenN");
				}

				if(shouldNotify)
				{
					NotifyPropertyChanged("SchneeRestVolumenN");
					NotifyPropertyChangedFinished("SchneeRestVolumenN");
				}
			}
		}


		#endregion Felder

		#region Repository Functions

		/// <summary>
		/// For Result Output
		/// </summary>
		protected override bool ResultOutput
		{
			get { return true; }
		}

		/// <summary>
		/// For Result Output
		/// </summary>
		protected override string ResultTable
		{
			// Name of the result table the rows are written to. The parameter names in
			// ExecuteDbCommandResult have to match its columns.
			get { return "LFZFlaeche"; }
		}

		/// <summary>
		/// For ResultOutput
		/// </summary>
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			// The command has to provide every parameter named here, because indexing a missing
			// name fails. Only @Original_Id is optional.
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@RegenBrutto"].Value = RegenBrutto;
			command.Parameters["@RegenNetto"].Value = RegenNetto;
			command.Parameters["@Versickerung"].Value = Versickerung;
			command.Parameters["@Verdunstung"].Value = Verdunstung;
			command.Parameters["@SonstigeVerluste"].Value = SonstigeVerluste;
			command.Parameters["@Ablussbeiwert"].Value = Ablussbeiwert;
			command.Parameters["@RegenBruttoN"].Value = RegenBruttoN;
			command.Parameters["@RegenNettoN"].Value = RegenNettoN;
			command.Parameters["@VersickerungN"].Value = VersickerungN;
			command.Parameters["@VerdunstungN"].Value = VerdunstungN;
			command.Parameters["@SonstigeVerlusteN"].Value = SonstigeVerlusteN;
			command.Parameters["@DiffN"].Value = DiffN;
			command.Parameters["@Restvolumen"].Value = Restvolumen;
			command.Parameters["@RestvolumenN"].Value = RestvolumenN;
			command.Parameters["@Startvolumen"].Value = Startvolumen;
			command.Parameters["@StartvolumenN"].Value = StartvolumenN;
			command.Parameters["@SchneeEntferntVolumen"]
					.Value = SchneeEntferntVolumen;
			command.Parameters["@SchneeEntferntVolumenN"]
					.Value = SchneeEntferntVolumenN;
			command.Parameters["@SchneeRestVolumen"].Value = SchneeRestVolumen;
			command.Parameters["@SchneeRestVolumenN"].Value = SchneeRestVolumenN;
			command.Parameters["@Id"].Value = Id;
			// Update commands use @Original_Id to find the row. Insert commands may not have it,
			// so it is set only if present. The id never changes, so it equals Id.
			if(command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}

			// Each call runs one statement for exactly this entity.
			command.ExecuteNonQuery();
		}

		
	
		/// <summary>
		/// For ResultOutput
		/// </summary>
		protected override bool ModelOutput
		{
			// No model data is saved, so the master-data path below does nothing.
			get { return false; }
		}

		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// Repository Save Method
		/// </summary>
		/// <param name="command"></param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			// Only the result-output save writes anything. Every other attribute type goes to the
			// empty master-data method and does not touch the database.
			if(typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}
			ExecuteDbCommandStamm(command);
		}

		#endregion Repository Functions
	}
	#endregion Klassendefinition
}
