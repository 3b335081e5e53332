/*
 * Adds the hand-written behaviour of the label configuration: condition checks used by the shared
 * rules, linking to the owning object configuration by id, creating and reading the label content
 * object, and deletion of dependent objects. It also converts Winkel to radians and keeps the two
 * background flags inverted. Scaled values read the static Massstab, and static delegates and the
 * text style list are set from outside.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Gips.Interface;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	public partial class GipsLabelConfigurationDO 
	{
		#region Properties

		/// <summary>
		/// Set to true by InternalPropertyChanged when an offset differs from its Copy2Old
		/// snapshot; nothing here resets it.
		/// </summary>
		public bool LabelPositionChanged { get; set; }
	    
		#endregion

		#region Checks
        /// <summary>
        /// Shared by all instances; while it is null, every text style is accepted.
        /// </summary>
        public static List<string> listTextStyle;
         
	    /// <summary>
	    /// Null or empty styles always pass. Otherwise the style must appear in listTextStyle, and
	    /// the comparison is case-sensitive because List.Contains is used.
	    /// </summary>
	    private bool CheckTextStyle(string textStyle)
		{
			if (string.IsNullOrEmpty(textStyle))
			{
				return true;
			}
	        if(listTextStyle != null)
	        {
	            if(listTextStyle.Contains(textStyle))
	            {
	                return true;
	            }
	            return false;
	        }
			return true;
		}
		/// <summary>
		/// Fails only when an id is set and refreshing the name still leaves Objektkonfiguration
		/// null or empty, for example when the id points at an object of another type.
		/// </summary>
		private bool CheckObjektkonfigurationId()
		{
			if(ObjektkonfigurationId.HasValue)
			{
				SetObjektkonfiguration();
				if(string.IsNullOrEmpty(Objektkonfiguration))
				{
					return false;
				}
			}
			return true;
		}
	    
		/// <summary>
		/// Warns only when Layer is empty while a non-empty content object is attached.
		/// </summary>
		private bool CheckLayerWarning()
		{
			if(string.IsNullOrEmpty(Layer))
			{
				if (ContentRef != null)
				{
					if (!ContentRef.IsEmpty())
					{
						return false;
					}
				}
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Rows whose id does not resolve to a named object configuration are skipped silently.
		/// </summary>
		public override void ExportToModelDB(DirectDatabase db)
		{
			if (this.CheckObjektkonfigurationId())
			{
				base.ExportToModelDB(db);
			}
		}

	    /// <summary>
	    /// The name is left unchanged if EvdaniaSystem is null or the id resolves to another type.
	    /// </summary>
	    public void SetObjektkonfiguration()
        {
            if (ObjektkonfigurationId.HasValue)
            {
                var configuration = EvdaniaSystem?.GetById(ObjektkonfigurationId.Value);
                if (configuration is GipsObjectConfigurationDO)
                {
                    Objektkonfiguration = configuration.Name;
                }
            }
        }

		public List<LabelContent> ListLabelContent
		{
			get
			{
                if (ContentRef != null)
                {
                    return ContentRef.ListLabelContent;
                }

                return null;
			}
			set
			{
				if (ContentRef != null)
                    ContentRef.ListLabelContent = value;
			}
		}

		/// <summary>
		/// Unlike ListLabelContent, which returns null here, this returns an empty list when no
		/// content is attached.
		/// </summary>
		public List<LabelContent> ParseContent()
		{
            var resListeTxt = new List<LabelContent>();
			if(ContentRef == null)
			{
				return resListeTxt;
			}

		    return ContentRef.GetListLabelContent();
		}
		/// <summary>
		/// When no content object exists yet, it creates one named like this configuration,
		/// registers it with AddNew and links both directions before filling it. EvdaniaSystem must
		/// be set on this path. A null list is treated as empty.
		/// </summary>
		public void SetContent(List<LabelContent> liste)
		{
            if (liste == null)
            {
                liste = new List<LabelContent>();
            }

            if (ContentRef == null)
			{
                GipsLabelContentDO contentRef = new GipsLabelContentDO();
                contentRef.Name = this.Name;
                EvdaniaSystem.AddNew(contentRef);
                Content = contentRef.Name;
                ContentRef = contentRef;
                contentRef.LabelConfiguration = this.Name;
                contentRef.LabelConfigurationRef = this;
			}
            ContentRef.SetFromListLabelContent(liste);
		}

		/// <summary>
		/// The base delete runs first. Then the label content objects in ListRefs are deleted, the
		/// references are re-resolved, and the layer is handed to DeleteLayer.
		/// </summary>
		public override void Delete()
		{
			base.Delete();
            var liste = this.ListRefs.Where(aRef => aRef is GipsLabelContentDO).ToList();
            liste.ForEach(aRef => { if (aRef is GipsLabelContentDO) base.EvdaniaSystem.Delete(aRef); });

            CheckReferences();
			GipsObjectConfigurationDO.DeleteLayer(EvdaniaSystem, this.LayerRef);
		}


        private Gips7Classes CalcObjekttyp()
		{
			if (ObjektkonfigurationId.HasValue)
            {
                var objekt = EvdaniaSystem.GetById(ObjektkonfigurationId.Value);
                if (objekt is GipsObjectConfigurationDO)
                    return (objekt as GipsObjectConfigurationDO).Objekttyp;
            }

            return Gips7Classes.undefined;
		}
		/// <summary>
		/// Marks the owning object configuration for redrawing; without an id or a matching object
		/// nothing happens.
		/// </summary>
		public void HasChanged()
		{
			if (ObjektkonfigurationId.HasValue)
            {
                var objekt = EvdaniaSystem.GetById<GipsObjectConfigurationDO>(ObjektkonfigurationId.Value);
                if (objekt != null)
                {
                    objekt.Neuzeichnen = true;
                    objekt.HasChanged = true;
                }
            }            
		}

		/// <summary>
		/// Clamps the value to 1.0 to 5.0 through the setter, for example 0.4 becomes 1.0. It
		/// returns true in every case.
		/// </summary>
		public bool CheckMTPBackgroundScaleFactor()
		{
			if (MTPBackgroundScaleFactor.HasValue)
			{
				if (MTPBackgroundScaleFactor.Value > 5.0)
					MTPBackgroundScaleFactor = 5.0;
				else if (MTPBackgroundScaleFactor.Value < 1.0)
					MTPBackgroundScaleFactor = 1.0;
			}
			return true;
		}
	    #region Angle

        /// <summary>
        /// Converts with π/180: a Winkel of 90 reads as about 1.5708. Setting 0.5 radians gives
        /// 28.648 degrees, which Math.Round stores as 29.
        /// </summary>
        public double? Angle
        {
            get
            {
                if (m_Winkel.HasValue)
                {
                    const double radFaktor = Math.PI/180;
                    var angle = radFaktor*m_Winkel;
                    return angle;
                }

                return null;
            }
            set
            {
                if (value.HasValue)
                {
                    Winkel = (int) Math.Round(value.Value*180/Math.PI);
                }
                else
                {
                    Winkel = null;
                }
            }
        }
        #endregion
        public GipsObjectConfigurationDO GetKonfiguration()
		{
			if(EvdaniaSystem != null)
			{
				if(ObjektkonfigurationId.HasValue)
				{
					return EvdaniaSystem.GetById(ObjektkonfigurationId.Value) as GipsObjectConfigurationDO;
				}
			}
			return null;
		}

		/// <summary>
		/// The opposite flag is written to its field directly, so no further notification or
		/// SetModified follows. After Copy2Old with XOffset 2.0, setting 3.0 sets the flag; setting
		/// 2.0 again leaves it true.
		/// </summary>
		protected override void InternalPropertyChanged(string property)
		{
			base.InternalPropertyChanged(property);
			if (property == "MTPNotUseBackgroundColor")
			{
				m_MTPUseBackgoundColor = !this.MTPNotUseBackgroundColor;
			}
			else if (property == "MTPUseBackgoundColor")
			{
				m_MTPNotUseBackgroundColor = !this.MTPUseBackgoundColor;
			}
			if (property == "XOffset")
			{
				if (m_XOffset != m_XOffsetOld)
				{
					LabelPositionChanged = true;
				}
			}
			else if (property == "YOffset")
			{
				if (m_YOffset != m_YOffsetOld)
				{
					LabelPositionChanged = true;
				}
			}
		}
		#region Nr

		/// <summary>
		/// Acts only while ColoringPart is Hauptobjekt. A null Nr or a value outside 0 to 4 leaves
		/// it unchanged.
		/// </summary>
		public void CheckColoringPart()
		{
			if (ColoringPart == EGipsColoringPart.Hauptobjekt) // keine Zuweisung
			{
				if (Nr == 0)
				{
                    ColoringPart = EGipsColoringPart.Name;
				}
				else if (Nr == 1)
				{
					ColoringPart = EGipsColoringPart.ZeigerName;
				}
				else if (Nr == 2)
				{
					ColoringPart = EGipsColoringPart.Beschriftung1;
				}
				else if (Nr == 3)
				{
                    ColoringPart = EGipsColoringPart.Beschriftung2;
				}
				else if (Nr == 4)
				{
					ColoringPart = EGipsColoringPart.Sohlhoehe;
				}
			}
		}
        #endregion

        

	    #region MassstabAbhaengig

		/// <summary>
		/// The static scale is shared by all instances and must be set before any *Eff property is
		/// read. For example, an XOffset of 2.0 with a Massstab.XOffset of 0.5 gives 1.0.
		/// </summary>
		public static GipsMassstabDO Massstab;

        public double XOffsetEff
		{
			get { return m_XOffset*Massstab.XOffset; }
		}
		public double YOffsetEff
		{
			get { return m_YOffset*Massstab.YOffset; }
		}
		public double TPHeightEff
		{
			get { return m_TPHeight*Massstab.Texthoehe; }
		}
		public double MTPTextHeightEff
		{
			get { return m_MTPTextHeight*Massstab.Texthoehe; }
		}
        #endregion
        #region Delegates

	
	    /// <summary>
	    /// Static delegate slots that this class only declares; they stay null until assigned.
	    /// </summary>
	    public delegate void SetLabel(GipsLineConfigurationDO konfig, string strLayer, GipsLabelConfigurationDO labelConfigFlaechen);
        public static SetLabel SetFlaechenLabelDel;
		public static SetLabel SetSohlhoehenLabelDel;

        #endregion
	}
}
