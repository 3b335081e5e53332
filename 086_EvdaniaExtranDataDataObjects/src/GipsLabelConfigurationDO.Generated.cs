/*
 * Holds one label configuration as an editable data object. Most property setters compare the new
 * value, mark the object modified, raise started, changed and finished notifications, and run that
 * property's validation rule where one exists. The string fields Layer, TextProperties,
 * MTextProperties and Content are each kept paired with a resolved reference object through
 * SetReferenceName and SetReference. The static constructor builds shared ValidationRule instances
 * that single setters, Validate and CheckReferences invoke. Copy2Old snapshots backing fields into
 * the *Old fields and CopyFromOld writes them back, while ExecuteDbCommand routes a DbCommand to
 * ExecuteDbCommandStamm, which fills its named parameters and executes it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Evdania.Extran.Database;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Data;

using System.Data.Common;



namespace Evdania.Extran.Data.DataObjects
{
	// <summary>
	// Konfiguration eines Beschriftungslabels
	// </summary>
	[System.Serializable]
	[Description("Konfiguration eines Beschriftungslabels")]
	[DBModelAttribute("GipsLabelConfiguration", true)]
	public partial class GipsLabelConfigurationDO : EvdaniaObjektDO, Business.Framework.IGipsDataModelObject, Gips.Interface.IGipsLabelConfiguration
	{

		/// <summary>
		/// Constant flags and table name overridden for the base class; nothing in this class reads
		/// ResultOutput, ModelOutput or ResultTable itself.
		/// </summary>
		protected override bool ResultOutput
		{
			get { return false; }
		}

		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
		}

		protected override bool ModelOutput
		{
			get { return true; }
		}

		protected override string ResultTable
		{
			get { return "GipsLabelConfiguration"; }
		}

		#region Features

		public override Int32 GetHelpId() { return 0; }



		#endregion

		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@PositionNo"].Value = (object) PositionNo;
			command.Parameters["@IsMText"].Value = (object) IsMText;
			command.Parameters["@Layer"].Value = (object) Layer;
			// A missing reference object is stored as DBNull, so the reference column is empty
			// even when the matching name string, such as Layer, is set but could not be resolved.
			if(LayerRef != null)
			{
				command.Parameters["@LayerRef"].Value = (object) LayerRef.Id;
			}
			else
			{
				command.Parameters["@LayerRef"].Value = (object) DBNull.Value;
			}
			command.Parameters["@XOffset"].Value = (object) XOffset;
			command.Parameters["@YOffset"].Value = (object) YOffset;
			command.Parameters["@ColorIndex"].Value = (object) ColorIndex;
			command.Parameters["@TextProperties"].Value = (object) TextProperties;
			if(TextPropertiesRef != null)
			{
				command.Parameters["@TextPropertiesRef"].Value = (object) TextPropertiesRef.Id;
			}
			else
			{
				command.Parameters["@TextPropertiesRef"].Value = (object) DBNull.Value;
			}
			command.Parameters["@TPHeight"].Value = (object) TPHeight;
			command.Parameters["@TPWidthFactor"].Value = (object) TPWidthFactor;
			command.Parameters["@TPTextStyle"].Value = (object) TPTextStyle;
			command.Parameters["@MTPTextHeight"].Value = (object) MTPTextHeight;
			command.Parameters["@MTPTextStyle"].Value = (object) MTPTextStyle;
			command.Parameters["@MTPAttachment"].Value = (object) MTPAttachment;
			command.Parameters["@MTPLineSpacingFactor"].Value = (object) MTPLineSpacingFactor;
			command.Parameters["@MTPBackgroundFill"].Value = (object) MTPBackgroundFill;
			command.Parameters["@MTPBackgroundFillColor"].Value = (object) MTPBackgroundFillColor;
			command.Parameters["@MTPBackgroundScaleFactor"].Value = (object) MTPBackgroundScaleFactor;
			command.Parameters["@MTPBackgroundTransparency"].Value = (object) MTPBackgroundTransparency;
			command.Parameters["@Content"].Value = (object) Content;
			if(ContentRef != null)
			{
				command.Parameters["@ContentRef"].Value = (object) ContentRef.Id;
			}
			else
			{
				command.Parameters["@ContentRef"].Value = (object) DBNull.Value;
			}
			command.Parameters["@Objektkonfiguration"].Value = (object) Objektkonfiguration;
			command.Parameters["@Nr"].Value = (object) Nr;
			command.Parameters["@ContentType"].Value = (object) ContentType;
			command.Parameters["@ObjektkonfigurationId"].Value = (object) ObjektkonfigurationId;
			command.Parameters["@TPAttachment"].Value = (object) TPAttachment;
			command.Parameters["@MTPUseBackgoundColor"].Value = (object) MTPUseBackgoundColor;
			command.Parameters["@Rotation"].Value = (object) Rotation;
			command.Parameters["@Winkel"].Value = (object) Winkel;
			command.Parameters["@MTPNotUseBackgroundColor"].Value = (object) MTPNotUseBackgroundColor;
			command.Parameters["@ColoringPart"].Value = (object) ColoringPart;
			command.Parameters["@Rahmen"].Value = (object) Rahmen;
			command.Parameters["@Name"].Value = (object) Name;
			command.Parameters["@Id"].Value = (object) Id;
			command.Parameters["@Kommentar"].Value = (object) Kommentar;
			// LastModified is the only value passed through EvdaniaDateTimeConverter together with
			// the command; all other values are boxed directly.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// The same method serves commands with and without an @Original_Id parameter; when
			// present it gets the current Id, so the row is matched by the same id that is written
			// to @Id.
			if(command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = (object) Id;
			}
			// The affected-row count returned by ExecuteNonQuery is discarded, so a command that
			// matches no row does not raise an error here.
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Takes a snapshot of the current backing fields into the *Old fields. Reference objects
		/// are not copied, because CopyFromOld restores the name strings and their setters resolve
		/// the references again. MTextProperties and MTPLineSpacingStyle have no Old field and are
		/// left out.
		/// </summary>
		protected override void Copy2Old()
		{
			m_PositionNoOld  = m_PositionNo;
			m_IsMTextOld  = m_IsMText;
			m_LayerOld  = m_Layer;
			m_XOffsetOld  = m_XOffset;
			m_YOffsetOld  = m_YOffset;
			m_ColorIndexOld  = m_ColorIndex;
			m_TextPropertiesOld  = m_TextProperties;
			m_TPHeightOld  = m_TPHeight;
			m_TPWidthFactorOld  = m_TPWidthFactor;
			m_TPTextStyleOld  = m_TPTextStyle;
			m_MTPTextHeightOld  = m_MTPTextHeight;
			m_MTPTextStyleOld  = m_MTPTextStyle;
			m_MTPAttachmentOld  = m_MTPAttachment;
			m_MTPLineSpacingFactorOld  = m_MTPLineSpacingFactor;
			m_MTPBackgroundFillOld  = m_MTPBackgroundFill;
			m_MTPBackgroundFillColorOld  = m_MTPBackgroundFillColor;
			m_MTPBackgroundScaleFactorOld  = m_MTPBackgroundScaleFactor;
			m_MTPBackgroundTransparencyOld  = m_MTPBackgroundTransparency;
			m_ContentOld  = m_Content;
			m_ObjektkonfigurationOld  = m_Objektkonfiguration;
			m_NrOld  = m_Nr;
			m_ContentTypeOld  = m_ContentType;
			m_ObjektkonfigurationIdOld  = m_ObjektkonfigurationId;
			m_TPAttachmentOld  = m_TPAttachment;
			m_MTPUseBackgoundColorOld  = m_MTPUseBackgoundColor;
			m_RotationOld  = m_Rotation;
			m_WinkelOld  = m_Winkel;
			m_MTPNotUseBackgroundColorOld  = m_MTPNotUseBackgroundColor;
			m_ColoringPartOld  = m_ColoringPart;
			m_RahmenOld  = m_Rahmen;
			m_NameOld  = m_Name;
			sq = sp;
		}

		/// <summary>
		/// Restores the snapshot through the public setters rather than the fields, so each value
		/// that differs raises SetModified and the usual notifications again, and setters such as
		/// Layer re-resolve their reference objects. Only values that actually differ from the
		/// current ones trigger anything.
		/// </summary>
		protected override void CopyFromOld()
		{
			PositionNo  = m_PositionNoOld;
			IsMText  = m_IsMTextOld;
			Layer  = m_LayerOld;
			XOffset  = m_XOffsetOld;
			YOffset  = m_YOffsetOld;
			ColorIndex  = m_ColorIndexOld;
			TextProperties  = m_TextPropertiesOld;
			TPHeight  = m_TPHeightOld;
			TPWidthFactor  = m_TPWidthFactorOld;
			TPTextStyle  = m_TPTextStyleOld;
			MTPTextHeight  = m_MTPTextHeightOld;
			MTPTextStyle  = m_MTPTextStyleOld;
			MTPAttachment  = m_MTPAttachmentOld;
			MTPLineSpacingFactor  = m_MTPLineSpacingFactorOld;
			MTPBackgroundFill  = m_MTPBackgroundFillOld;
			MTPBackgroundFillColor  = m_MTPBackgroundFillColorOld;
			MTPBackgroundScaleFactor  = m_MTPBackgroundScaleFactorOld;
			MTPBackgroundTransparency  = m_MTPBackgroundTransparencyOld;
			Content  = m_ContentOld;
			Objektkonfiguration  = m_ObjektkonfigurationOld;
			Nr  = m_NrOld;
			ContentType  = m_ContentTypeOld;
			ObjektkonfigurationId  = m_ObjektkonfigurationIdOld;
			TPAttachment  = m_TPAttachmentOld;
			MTPUseBackgoundColor  = m_MTPUseBackgoundColorOld;
			Rotation  = m_RotationOld;
			Winkel  = m_WinkelOld;
			MTPNotUseBackgroundColor  = m_MTPNotUseBackgroundColorOld;
			ColoringPart  = m_ColoringPartOld;
			Rahmen  = m_RahmenOld;
			Name  = m_NameOld;
			Kommentar = sq;
		}


		/// <summary>
		/// Picks the write path by comparing the generic type argument. Only ResultOutputAttribute
		/// goes to ExecuteDbCommandResult; every other type, including an unrelated attribute type,
		/// goes to ExecuteDbCommandStamm.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			if(typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				this.ExecuteDbCommandResult(command);
			}
			else
			{
				this.ExecuteDbCommandStamm(command);
			}
		}

		/// <summary>
		/// Combines the base result with every property rule using &amp;=, which does not
		/// short-circuit, so each rule is evaluated even after an earlier one has failed. The
		/// result is true only if the base check and all thirteen rules pass. The reference rules
		/// are not part of this method and run in CheckReferences instead.
		/// </summary>
		public override bool Validate()
		{
			bool result = base.Validate();
			result &= ruleGipsLabelConfigurationLayer.IsValid(this);
			result &= ruleGipsLabelConfigurationXOffset.IsValid(this);
			result &= ruleGipsLabelConfigurationYOffset.IsValid(this);
			result &= ruleGipsLabelConfigurationColorIndex.IsValid(this);
			result &= ruleGipsLabelConfigurationTPHeight.IsValid(this);
			result &= ruleGipsLabelConfigurationTPWidthFactor.IsValid(this);
			result &= ruleGipsLabelConfigurationTPTextStyle.IsValid(this);
			result &= ruleGipsLabelConfigurationMTPTextHeight.IsValid(this);
			result &= ruleGipsLabelConfigurationMTPTextStyle.IsValid(this);
			result &= ruleGipsLabelConfigurationMTPLineSpacingFactor.IsValid(this);
			result &= ruleGipsLabelConfigurationMTPBackgroundScaleFactor.IsValid(this);
			result &= ruleGipsLabelConfigurationObjektkonfigurationId.IsValid(this);
			result &= ruleGipsLabelConfigurationWinkel.IsValid(this);
			return result;
		}

		/// <summary>
		/// Re-resolves each of the four reference objects from its name string and then runs that
		/// reference's rule. The boolean results of the rules are discarded here, so this method
		/// reports nothing to its caller.
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			SetReferenceName<GipsLayerDO>(ref m_LayerRef, m_Layer);
			ruleGipsLabelConfigurationLayerRef.IsValid(this);
			SetReferenceName<GipsTextPropertiesDO>(ref m_TextPropertiesRef, m_TextProperties);
			ruleGipsLabelConfigurationTextPropertiesRef.IsValid(this);
			SetReferenceName<GipsMTextPropertiesDO>(ref m_MTextPropertiesRef, m_MTextProperties);
			ruleGipsLabelConfigurationMTextPropertiesRef.IsValid(this);
			SetReferenceName<GipsLabelContentDO>(ref m_ContentRef, m_Content);
			ruleGipsLabelConfigurationContentRef.IsValid(this);
		}

		#region Properties

		/// <summary>
		/// Setter pattern shared by the value properties below: SetModified and the assignment
		/// happen only when the value differs, followed by the started, changed and finished
		/// notifications. Assigning the current value therefore raises nothing. PositionNo starts
		/// at -1 and has no validation rule.
		/// </summary>
		[DBModelAttribute("short")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_PositionNo", -1, false, true, false, false, false, -1, true)]
		public short PositionNo
		{
			get { return m_PositionNo; }
			set
			{
			  bool changed = false;
				if (value != m_PositionNo)
				{
					this.SetModified();
					m_PositionNo = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("PositionNo");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("PositionNo");
			    this.NotifyPropertyChangedFinished("PositionNo");
			  }
			}
		}

		[DBModelAttribute("bool")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_IsMText", -1, false, true, false, false, false, -1, true)]
		public bool IsMText
		{
			get { return m_IsMText; }
			set
			{
			  bool changed = false;
				if (value != m_IsMText)
				{
					this.SetModified();
					m_IsMText = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("IsMText");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("IsMText");
			    this.NotifyPropertyChangedFinished("IsMText");
			  }
			}
		}

		/// <summary>
		/// Name of the layer; kept in step with LayerRef. The Layer rule checks a length of at most
		/// 255 as an error and raises the CheckLayerWarning condition as a warning.
		/// </summary>
		[DBModelAttribute(255)]
		[Description("")]
    [Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Layer", -1, true, true, false, false, true, 255, true)]
		public string Layer
		{
			get { return m_Layer; }
			set
			{
			  bool changed = false;
        // When the system has TrimEnd enabled, trailing white space is removed before the
        // comparison. For example, "Beschriftung  " becomes "Beschriftung" and, if the stored
        // value already equals that, counts as unchanged.
        if (EvdaniaSystem != null && EvdaniaSystem.TrimEnd)
        {
          if (value != null)
            value = value.TrimEnd(null);
        }
				if (value != m_Layer)
				{
					this.SetModified();
					m_Layer = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Layer");
			  }
        // Runs on every assignment, even an unchanged one, so m_LayerRef is looked up again from
        // the current name each time.
        SetReferenceName<GipsLayerDO>(ref m_LayerRef, m_Layer);
			  if (changed)
			  {
          // Unlike XOffset and similar properties, the Layer rules run only when the value
          // actually changed.
          ruleGipsLabelConfigurationLayer.IsValid(this);
        }
			  if (changed)
			  {
			    ruleGipsLabelConfigurationLayerRef.IsValid(this);
        }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Layer");
			    // LayerRef is announced as changed too, because SetReferenceName may have replaced
			    // the reference object.
			    this.NotifyPropertyChanged(@"LayerRef");
			    this.NotifyPropertyChangedFinished("Layer");
			  }
			}
		}

		/// <summary>
		/// Assigning the layer object also rewrites the Layer name through SetReference, so both
		/// sides stay paired. SetModified is called after the assignment here, not before it as in
		/// the value setters.
		/// </summary>
		[DBModelAttribute("int?")]
		[Description("Referenz")]
		public GipsLayerDO LayerRef
		{
			get { return m_LayerRef; }
			set
			{
			  // The comparison must be made before SetReference, because afterwards m_LayerRef
			  // already holds the new value.
			  bool changed = !(value == m_LayerRef);
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("LayerRef");
			  }
        // The old name is kept so that Layer is announced only when SetReference actually changed
        // the string.
        string oldValue = m_Layer;
        SetReference<GipsLayerDO>(ref m_LayerRef, ref m_Layer, value);
        // The reference rule runs even when the same object is assigned again.
        ruleGipsLabelConfigurationLayerRef.IsValid(this);
			  if (changed)
			  {
			    this.SetModified();
			    this.NotifyPropertyChanged("LayerRef");
			    this.NotifyPropertyChangedFinished("LayerRef");
          if(oldValue != m_Layer) {this.NotifyPropertyChanged("Layer");}
			  }
			}
		}

		/// <summary>
		/// The XOffset rule runs on every assignment, changed or not. A value outside -100 to 100,
		/// such as 150, produces a warning but is still stored. The other part watches this
		/// property through InternalPropertyChanged to set LabelPositionChanged.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_XOffset", -1, false, true, false, false, false, -1, true)]
		public double XOffset
		{
			get { return m_XOffset; }
			set
			{
			  bool changed = false;
				if (value != m_XOffset)
				{
					this.SetModified();
					m_XOffset = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("XOffset");
			  }
			  ruleGipsLabelConfigurationXOffset.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("XOffset");
			    this.NotifyPropertyChangedFinished("XOffset");
			  }
			}
		}

		/// <summary>
		/// Same as XOffset: a warning outside -100 to 100 with the bounds included, and the rule
		/// runs on every assignment.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_YOffset", -1, false, true, false, false, false, -1, true)]
		public double YOffset
		{
			get { return m_YOffset; }
			set
			{
			  bool changed = false;
				if (value != m_YOffset)
				{
					this.SetModified();
					m_YOffset = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("YOffset");
			  }
			  ruleGipsLabelConfigurationYOffset.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("YOffset");
			    this.NotifyPropertyChangedFinished("YOffset");
			  }
			}
		}

		/// <summary>
		/// Starts at 256. The rule accepts 0 to 256 inclusive and reports at Information level
		/// only, so a value such as -1 is stored and reported but does not give a warning or error.
		/// </summary>
		[DBModelAttribute("short")]
		[Description("ColorIndex des TextObjekts wenn nicht VonLayer")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_ColorIndex", -1, false, true, false, false, false, -1, true)]
		public short ColorIndex
		{
			get { return m_ColorIndex; }
			set
			{
			  bool changed = false;
				if (value != m_ColorIndex)
				{
					this.SetModified();
					m_ColorIndex = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("ColorIndex");
			  }
			  ruleGipsLabelConfigurationColorIndex.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("ColorIndex");
			    this.NotifyPropertyChangedFinished("ColorIndex");
			  }
			}
		}

		/// <summary>
		/// Name of the text properties, kept in step with TextPropertiesRef. It is trimmed like
		/// Layer, but it has only a reference rule and no length rule.
		/// </summary>
		[DBModelAttribute(30)]
		[Description("")]
    [Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_TextProperties", -1, true, true, false, false, true, 30, true)]
		public string TextProperties
		{
			get { return m_TextProperties; }
			set
			{
			  bool changed = false;
        if (EvdaniaSystem != null && EvdaniaSystem.TrimEnd)
        {
          if (value != null)
            value = value.TrimEnd(null);
        }
				if (value != m_TextProperties)
				{
					this.SetModified();
					m_TextProperties = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("TextProperties");
			  }
        SetReferenceName<GipsTextPropertiesDO>(ref m_TextPropertiesRef, m_TextProperties);
			  if (changed)
			  {
			    ruleGipsLabelConfigurationTextPropertiesRef.IsValid(this);
        }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("TextProperties");
			    this.NotifyPropertyChanged(@"TextPropertiesRef");
			    this.NotifyPropertyChangedFinished("TextProperties");
			  }
			}
		}

		/// <summary>
		/// Works like LayerRef: it compares before SetReference, rewrites TextProperties, runs the
		/// reference rule on every assignment and announces TextProperties only if the name
		/// changed.
		/// </summary>
		[DBModelAttribute("int?")]
		[Description("Referenz")]
		public GipsTextPropertiesDO TextPropertiesRef
		{
			get { return m_TextPropertiesRef; }
			set
			{
			  bool changed = !(value == m_TextPropertiesRef);
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("TextPropertiesRef");
			  }
        string oldValue = m_TextProperties;
        SetReference<GipsTextPropertiesDO>(ref m_TextPropertiesRef, ref m_TextProperties, value);
        ruleGipsLabelConfigurationTextPropertiesRef.IsValid(this);
			  if (changed)
			  {
			    this.SetModified();
			    this.NotifyPropertyChanged("TextPropertiesRef");
			    this.NotifyPropertyChangedFinished("TextPropertiesRef");
          if(oldValue != m_TextProperties) {this.NotifyPropertyChanged("TextProperties");}
			  }
			}
		}

		/// <summary>
		/// Starts at 1.0. The rule warns outside 0.1 to 100 inclusive, so 0.05 warns and 0.1
		/// passes.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_TPHeight", -1, false, true, false, false, false, -1, true)]
		public double TPHeight
		{
			get { return m_TPHeight; }
			set
			{
			  bool changed = false;
				if (value != m_TPHeight)
				{
					this.SetModified();
					m_TPHeight = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("TPHeight");
			  }
			  ruleGipsLabelConfigurationTPHeight.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("TPHeight");
			    this.NotifyPropertyChangedFinished("TPHeight");
			  }
			}
		}

		/// <summary>
		/// Starts at 1.0. The rule warns outside 0.1 to 10 inclusive.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_TPWidthFactor", -1, false, true, false, false, false, -1, true)]
		public double TPWidthFactor
		{
			get { return m_TPWidthFactor; }
			set
			{
			  bool changed = false;
				if (value != m_TPWidthFactor)
				{
					this.SetModified();
					m_TPWidthFactor = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("TPWidthFactor");
			  }
			  ruleGipsLabelConfigurationTPWidthFactor.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("TPWidthFactor");
			    this.NotifyPropertyChangedFinished("TPWidthFactor");
			  }
			}
		}

		/// <summary>
		/// Not trimmed. Its rule uses CheckTextStyle, which accepts null or empty and otherwise
		/// checks against the static listTextStyle when that list is set.
		/// </summary>
		[DBModelAttribute("string")]
		[Description("Name des Textstils")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_TPTextStyle", -1, true, true, false, false, false, -1, true)]
		public string TPTextStyle
		{
			get { return m_TPTextStyle; }
			set
			{
			  bool changed = false;
				if (value != m_TPTextStyle)
				{
					this.SetModified();
					m_TPTextStyle = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("TPTextStyle");
			  }
			  ruleGipsLabelConfigurationTPTextStyle.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("TPTextStyle");
			    this.NotifyPropertyChangedFinished("TPTextStyle");
			  }
			}
		}

		/// <summary>
		/// Has no DBModelAttribute and does not call SetModified. It is not written in
		/// ExecuteDbCommandStamm or snapshotted in Copy2Old, yet it still resolves
		/// MTextPropertiesRef and runs that reference rule.
		/// </summary>
		[DescriptionAttribute("")]
    [Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTextProperties", -1, false, true, false, false, true, 30, true)]
		public string MTextProperties
		{
			get { return m_MTextProperties; }
			set
			{
			  bool changed = false;
        if (EvdaniaSystem != null && EvdaniaSystem.TrimEnd)
        {
          if (value != null)
            value = value.TrimEnd(null);
        }
				if (value != m_MTextProperties)
				{
					m_MTextProperties = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTextProperties");
			  }
        SetReferenceName<GipsMTextPropertiesDO>(ref m_MTextPropertiesRef, m_MTextProperties);
			  if (changed)
			  {
			    ruleGipsLabelConfigurationMTextPropertiesRef.IsValid(this);
        }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTextProperties");
			    this.NotifyPropertyChanged(@"MTextPropertiesRef");
			    this.NotifyPropertyChangedFinished("MTextProperties");
			  }
			}
		}

		/// <summary>
		/// Same flow as LayerRef, except that no SetModified is called when the reference changes.
		/// </summary>
		[DescriptionAttribute("Referenz")]
		public GipsMTextPropertiesDO MTextPropertiesRef
		{
			get { return m_MTextPropertiesRef; }
			set
			{
			  bool changed = !(value == m_MTextPropertiesRef);
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTextPropertiesRef");
			  }
        string oldValue = m_MTextProperties;
        SetReference<GipsMTextPropertiesDO>(ref m_MTextPropertiesRef, ref m_MTextProperties, value);
        ruleGipsLabelConfigurationMTextPropertiesRef.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTextPropertiesRef");
			    this.NotifyPropertyChangedFinished("MTextPropertiesRef");
          if(oldValue != m_MTextProperties) {this.NotifyPropertyChanged("MTextProperties");}
			  }
			}
		}

		/// <summary>
		/// Starts at 1.0. The rule warns outside 0.1 to 100 inclusive.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPTextHeight", -1, false, true, false, false, false, -1, true)]
		public double MTPTextHeight
		{
			get { return m_MTPTextHeight; }
			set
			{
			  bool changed = false;
				if (value != m_MTPTextHeight)
				{
					this.SetModified();
					m_MTPTextHeight = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPTextHeight");
			  }
			  ruleGipsLabelConfigurationMTPTextHeight.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPTextHeight");
			    this.NotifyPropertyChangedFinished("MTPTextHeight");
			  }
			}
		}

		/// <summary>
		/// Checked by CheckTextStyle against listTextStyle, like TPTextStyle, and also not trimmed.
		/// </summary>
		[DBModelAttribute("string")]
		[Description("Name des Textstils")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPTextStyle", -1, true, true, false, false, false, -1, true)]
		public string MTPTextStyle
		{
			get { return m_MTPTextStyle; }
			set
			{
			  bool changed = false;
				if (value != m_MTPTextStyle)
				{
					this.SetModified();
					m_MTPTextStyle = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPTextStyle");
			  }
			  ruleGipsLabelConfigurationMTPTextStyle.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPTextStyle");
			    this.NotifyPropertyChangedFinished("MTPTextStyle");
			  }
			}
		}

		/// <summary>
		/// Starts at ObenLinks and has no rule.
		/// </summary>
		[DBModelAttribute("EGipsMTextAttachment")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPAttachment", -1, false, true, false, false, false, -1, true)]
		public Gips.Interface.EGipsMTextAttachment MTPAttachment
		{
			get { return m_MTPAttachment; }
			set
			{
			  bool changed = false;
				if (value != m_MTPAttachment)
				{
					this.SetModified();
					m_MTPAttachment = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPAttachment");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPAttachment");
			    this.NotifyPropertyChangedFinished("MTPAttachment");
			  }
			}
		}

		/// <summary>
		/// Starts at 1.0. The rule warns outside 1.0 to 10 inclusive, so 0.5 warns.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPLineSpacingFactor", -1, false, true, false, false, false, -1, true)]
		public double MTPLineSpacingFactor
		{
			get { return m_MTPLineSpacingFactor; }
			set
			{
			  bool changed = false;
				if (value != m_MTPLineSpacingFactor)
				{
					this.SetModified();
					m_MTPLineSpacingFactor = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPLineSpacingFactor");
			  }
			  ruleGipsLabelConfigurationMTPLineSpacingFactor.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPLineSpacingFactor");
			    this.NotifyPropertyChangedFinished("MTPLineSpacingFactor");
			  }
			}
		}

		/// <summary>
		/// Does not call SetModified and is not written in ExecuteDbCommandStamm or Copy2Old.
		/// </summary>
		[DescriptionAttribute("z.Zt. nicht verwendet")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPLineSpacingStyle", -1, false, true, false, false, false, -1, true)]
		public short MTPLineSpacingStyle
		{
			get { return m_MTPLineSpacingStyle; }
			set
			{
			  bool changed = false;
				if (value != m_MTPLineSpacingStyle)
				{
					m_MTPLineSpacingStyle = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPLineSpacingStyle");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPLineSpacingStyle");
			    this.NotifyPropertyChangedFinished("MTPLineSpacingStyle");
			  }
			}
		}

		[DBModelAttribute("bool")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPBackgroundFill", -1, false, true, false, false, false, -1, true)]
		public bool MTPBackgroundFill
		{
			get { return m_MTPBackgroundFill; }
			set
			{
			  bool changed = false;
				if (value != m_MTPBackgroundFill)
				{
					this.SetModified();
					m_MTPBackgroundFill = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPBackgroundFill");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPBackgroundFill");
			    this.NotifyPropertyChangedFinished("MTPBackgroundFill");
			  }
			}
		}

		/// <summary>
		/// Nullable. Both sides are cast to int? for the comparison, so null equals null, while
		/// null and 0 count as different and mark the object modified.
		/// </summary>
		[DBModelAttribute("short")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPBackgroundFillColor", -1, true, true, false, false, false, -1, true)]
		public short? MTPBackgroundFillColor
		{
			get { return m_MTPBackgroundFillColor; }
			set
			{
			  bool changed = false;
				if ((int?) value != (int?) m_MTPBackgroundFillColor)
				{
					this.SetModified();
					m_MTPBackgroundFillColor = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPBackgroundFillColor");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPBackgroundFillColor");
			    this.NotifyPropertyChangedFinished("MTPBackgroundFillColor");
			  }
			}
		}

		/// <summary>
		/// Its rule calls CheckMTPBackgroundScaleFactor, which clamps the value to 1.0 to 5.0 by
		/// assigning this property again. Setting 7.0 stores 7.0, then the rule assigns 5.0, which
		/// re-enters this setter. The nested rule run finds 5.0 inside the range and assigns
		/// nothing, so the recursion ends. Null is left as it is.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPBackgroundScaleFactor", -1, true, true, false, false, false, -1, true)]
		public double? MTPBackgroundScaleFactor
		{
			get { return m_MTPBackgroundScaleFactor; }
			set
			{
			  bool changed = false;
				if (value != m_MTPBackgroundScaleFactor)
				{
					this.SetModified();
					m_MTPBackgroundScaleFactor = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPBackgroundScaleFactor");
			  }
			  ruleGipsLabelConfigurationMTPBackgroundScaleFactor.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPBackgroundScaleFactor");
			    this.NotifyPropertyChangedFinished("MTPBackgroundScaleFactor");
			  }
			}
		}

		/// <summary>
		/// Nullable and compared through int? casts like MTPBackgroundFillColor; it has no rule.
		/// </summary>
		[DBModelAttribute("short")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPBackgroundTransparency", -1, true, true, false, false, false, -1, true)]
		public short? MTPBackgroundTransparency
		{
			get { return m_MTPBackgroundTransparency; }
			set
			{
			  bool changed = false;
				if ((int?) value != (int?) m_MTPBackgroundTransparency)
				{
					this.SetModified();
					m_MTPBackgroundTransparency = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPBackgroundTransparency");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPBackgroundTransparency");
			    this.NotifyPropertyChangedFinished("MTPBackgroundTransparency");
			  }
			}
		}

		/// <summary>
		/// Name of the label content, kept in step with ContentRef. It is trimmed like Layer, and
		/// its reference rule reports at Information level only.
		/// </summary>
		[DBModelAttribute(30)]
		[Description("")]
    [Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Content", -1, false, true, true, false, true, 30, true)]
		public string Content
		{
			get { return m_Content; }
			set
			{
			  bool changed = false;
        if (EvdaniaSystem != null && EvdaniaSystem.TrimEnd)
        {
          if (value != null)
            value = value.TrimEnd(null);
        }
				if (value != m_Content)
				{
					this.SetModified();
					m_Content = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Content");
			  }
        SetReferenceName<GipsLabelContentDO>(ref m_ContentRef, m_Content);
			  if (changed)
			  {
			    ruleGipsLabelConfigurationContentRef.IsValid(this);
        }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Content");
			    this.NotifyPropertyChanged(@"ContentRef");
			    this.NotifyPropertyChangedFinished("Content");
			  }
			}
		}

		/// <summary>
		/// Same flow as LayerRef, paired with Content. SetContent in the other part assigns this
		/// after creating a new content object.
		/// </summary>
		[DBModelAttribute("int?")]
		[Description("Referenz")]
		public GipsLabelContentDO ContentRef
		{
			get { return m_ContentRef; }
			set
			{
			  bool changed = !(value == m_ContentRef);
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("ContentRef");
			  }
        string oldValue = m_Content;
        SetReference<GipsLabelContentDO>(ref m_ContentRef, ref m_Content, value);
        ruleGipsLabelConfigurationContentRef.IsValid(this);
			  if (changed)
			  {
			    this.SetModified();
			    this.NotifyPropertyChanged("ContentRef");
			    this.NotifyPropertyChangedFinished("ContentRef");
          if(oldValue != m_Content) {this.NotifyPropertyChanged("Content");}
			  }
			}
		}

		/// <summary>
		/// Not trimmed and without a rule. Besides direct assignment, SetObjektkonfiguration in the
		/// other part fills it from ObjektkonfigurationId.
		/// </summary>
		[DBModelAttribute(30)]
		[DescriptionAttribute("Name der zugehörigen Objektkonfiguration")]
    [Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Objektkonfiguration", -1, true, true, true, false, false, 30, false)]
		public string Objektkonfiguration
		{
			get { return m_Objektkonfiguration; }
			set
			{
			  bool changed = false;
				if (value != m_Objektkonfiguration)
				{
					this.SetModified();
					m_Objektkonfiguration = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Objektkonfiguration");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Objektkonfiguration");
			    this.NotifyPropertyChangedFinished("Objektkonfiguration");
			  }
			}
		}

		/// <summary>
		/// Nullable and compared through int? casts. CheckColoringPart maps values 0 to 4 to a
		/// coloring part.
		/// </summary>
		[DBModelAttribute("short")]
		[DescriptionAttribute("Beschriftungsnummer")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Nr", -1, true, true, false, false, false, -1, false)]
		public short? Nr
		{
			get { return m_Nr; }
			set
			{
			  bool changed = false;
				if ((int?) value != (int?) m_Nr)
				{
					this.SetModified();
					m_Nr = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Nr");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Nr");
			    this.NotifyPropertyChangedFinished("Nr");
			  }
			}
		}

		[DBModelAttribute("string")]
		[DescriptionAttribute("Beschriftung ( inhaltlich)")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_ContentType", -1, true, true, false, false, false, -1, false)]
		public string ContentType
		{
			get { return m_ContentType; }
			set
			{
			  bool changed = false;
				if (value != m_ContentType)
				{
					this.SetModified();
					m_ContentType = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("ContentType");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("ContentType");
			    this.NotifyPropertyChangedFinished("ContentType");
			  }
			}
		}

		/// <summary>
		/// Its rule calls CheckObjektkonfigurationId. When an id is set, that method runs
		/// SetObjektkonfiguration, so assigning the id can also change Objektkonfiguration as a
		/// side effect. The rule runs on every assignment.
		/// </summary>
		[DBModelAttribute("int")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_ObjektkonfigurationId", -1, true, true, false, false, false, -1, true)]
		public int? ObjektkonfigurationId
		{
			get { return m_ObjektkonfigurationId; }
			set
			{
			  bool changed = false;
				if (value != m_ObjektkonfigurationId)
				{
					this.SetModified();
					m_ObjektkonfigurationId = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("ObjektkonfigurationId");
			  }
			  ruleGipsLabelConfigurationObjektkonfigurationId.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("ObjektkonfigurationId");
			    this.NotifyPropertyChangedFinished("ObjektkonfigurationId");
			  }
			}
		}

		/// <summary>
		/// Its backing field starts at the enum value -1 rather than the default 0, and it has no
		/// rule.
		/// </summary>
		[DBModelAttribute("EGipsTextAttachment")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_TPAttachment", -1, false, true, false, false, false, -1, true)]
		public Gips.Interface.EGipsTextAttachment TPAttachment
		{
			get { return m_TPAttachment; }
			set
			{
			  bool changed = false;
				if (value != m_TPAttachment)
				{
					this.SetModified();
					m_TPAttachment = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("TPAttachment");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("TPAttachment");
			    this.NotifyPropertyChangedFinished("TPAttachment");
			  }
			}
		}

		/// <summary>
		/// Read-only and computed on each read by CalcObjekttyp from the referenced object
		/// configuration. It is never stored.
		/// </summary>
		[Description("Objekttyp der Konfiguration")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Objekttyp", -1, false, true, true, true, false, -1, false)]
		public Gips.Interface.Gips7Classes Objekttyp
		{
			get {	return CalcObjekttyp(); }
		}

		/// <summary>
		/// InternalPropertyChanged in the other part writes the negation of this flag into the
		/// MTPNotUseBackgroundColor field, so the two flags stay opposite once the change reaches
		/// that method.
		/// </summary>
		[DBModelAttribute("bool")]
		[Description("Farbe des Zeichnungshintergrundes verwenden")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPUseBackgoundColor", -1, false, true, false, false, false, -1, false)]
		public bool MTPUseBackgoundColor
		{
			get { return m_MTPUseBackgoundColor; }
			set
			{
			  bool changed = false;
				if (value != m_MTPUseBackgoundColor)
				{
					this.SetModified();
					m_MTPUseBackgoundColor = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPUseBackgoundColor");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPUseBackgoundColor");
			    this.NotifyPropertyChangedFinished("MTPUseBackgoundColor");
			  }
			}
		}

		/// <summary>
		/// Nullable and without a rule. It is separate from Winkel and Angle, which do not read or
		/// write it.
		/// </summary>
		[DBModelAttribute("double")]
		[Description("")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Rotation", -1, true, true, false, false, false, -1, false)]
		public double? Rotation
		{
			get { return m_Rotation; }
			set
			{
			  bool changed = false;
				if (value != m_Rotation)
				{
					this.SetModified();
					m_Rotation = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Rotation");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Rotation");
			    this.NotifyPropertyChangedFinished("Rotation");
			  }
			}
		}

		/// <summary>
		/// Whole degrees; the Angle property converts it to and from radians. The rule uses -256
		/// and 256 with IncludeBoundaries set to false, unlike the other range checks here, which
		/// include their bounds.
		/// </summary>
		[DBModelAttribute("int")]
		[Description("")]
		[Evdania.Extran.Database.Unit("Grad", "°", "")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Winkel", -1, true, true, false, false, false, -1, true)]
		public int? Winkel
		{
			get { return m_Winkel; }
			set
			{
			  bool changed = false;
				if (value != m_Winkel)
				{
					this.SetModified();
					m_Winkel = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Winkel");
			  }
			  ruleGipsLabelConfigurationWinkel.IsValid(this);
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Winkel");
			    this.NotifyPropertyChangedFinished("Winkel");
			  }
			}
		}

		/// <summary>
		/// The opposite flag to MTPUseBackgoundColor. Both are written to the database separately,
		/// and InternalPropertyChanged keeps the other field inverted.
		/// </summary>
		[DBModelAttribute("bool")]
		[Description("Eigene Füllfarbe verwenden?")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_MTPNotUseBackgroundColor", -1, false, true, false, false, false, -1, false)]
		public bool MTPNotUseBackgroundColor
		{
			get { return m_MTPNotUseBackgroundColor; }
			set
			{
			  bool changed = false;
				if (value != m_MTPNotUseBackgroundColor)
				{
					this.SetModified();
					m_MTPNotUseBackgroundColor = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("MTPNotUseBackgroundColor");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("MTPNotUseBackgroundColor");
			    this.NotifyPropertyChangedFinished("MTPNotUseBackgroundColor");
			  }
			}
		}

		/// <summary>
		/// CheckColoringPart replaces Hauptobjekt with a part chosen from Nr.
		/// </summary>
		[DBModelAttribute("EGipsColoringPart")]
		[Description("Objektteil beim Einfärben")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_ColoringPart", -1, false, true, false, false, false, -1, false)]
		public Gips.Interface.EGipsColoringPart ColoringPart
		{
			get { return m_ColoringPart; }
			set
			{
			  bool changed = false;
				if (value != m_ColoringPart)
				{
					this.SetModified();
					m_ColoringPart = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("ColoringPart");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("ColoringPart");
			    this.NotifyPropertyChangedFinished("ColoringPart");
			  }
			}
		}

		[DBModelAttribute("bool")]
		[Description("Rahmen bei MText")]
		[Business.Framework.EvdaniaMetaDataAttribute("GipsLabelConfigurationDO_Rahmen", -1, false, true, false, false, false, -1, false)]
		public bool Rahmen
		{
			get { return m_Rahmen; }
			set
			{
			  bool changed = false;
				if (value != m_Rahmen)
				{
					this.SetModified();
					m_Rahmen = value;
					changed = true;
				}
			  if (changed)
			  {
			    this.NotifyPropertyChangedStarted("Rahmen");
			  }
			  if (changed)
			  {
			    this.NotifyPropertyChanged("Rahmen");
			    this.NotifyPropertyChangedFinished("Rahmen");
			  }
			}
		}


		#endregion

		/// <summary>
		/// No work is done here; all defaults come from the field initializers below.
		/// </summary>
		public GipsLabelConfigurationDO() {}

		#region Attributes

		protected short m_PositionNo = -1;
		
		/// <summary>
		/// The *Old fields are written only by Copy2Old and read by CopyFromOld.
		/// InternalPropertyChanged also compares the offsets against them.
		/// </summary>
		protected short m_PositionNoOld;
		protected bool m_IsMText;
			
		protected bool m_IsMTextOld;
		protected string m_Layer;
		
		protected string m_LayerOld;
		/// <summary>
		/// Rule fields are static, so one rule instance is shared by all objects of this type. The
		/// static constructor creates them.
		/// </summary>
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationLayer;
		/// <summary>
		/// Reference objects start as null and are filled by SetReferenceName, SetReference or
		/// CheckReferences.
		/// </summary>
		private GipsLayerDO m_LayerRef = null;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationLayerRef;
		protected double m_XOffset;
			
		protected double m_XOffsetOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationXOffset;
		protected double m_YOffset;
			
		protected double m_YOffsetOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationYOffset;
		/// <summary>
		/// 256 is the upper bound of the inclusive ColorIndex range 0 to 256.
		/// </summary>
		protected short m_ColorIndex = 256;
			
		protected short m_ColorIndexOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationColorIndex;
		protected string m_TextProperties;
		
		protected string m_TextPropertiesOld;
		private GipsTextPropertiesDO m_TextPropertiesRef = null;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationTextPropertiesRef;
		protected double m_TPHeight = 1.0;
		
		protected double m_TPHeightOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationTPHeight;
		protected double m_TPWidthFactor = 1.0;
		
		protected double m_TPWidthFactorOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationTPWidthFactor;
		protected string m_TPTextStyle;
		
		protected string m_TPTextStyleOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationTPTextStyle;
		protected string m_MTextProperties;
		private GipsMTextPropertiesDO m_MTextPropertiesRef = null;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationMTextPropertiesRef;
		protected double m_MTPTextHeight = 1.0;
		
		protected double m_MTPTextHeightOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationMTPTextHeight;
		protected string m_MTPTextStyle;
		
		protected string m_MTPTextStyleOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationMTPTextStyle;
		protected Gips.Interface.EGipsMTextAttachment m_MTPAttachment = Gips.Interface.EGipsMTextAttachment.ObenLinks;
		
		protected Gips.Interface.EGipsMTextAttachment m_MTPAttachmentOld;
		protected double m_MTPLineSpacingFactor = 1.0;
		
		protected double m_MTPLineSpacingFactorOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationMTPLineSpacingFactor;
		protected short m_MTPLineSpacingStyle;
			
		protected bool m_MTPBackgroundFill;
			
		protected bool m_MTPBackgroundFillOld;
		protected short? m_MTPBackgroundFillColor;
		
		protected short? m_MTPBackgroundFillColorOld;
		protected double? m_MTPBackgroundScaleFactor;
		
		protected double? m_MTPBackgroundScaleFactorOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationMTPBackgroundScaleFactor;
		protected short? m_MTPBackgroundTransparency;
		
		protected short? m_MTPBackgroundTransparencyOld;
		protected string m_Content;
		
		protected string m_ContentOld;
		private GipsLabelContentDO m_ContentRef = null;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationContentRef;
		protected string m_Objektkonfiguration;
		
		protected string m_ObjektkonfigurationOld;
		protected short? m_Nr = null;
		
		protected short? m_NrOld;
		protected string m_ContentType;
		
		protected string m_ContentTypeOld;
		protected int? m_ObjektkonfigurationId = null;
		
		protected int? m_ObjektkonfigurationIdOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationObjektkonfigurationId;
		/// <summary>
		/// The value -1 is cast into the enum directly.
		/// </summary>
		protected Gips.Interface.EGipsTextAttachment m_TPAttachment = (Gips.Interface.EGipsTextAttachment) (-1);
		
		protected Gips.Interface.EGipsTextAttachment m_TPAttachmentOld;
		protected bool m_MTPUseBackgoundColor;
		
		protected bool m_MTPUseBackgoundColorOld;
		protected double? m_Rotation;
		
		protected double? m_RotationOld;
		protected int? m_Winkel;
		
		protected int? m_WinkelOld;
		public static Business.Framework.ValidationRule<GipsLabelConfigurationDO> ruleGipsLabelConfigurationWinkel;
		protected bool m_MTPNotUseBackgroundColor;
		
		protected bool m_MTPNotUseBackgroundColorOld;
		protected Gips.Interface.EGipsColoringPart m_ColoringPart;
		
		protected Gips.Interface.EGipsColoringPart m_ColoringPartOld;
		protected bool m_Rahmen;
		
		protected bool m_RahmenOld;

		/// <summary>
		/// Builds every shared rule from three parts: a delegate that reads the checked value from
		/// an entity, one or more check elements, and an id taken from the rule name's hash code
		/// together with the property name.
		/// </summary>
		static GipsLabelConfigurationDO()
		{
			// The delegate reads the static rule field when it is invoked, which happens only
			// after the assignment on the next line has completed.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationLayer = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationLayer.Validate<string>(entity, entity.Layer); };
			// Two checks: the CheckLayerWarning condition as a warning, and a length limit of 255
			// as an error.
			ruleGipsLabelConfigurationLayer = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationLayer, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckCondition<GipsLabelConfigurationDO>{Condition = delegate(GipsLabelConfigurationDO Me){ return Me.CheckLayerWarning(); }, Message = EvdaniaObjektDO.GetResourceString("GipsLabelConfigurationDO_Layer_ConditionValidator1"), Typ = ValidationType.Warning, Category="Gips"},
				new Business.Framework.CheckLength{Laenge=255, Typ = ValidationType.Error, Category="Gips"}
			}, "ruleGipsLabelConfigurationLayer".GetHashCode(), "Layer");

			// Validates the private reference field, not the name string. The reference is
			// optional, and an unresolved reference is reported as an error.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationLayerRef = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationLayerRef.Validate<GipsLayerDO>(entity, entity.m_LayerRef); };
			ruleGipsLabelConfigurationLayerRef = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationLayerRef, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckReference{Reference = "Layer", Typ = ValidationType.Error, Optional = true, Category="Gips",ErrorNumber=""}
			}, "ruleGipsLabelConfigurationLayerRef".GetHashCode(), "Layer");

			// The range is -100 to 100 with the bounds included, and failures are reported as
			// warnings; YOffset uses the same check.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationXOffset = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationXOffset.Validate<double>(entity, entity.XOffset); };
			ruleGipsLabelConfigurationXOffset = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationXOffset, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckDouble{IncludeBoundaries = true,Lower = -100.0,Upper = 100.0, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationXOffset".GetHashCode(), "XOffset");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationYOffset = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationYOffset.Validate<double>(entity, entity.YOffset); };
			ruleGipsLabelConfigurationYOffset = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationYOffset, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckDouble{IncludeBoundaries = true,Lower = -100.0,Upper = 100.0, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationYOffset".GetHashCode(), "YOffset");

			// CheckInt is used on a short value, with the result reported at Information level.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationColorIndex = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationColorIndex.Validate<short>(entity, entity.ColorIndex); };
			ruleGipsLabelConfigurationColorIndex = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationColorIndex, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckInt{IncludeBoundaries = true,Lower = 0,Upper = 256, Category="Gips",Typ = ValidationType.Information}
			}, "ruleGipsLabelConfigurationColorIndex".GetHashCode(), "ColorIndex");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationTextPropertiesRef = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationTextPropertiesRef.Validate<GipsTextPropertiesDO>(entity, entity.m_TextPropertiesRef); };
			ruleGipsLabelConfigurationTextPropertiesRef = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationTextPropertiesRef, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckReference{Reference = "TextProperties", Typ = ValidationType.Error, Optional = true, Category="Gips",ErrorNumber=""}
			}, "ruleGipsLabelConfigurationTextPropertiesRef".GetHashCode(), "TextProperties");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationTPHeight = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationTPHeight.Validate<double>(entity, entity.TPHeight); };
			ruleGipsLabelConfigurationTPHeight = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationTPHeight, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckDouble{IncludeBoundaries = true,Lower = 0.1,Upper = 100.0, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationTPHeight".GetHashCode(), "TPHeight");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationTPWidthFactor = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationTPWidthFactor.Validate<double>(entity, entity.TPWidthFactor); };
			ruleGipsLabelConfigurationTPWidthFactor = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationTPWidthFactor, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckDouble{IncludeBoundaries = true,Lower = 0.1,Upper = 10.0, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationTPWidthFactor".GetHashCode(), "TPWidthFactor");

			// The condition passes the current TPTextStyle into CheckTextStyle; MTPTextStyle uses
			// the same condition with its own value.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationTPTextStyle = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationTPTextStyle.Validate<string>(entity, entity.TPTextStyle); };
			ruleGipsLabelConfigurationTPTextStyle = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationTPTextStyle, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckCondition<GipsLabelConfigurationDO>{Condition = delegate(GipsLabelConfigurationDO Me){ return Me.CheckTextStyle(Me.TPTextStyle); }, Message = EvdaniaObjektDO.GetResourceString("GipsLabelConfigurationDO_TPTextStyle_ConditionValidator1"), Typ = ValidationType.Warning, Category="Gips"}
			}, "ruleGipsLabelConfigurationTPTextStyle".GetHashCode(), "TPTextStyle");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationMTextPropertiesRef = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationMTextPropertiesRef.Validate<GipsMTextPropertiesDO>(entity, entity.m_MTextPropertiesRef); };
			ruleGipsLabelConfigurationMTextPropertiesRef = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationMTextPropertiesRef, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckReference{Reference = "MTextProperties", Typ = ValidationType.Error, Optional = true, Category="Gips",ErrorNumber=""}
			}, "ruleGipsLabelConfigurationMTextPropertiesRef".GetHashCode(), "MTextProperties");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationMTPTextHeight = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationMTPTextHeight.Validate<double>(entity, entity.MTPTextHeight); };
			ruleGipsLabelConfigurationMTPTextHeight = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationMTPTextHeight, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckDouble{IncludeBoundaries = true,Lower = 0.1,Upper = 100.0, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationMTPTextHeight".GetHashCode(), "MTPTextHeight");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationMTPTextStyle = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationMTPTextStyle.Validate<string>(entity, entity.MTPTextStyle); };
			ruleGipsLabelConfigurationMTPTextStyle = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationMTPTextStyle, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckCondition<GipsLabelConfigurationDO>{Condition = delegate(GipsLabelConfigurationDO Me){ return Me.CheckTextStyle(Me.MTPTextStyle); }, Message = EvdaniaObjektDO.GetResourceString("GipsLabelConfigurationDO_MTPTextStyle_ConditionValidator1"), Typ = ValidationType.Warning, Category="Gips"}
			}, "ruleGipsLabelConfigurationMTPTextStyle".GetHashCode(), "MTPTextStyle");

			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationMTPLineSpacingFactor = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationMTPLineSpacingFactor.Validate<double>(entity, entity.MTPLineSpacingFactor); };
			ruleGipsLabelConfigurationMTPLineSpacingFactor = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationMTPLineSpacingFactor, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckDouble{IncludeBoundaries = true,Lower = 1.0,Upper = 10.0, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationMTPLineSpacingFactor".GetHashCode(), "MTPLineSpacingFactor");

			// The condition clamps the value and always returns true afterwards. Unlike the other
			// checks, this one has no Category set.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationMTPBackgroundScaleFactor = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationMTPBackgroundScaleFactor.Validate<double?>(entity, entity.MTPBackgroundScaleFactor); };
			ruleGipsLabelConfigurationMTPBackgroundScaleFactor = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationMTPBackgroundScaleFactor, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckCondition<GipsLabelConfigurationDO>{Condition = delegate(GipsLabelConfigurationDO Me){ return Me.CheckMTPBackgroundScaleFactor(); }, Message = EvdaniaObjektDO.GetResourceString("GipsLabelConfigurationDO_MTPBackgroundScaleFactor_ConditionValidator1"), Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationMTPBackgroundScaleFactor".GetHashCode(), "MTPBackgroundScaleFactor");

			// Content references are optional, and failures are reported at Information level
			// only, unlike the error level used for Layer and TextProperties.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationContentRef = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationContentRef.Validate<GipsLabelContentDO>(entity, entity.m_ContentRef); };
			ruleGipsLabelConfigurationContentRef = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationContentRef, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckReference{Reference = "Content", Optional = true, Typ = ValidationType.Information, Category="Gips",ErrorNumber=""}
			}, "ruleGipsLabelConfigurationContentRef".GetHashCode(), "Content");

			// This check has no Category. Its Message is a literal string, not a resource lookup.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationObjektkonfigurationId = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationObjektkonfigurationId.Validate<int?>(entity, entity.ObjektkonfigurationId); };
			ruleGipsLabelConfigurationObjektkonfigurationId = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationObjektkonfigurationId, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckCondition<GipsLabelConfigurationDO>{Condition = delegate(GipsLabelConfigurationDO Me){ return Me.CheckObjektkonfigurationId(); },Message ="Me.CheckObjektkonfigurationId()", Typ = ValidationType.Information}
			}, "ruleGipsLabelConfigurationObjektkonfigurationId".GetHashCode(), "ObjektkonfigurationId");

			// Boundaries excluded, so -256 and 256 themselves fall outside the accepted range.
			Func<GipsLabelConfigurationDO, Business.Framework.ValidateResult> fLabelConfigurationWinkel = delegate(GipsLabelConfigurationDO entity) { return ruleGipsLabelConfigurationWinkel.Validate<int?>(entity, entity.Winkel); };
			ruleGipsLabelConfigurationWinkel = new Business.Framework.ValidationRule<GipsLabelConfigurationDO>(fLabelConfigurationWinkel, new Business.Framework.CheckElement[]
			{
				new Business.Framework.CheckInt{IncludeBoundaries = false,Lower = -256,Upper = 256, Category="Gips",Typ = ValidationType.Warning}
			}, "ruleGipsLabelConfigurationWinkel".GetHashCode(), "Winkel");
		}

		#endregion
	}
}
