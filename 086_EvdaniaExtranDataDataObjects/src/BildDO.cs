/*
 * Holds the shared state of a georeferenced background image: a lower-left corner (XKoordinate,
 * YKoordinate), an extent in metres (AusdehnungX, AusdehnungY), a visibility flag, a transparency
 * and a bitmap slot. The double-valued setters round to two decimals before comparing. A setter
 * marks the object modified and raises the started, changed and finished notifications only on a
 * real change. InternalPropertyChanged reacts to extent changes by rescaling the other extent to
 * the aspect ratio of BildObjToShow, which comes from the overridable CalcBildObjToShow. The load
 * and output hooks here are inert, and Validate checks the transparency range.
 */
using System;
using System.Data.Common;
using System.ComponentModel;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using System.Drawing;

// Summary:
// BildDO.cs ist das generierte Hauptobjekt zu Basisstruktur der Bilder.
//
// Notes:
// Generator: tStrukturgenerator
namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Das Datenobjekt ist die Vorlage für einen Bildhintergrund im Systembaum, in das Modell bzw. der Rastergrafik.
	/// </summary>
	[Serializable()]
	[Description("")]
	public abstract class BildDO : EvdaniaObjektDO, Evdania.Gis.Interfaces.IBildObjekt, Evdania.Gis.Interfaces.IMapObjekt
	{
		#region Fields
		
		
		// Default des Namens
		public static System.String DefaultBildname = "defaultBildname";
		/// <summary>
		/// Re-entrancy guard for InternalPropertyChanged. It is true while one extent is being
		/// derived from the other, so the change to the derived extent does not start another
		/// rescale.
		/// </summary>
		protected bool isAdjustAusdehnungOn = false;

		//Storage for Attribute Anzeigen
		protected bool m_Anzeigen = false;
		//BackingFeldelement für ResetOld()
		protected bool m_AnzeigenOld = false;
		
		//Storage for Attribute AusdehnungX
		protected System.Nullable<double> m_AusdehnungX = null;
		//BackingFeldelement für ResetOld()
		protected System.Nullable<double> m_AusdehnungXOld = null;
		
		//Storage for Attribute AusdehnungY
		protected System.Nullable<double> m_AusdehnungY = null;
		//BackingFeldelement für ResetOld()
		protected System.Nullable<double> m_AusdehnungYOld = null;
		
		//Storage for Attribute Transparenz
		protected int m_Transparenz = 50;
		//BackingFeldelement für ResetOld()
		protected int m_TransparenzOld = 50;
		
		
		//Storage for Attribute XKoordinate
		protected System.Nullable<double> m_XKoordinate = null;
		//BackingFeldelement für ResetOld()
		protected System.Nullable<double> m_XKoordinateOld = null;
		
		//Storage for Attribute YKoordinate
		protected System.Nullable<double> m_YKoordinate = null;
		//BackingFeldelement für ResetOld()
		protected System.Nullable<double> m_YKoordinateOld = null;
		
		//Storage for Attribute BildObj
		protected System.Drawing.Bitmap m_BildObj = null;
		//BackingFeldelement für ResetOld()
		protected System.Drawing.Bitmap m_BildObjOld = null;
		
		#endregion
		
		#region Constructors

		protected BildDO()
		{
		}

		#endregion

		#region Methods

		/// <summary>
		/// Calls the base defaults first, then puts the image at the origin with zero extent under
		/// the placeholder name. Each assignment goes through its setter, so any value that differs
		/// from the current one raises change notifications.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			Name = DefaultBildname;

			XKoordinate = 0.0;
			YKoordinate = 0.0;
			AusdehnungX = 0;
			AusdehnungY = 0;
		}

		/// <summary>
		/// The getter returns the X corner and the Y corner shifted up by the height. For example,
		/// X 10, Y 20 and AusdehnungY 5 give (10, 25); if any of the three is null it returns (0,
		/// 0). The setter inverts this, so setting (10, 25) with height 5 stores Y 20. A null
		/// AusdehnungY makes the subtraction null and clears YKoordinate.
		/// </summary>
		public PointF ImageLocationLO {
			get {
				if (XKoordinate.HasValue && YKoordinate.HasValue && AusdehnungY.HasValue) {
					return new PointF((float)XKoordinate, (float)(YKoordinate + AusdehnungY));
				} else {
					return new PointF(0.0f, 0.0f);
				}
			}
			set {
				XKoordinate = (double)value.X;
				YKoordinate = value.Y - AusdehnungY;
			}
		}

		/// <summary>
		/// Returns the extent as a SizeF, or SizeF.Empty (0 by 0) when either side is null, so a
		/// missing extent looks the same as a zero one.
		/// </summary>
		public SizeF Ausdehnung {
			get {
				if (AusdehnungX.HasValue && AusdehnungY.HasValue) {
					return new SizeF((float)AusdehnungX, (float)AusdehnungY);
				} else {
					return SizeF.Empty;
				}
			}
		}

		/// <summary>
		/// Right edge of the image: X corner plus width, e.g. 10 + 5.5 = 15.5. Returns 0.0 when
		/// either value is null.
		/// </summary>
		public double CalcXKoordinateRO()
		{
			if (XKoordinate == null || AusdehnungX == null) return 0.0;

			return XKoordinate.Value + AusdehnungX.Value;
		}

		/// <summary>
		/// Top edge counterpart of CalcXKoordinateRO: Y corner plus height, or 0.0 when either is
		/// null.
		/// </summary>
		public double CalcYKoordinateRO()
		{
			if (YKoordinate == null || AusdehnungY == null)	return 0.0;

			return YKoordinate.Value + AusdehnungY.Value;
		}

		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);

			//Adjust Ausdehung
			if (property.Contains("Ausdehnung") && BildObjToShow != null && isAdjustAusdehnungOn == false) {
				if (property == "AusdehnungX") {
					if (AusdehnungX != null && BildObjToShow.Width > 0) {
						isAdjustAusdehnungOn = true;
						// The new width divided by the bitmap width gives the scale. For example,
						// a 200 by 100 pixel bitmap with AusdehnungX 50 gives factor 0.25 and
						// AusdehnungY 25. The zero-width check avoids dividing by zero.
						double factor = AusdehnungX.Value / BildObjToShow.Width;
						AusdehnungY = BildObjToShow.Height * factor;
						isAdjustAusdehnungOn = false;
					}
				} else if (property == "AusdehnungY") {
					if (AusdehnungY != null && BildObjToShow.Height > 0) {
						isAdjustAusdehnungOn = true;
						// Mirror case where height drives width: the same 200 by 100 bitmap with
						// AusdehnungY 30 gives factor 0.3 and AusdehnungX 60.
						double factor = AusdehnungY.Value / BildObjToShow.Height;
						AusdehnungX = BildObjToShow.Width * factor;
						isAdjustAusdehnungOn = false;
					}
				}
			}

			if (property.Contains("Ausdehnung") || property.Contains("Koordinate")) {
				CalcXKoordinateRO();
				CalcYKoordinateRO();
			}
		}

		/// <summary>
		/// Hook that produces the bitmap shown for this object. Returning null here disables the
		/// aspect-ratio rescaling in InternalPropertyChanged.
		/// </summary>
		public virtual Bitmap CalcBildObjToShow()
		{
			return null;
		}

		#endregion
		
		#region AbstractMethods

        public override int GetHelpId()
        {
            return 0;
        }

		#endregion
		
		#region Properties

		[ResultOutput("bool")]
		[DBModel("bool")]
		[Description("Soll das Bild angezeigt werden?")]
		[EvdaniaMetaDataAttribute("BildDO_Anzeigen", -1, false, true, false, false, false, -1, false)]
		public bool Anzeigen
		{
			get
			{
				return m_Anzeigen;
			}
			// Assigning the same value does nothing. A change marks the object modified before
			// storing the value, then raises the three notifications in order; the other setters
			// follow this pattern.
			set
			{
				bool notify = false;
				if (value != m_Anzeigen)
				{
					SetModified();
					m_Anzeigen = value;
					
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("Anzeigen");		
				if (notify)
				{
					NotifyPropertyChanged("Anzeigen");
					NotifyPropertyChangedFinished("Anzeigen");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaDataAttribute("BildDO_AusdehnungX", 2, true, true, false, false, false, -1, false)]
		public System.Nullable<double> AusdehnungX
		{
			get
			{
				return m_AusdehnungX;
			}
			set
			{
				bool notify = false;
				if (value != null)
				{
					// Rounding to two decimals happens before the comparison, so 3.14159 is stored
					// as 3.14 and a later 3.141 counts as no change and raises nothing. Null skips
					// rounding and clears the value.
					value = Math.Round(System.Convert.ToDouble(value), 2);
				}
				if (value != m_AusdehnungX)
				{
					SetModified();
					if (value == null)
					{
						m_AusdehnungX = value;
					}
					else
					{
						m_AusdehnungX = System.Convert.ToDouble(Math.Round(System.Convert.ToDouble(value), 2));
					}
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("AusdehnungX");		
				if (notify)
				{
					NotifyPropertyChanged("AusdehnungX");
					NotifyPropertyChangedFinished("AusdehnungX");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaDataAttribute("BildDO_AusdehnungY", 2, true, true, false, false, false, -1, false)]
		public System.Nullable<double> AusdehnungY
		{
			get
			{
				return m_AusdehnungY;
			}
			set
			{
				bool notify = false;
				if (value != null)
				{
					value = Math.Round(System.Convert.ToDouble(value), 2);
				}
				if (value != m_AusdehnungY)
				{
					SetModified();
					if (value == null)
					{
						m_AusdehnungY = value;
					}
					else
					{
						m_AusdehnungY = System.Convert.ToDouble(Math.Round(System.Convert.ToDouble(value), 2));
					}
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("AusdehnungY");		
				if (notify)
				{
					NotifyPropertyChanged("AusdehnungY");
					NotifyPropertyChangedFinished("AusdehnungY");
				}
			}
		}

		[ResultOutput("int")]
		[DBModel("int")]
		[Description("")]
		[EvdaniaMetaDataAttribute("BildDO_Transparenz", -1, false, true, false, false, false, -1, false)]
		public int Transparenz
		{
			get
			{
				return m_Transparenz;
			}
			set
			{
				bool notify = false;
				if (value != m_Transparenz)
				{
					SetModified();
					m_Transparenz = value;
					
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("Transparenz");		
				// The 0 to 100 rule is evaluated on every assignment, even an unchanged one,
				// between the started and changed notifications. The setter ignores its boolean
				// result, so an out-of-range value is still stored.
				ruleBildTransparenz.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("Transparenz");
					NotifyPropertyChangedFinished("Transparenz");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("X-Koordinate der linken, unteren Ecke")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaDataAttribute("BildDO_XKoordinate", 2, true, true, false, false, false, -1, false)]
		public System.Nullable<double> XKoordinate
		{
			get
			{
				return m_XKoordinate;
			}
			set
			{
				bool notify = false;
				if (value != null)
				{
					// Rounded to two decimals like the extents. Per its description this is the
					// lower-left corner, which ImageLocationLO and CalcXKoordinateRO build on.
					value = Math.Round(System.Convert.ToDouble(value), 2);
				}
				if (value != m_XKoordinate)
				{
					SetModified();
					if (value == null)
					{
						m_XKoordinate = value;
					}
					else
					{
						m_XKoordinate = System.Convert.ToDouble(Math.Round(System.Convert.ToDouble(value), 2));
					}
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("XKoordinate");		
				if (notify)
				{
					NotifyPropertyChanged("XKoordinate");
					NotifyPropertyChangedFinished("XKoordinate");
				}
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("Y-Koordinate der linken, unteren Ecke")]
		[Unit("m", "m", "Meter ")]
		[EvdaniaMetaDataAttribute("BildDO_YKoordinate", 2, true, true, false, false, false, -1, false)]
		public System.Nullable<double> YKoordinate
		{
			get
			{
				return m_YKoordinate;
			}
			set
			{
				bool notify = false;
				if (value != null)
				{
					value = Math.Round(System.Convert.ToDouble(value), 2);
				}
				if (value != m_YKoordinate)
				{
					SetModified();
					if (value == null)
					{
						m_YKoordinate = value;
					}
					else
					{
						m_YKoordinate = System.Convert.ToDouble(Math.Round(System.Convert.ToDouble(value), 2));
					}
					notify = true;
				}
							
				if (notify) NotifyPropertyChangedStarted("YKoordinate");		
				if (notify)
				{
					NotifyPropertyChanged("YKoordinate");
					NotifyPropertyChangedFinished("YKoordinate");
				}
			}
		}

		[ResultOutput("Bitmap")]
		[DBModel("Bitmap")]
		[Description("WIRD NICHT VERWENDET")]
		[EvdaniaMetaDataAttribute("BildDO_BildObj", -1, false, true, false, false, false, -1, true)]
		public Bitmap BildObj
		{
			get
			{
				return m_BildObj;
			}
			set
			{
				// Compared by reference, so a different Bitmap instance with identical pixels
				// still counts as a change, while reassigning the same instance does nothing.
				if (ReferenceEquals(value, m_BildObj)) return;
			
				SetModified();
				m_BildObj = value;
							
				
				NotifyPropertyChangedStarted("BildObj");		
				NotifyPropertyChanged("BildObj");
				NotifyPropertyChangedFinished("BildObj");
			}
		}

		[EvdaniaMetaDataAttribute("BildDO_BildObjToShow", -1, true, true, false, true, false, -1, false)]
		[Description("Das Bild, das angezeigt werden soll")]
		public Bitmap BildObjToShow
		{
			// Nothing is cached: every read calls the virtual CalcBildObjToShow again.
			get
			{
				return CalcBildObjToShow();
			}
		}

		#endregion

		#region LoadResult

		/// <summary>
		/// Both output flags return false, ResultTable is empty and both command methods do
		/// nothing, so this type fills no table or parameters of its own.
		/// </summary>
		protected override bool ResultOutput
		{
			get
			{
				return false;
			}
		}
		
		private void ExecuteDbCommandResult(DbCommand command)
		{
		}

		#endregion

		#region LoadStamm

		protected override bool ModelOutput
		{
			get
			{
				return false;
			}
		}

		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}

		#endregion

		#region IDb-Implementation

		protected override string ResultTable
		{
			get
			{
				return string.Empty;
			}
		}		

		#endregion
		
		#region UnitProperty
		
		#endregion Einheiten
		
		#region Validate
		/// <summary>
		/// Static rule shared by all instances: Transparenz must lie between 0 and 100 with both
		/// ends allowed, so 100 passes and 101 fails at error level. The lambda reads the static
		/// field, which is assigned by the time the rule is evaluated.
		/// </summary>
		public static Evdania.Business.Framework.ValidationRule<BildDO> ruleBildTransparenz = new Evdania.Business.Framework.ValidationRule<BildDO>(
			(BildDO entity) => ruleBildTransparenz.Validate<System.Int32>(entity, entity.Transparenz),
			new Evdania.Business.Framework.CheckElement[]
			{
				new Evdania.Business.Framework.CheckInt()
				{
					Lower = 0,
					Upper = 100,
					IncludeBoundaries = true,
					Typ = Evdania.Basestructures.Enums.ValidationType.Error
				}
			},
			"ruleBildTransparenz".GetHashCode(), "Transparenz");
		
		#region Validate Category

        #region lokale Validierung Entity

		/// <summary>
		/// Methode zur Validierung des Datenmodells
		/// </summary>
		public override bool Validate()
		{
			// The results are combined with &= rather than &&, so the transparency rule still runs
			// when the base validation has already failed.
			bool result = true;

			result &= base.Validate();
			result &= ruleBildTransparenz.IsValid(this);
			
			return result;
		}
		#endregion lokale Validierung Entity
		#endregion Validate Category
		#endregion	
	}
}
