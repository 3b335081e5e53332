/*
 * Holds the formatting settings of an MText object: text height, style, attachment, line spacing
 * and background fill. Every property setter follows the same path. It compares the new value with
 * its backing field, and only if they differ it stores the value and raises
 * NotifyPropertyChangedStarted, then NotifyPropertyChanged and NotifyPropertyChangedFinished. Most
 * setters call SetModified before storing; the LineSpacingStyle and BackgroundFillColor setters do
 * not. The output-related overrides at the end return fixed values that no property affects.
 */
using System;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using NetTopologySuite.Index.Quadtree;
using Gips.Interface;
namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[System.ComponentModel.Description("Eigenschaften eines MText-Objekts")]
	public class GipsMTextPropertiesDO : EvdaniaObjektDO, IGipsDataModelObject
	{
		/// <summary>
		/// Backing fields of the properties below; within this class each one is written only by
		/// the setter of its property.
		/// </summary>
		protected double m_TextHeight;
		protected double m_TextHeightOld;
		protected string m_TextStyle;
		protected string m_TextStyleOld;
		/// <summary>
		/// A new instance starts with attachment UntenLinks, while the other backing fields start
		/// at their type defaults (0, false or null).
		/// </summary>
		protected EGipsMTextAttachment m_Attachment = EGipsMTextAttachment.UntenLinks;
		protected EGipsMTextAttachment m_AttachmentOld;
		protected double m_LineSpacingFactor;
		protected double m_LineSpacingFactorOld;
		protected short m_LineSpacingStyle;
		protected bool m_BackgroundFill;
		protected bool m_BackgroundFillOld;
		/// <summary>
		/// For the nullable fields, the setters treat null as distinct from every number, including
		/// 0.
		/// </summary>
		protected short? m_BackgroundFillColor;
		protected double? m_BackgroundScaleFactor;
		protected double? m_BackgroundScaleFactorOld;
		protected short m_BackgroundTransparency;
		protected short m_BackgroundTransparencyOld;
		protected bool m_UseBackgroundColor;
		protected bool m_UseBackgroundColorOld;
		/// <summary>
		/// Always returns 0, whatever the object's state.
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}
		[DBModelAttribute("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_TextHeight")]
		public double TextHeight
		{
			get
			{
				return this.m_TextHeight;
			}
			set
			{
				bool changed = false;
				// This is an exact double comparison, so even a last-bit difference counts as a
				// change. NaN never equals the stored value, so assigning NaN raises the
				// notifications on every assignment.
				if (value != this.m_TextHeight)
				{
					// SetModified runs while the old value is still stored and before any listener
					// is notified.
					this.SetModified();
					this.m_TextHeight = value;
					changed = true;
				}
				// Started is raised only after the field already holds the new value, so a handler
				// of the Started notification reads the new value, not the old one.
				if (changed)
				{
					base.NotifyPropertyChangedStarted("TextHeight");
				}
				if (changed)
				{
					// Changed and Finished always come as a pair, right after Started, so one
					// assignment gives listeners three calls in a fixed order.
					base.NotifyPropertyChanged("TextHeight");
					base.NotifyPropertyChangedFinished("TextHeight");
				}
			}
		}
		[DBModelAttribute("string")]
		[System.ComponentModel.Description("Name des Textstils")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_TextStyle", -1, true)]
		public string TextStyle
		{
			get
			{
				return this.m_TextStyle;
			}
			set
			{
				bool changed = false;
				// String inequality compares contents, not references, so assigning an equal
				// string held in a different instance raises no notifications, while null versus
				// any string counts as a change.
				if (value != this.m_TextStyle)
				{
					this.SetModified();
					this.m_TextStyle = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("TextStyle");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("TextStyle");
					base.NotifyPropertyChangedFinished("TextStyle");
				}
			}
		}
		/// <summary>
		/// Textverankerung<br></br>
		/// ------------------------<br></br>
		/// 1. Oben links<br></br>
		/// 2. Oben mittig<br></br>
		/// 3. Oben rechts<br></br>
		/// 4. Unten links<br></br>
		/// 5. Unten mittig<br></br>
		/// 6. Unten rechts
		/// </summary>
		[DBModelAttribute("EGipsMTextAttachment")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_Attachment", -1)]
		public EGipsMTextAttachment Attachment
		{
			get
			{
				return this.m_Attachment;
			}
			set
			{
				bool changed = false;
				// Enum values are compared by their underlying number, so any cast value is
				// stored, even one with no named member.
				if (value != this.m_Attachment)
				{
					this.SetModified();
					this.m_Attachment = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("Attachment");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("Attachment");
					base.NotifyPropertyChangedFinished("Attachment");
				}
			}
		}
		/// <summary>
		/// Linienabstoss Faktor.
		/// </summary>
		[DBModelAttribute("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_LineSpacingFactor")]
		public double LineSpacingFactor
		{
			get
			{
				return this.m_LineSpacingFactor;
			}
			set
			{
				bool changed = false;
				if (value != this.m_LineSpacingFactor)
				{
					this.SetModified();
					this.m_LineSpacingFactor = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("LineSpacingFactor");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("LineSpacingFactor");
					base.NotifyPropertyChangedFinished("LineSpacingFactor");
				}
			}
		}
		/// <summary>
		/// Belegung: ganzzahlig
		/// </summary>
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_LineSpacingStyle")]
		public short LineSpacingStyle
		{
			get
			{
				return this.m_LineSpacingStyle;
			}
			set
			{
				bool changed = false;
				// There is no SetModified call here, so changing only LineSpacingStyle raises the
				// three notifications but does not mark the object modified.
				if (value != this.m_LineSpacingStyle)
				{
					this.m_LineSpacingStyle = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("LineSpacingStyle");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("LineSpacingStyle");
					base.NotifyPropertyChangedFinished("LineSpacingStyle");
				}
			}
		}
		/// <summary>
		/// Mit Hintergrund
		/// </summary>
		[DBModelAttribute("bool")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_BackgroundFill")]
		public bool BackgroundFill
		{
			get
			{
				return this.m_BackgroundFill;
			}
			set
			{
				bool changed = false;
				if (value != this.m_BackgroundFill)
				{
					this.SetModified();
					this.m_BackgroundFill = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("BackgroundFill");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("BackgroundFill");
					base.NotifyPropertyChangedFinished("BackgroundFill");
				}
			}
		}
		/// <summary>
		/// Belegung: ganzzahlig
		/// </summary>
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_BackgroundFillColor", -1, true)]
		public short? BackgroundFillColor
		{
			get
			{
				return this.m_BackgroundFillColor;
			}
			set
			{
				bool changed = false;
				// Both the new and the current value are widened to int? for the comparison below,
				// and a null stays null.
				int? newValue = (value.HasValue ? new int?(value.GetValueOrDefault()) : null);
				int? currentValue = (this.m_BackgroundFillColor.HasValue ? new int?(this.m_BackgroundFillColor.GetValueOrDefault()) : null);
				// The values count as equal only if both hold the same number or both are null.
				// For example, null against 0 gives defaults 0 == 0 but HasValue false against
				// true, so unchanged is false and the value is stored. The non-short-circuit &
				// evaluates both operands.
				bool unchanged = newValue.GetValueOrDefault() == currentValue.GetValueOrDefault() & newValue.HasValue == currentValue.HasValue;
				if (!unchanged)
				{
					// As in LineSpacingStyle, the value is stored with no preceding SetModified
					// call.
					this.m_BackgroundFillColor = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("BackgroundFillColor");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("BackgroundFillColor");
					base.NotifyPropertyChangedFinished("BackgroundFillColor");
				}
			}
		}
		/// <summary>
		/// Zeichnungsskalierungsfaktor
		/// </summary>
		[DBModelAttribute("double")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_BackgroundScaleFactor", -1, true)]
		public double? BackgroundScaleFactor
		{
			get
			{
				return this.m_BackgroundScaleFactor;
			}
			set
			{
				bool changed = false;
				// Lifted == on double? makes null equal null and never equal a number; two numbers
				// compare as doubles, so NaN is unequal to itself and always counts as a change.
				bool unchanged = value == this.m_BackgroundScaleFactor;
				if (!unchanged)
				{
					this.SetModified();
					this.m_BackgroundScaleFactor = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("BackgroundScaleFactor");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("BackgroundScaleFactor");
					base.NotifyPropertyChangedFinished("BackgroundScaleFactor");
				}
			}
		}
		/// <summary>
		/// Transparenz
		/// </summary>
		[DBModelAttribute("short")]
		[System.ComponentModel.Description("")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_BackgroundTransparency")]
		public short BackgroundTransparency
		{
			get
			{
				return this.m_BackgroundTransparency;
			}
			set
			{
				bool changed = false;
				// A plain short comparison, so any different value, including a negative one, is
				// stored without a range check.
				if (value != this.m_BackgroundTransparency)
				{
					this.SetModified();
					this.m_BackgroundTransparency = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("BackgroundTransparency");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("BackgroundTransparency");
					base.NotifyPropertyChangedFinished("BackgroundTransparency");
				}
			}
		}
		/// <summary>
		/// Verwenden der Hinterundfarbe der Zeichnung
		/// </summary>
		[DBModelAttribute("bool")]
		[System.ComponentModel.Description("Farbe des Zeichnungshintergrundes verwenden")]
		[EvdaniaMetaData("GipsMTextPropertiesDO_UseBackgroundColor")]
		public bool UseBackgroundColor
		{
			get
			{
				return this.m_UseBackgroundColor;
			}
			set
			{
				bool changed = false;
				// Set only on a real toggle, so assigning the current value again raises no
				// notifications.
				if (value != this.m_UseBackgroundColor)
				{
					this.SetModified();
					this.m_UseBackgroundColor = value;
					changed = true;
				}
				if (changed)
				{
					base.NotifyPropertyChangedStarted("UseBackgroundColor");
				}
				if (changed)
				{
					base.NotifyPropertyChanged("UseBackgroundColor");
					base.NotifyPropertyChangedFinished("UseBackgroundColor");
				}
			}
		}
		/// <summary>
		/// This property, ModelOutput and ResultTable below return constants, so changing any
		/// property of this object never alters what they report.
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
		protected override String ResultTable
		{
			get
			{
				return String.Empty;
			}
		}
	}
}
